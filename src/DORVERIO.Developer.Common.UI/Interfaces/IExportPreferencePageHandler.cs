/*
 * Gathers the export preferences a page edits. These cover index generation, Excel sheet options,
 * output items, significance type, page split, chart image size, style sheet, template and temp
 * folder paths, PowerPoint row and column limits, and PDF orientation.
 */
namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IExportPreferencePageHandler
	{
		bool							ExportGenerateIndex { get; set; }
		bool							ExportHeaderVarsAtIndex { get; set; }
		bool							singleSheetExcelExport { get; set; }
		bool							guessSheetNames { get; set; }
		EExportOutputType				ExportOutputItems { get; set; }
		/// <summary>
		/// This is typed as object, unlike the enum-typed ExportOutputItems above it.
		/// </summary>
		object							RadioGroupOutputItems { get; set; }
		EExportSigType					ExportSigType { get; set; }
		bool							ExportPageSplit { get; set; }
		int                             ChartImageHeight { get; set; }
	    int                             ChartImageWidth { get; set;}
		bool							ExcelEmbeddedChart { get; set; }
		string							HtmlOutputStyleSheet { get; set; }
		string							PowerPointOutputTemplate { get; set; }
		string							HtmlTempFolder { get; set; }
		/// <summary>
		/// This is the only method here: it takes a file location and returns a bool.
		/// </summary>
		bool							ValidateFileLocation(string fileLocation);
		int								MaxPowerPointColumns { get; set; }
		int								MaxPowerPointRows { get; set; }
        bool                            PdfPortrait { get; set; }
    }
}
