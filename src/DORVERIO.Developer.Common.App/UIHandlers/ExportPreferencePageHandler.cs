/*
 * Backs the export preferences page. Each property reads and writes the matching setting on
 * StateManager.Instance.GlobalStateManager, which is looked up again on every access, so the page
 * edits shared application state directly. ValidateFileLocation checks a path against the disk
 * before the path is accepted. The two RadioGroup properties are the only values held on the
 * handler itself.
 */
namespace DORVERIO.Developer.Common.App.UIHandlers
{
    using DevExpress.XtraEditors;
    using DORVERIO.Developer.Infrastructure.Data.Disk;
    using DORVERIO.Developer.Common.UI.Interfaces;
    using DORVERIO.Developer.Common.App.Services;
    public class ExportPreferencePageHandler : IExportPreferencePageHandler
    {
        /// <summary>
        /// Returns false for a null or empty path without touching the disk. For any other string,
        /// the result is whatever DiskHelper.CanRead reports for that path.
        /// </summary>
        public bool ValidateFileLocation(string fileLocation)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(fileLocation))
            {
                result = DiskHelper.CanRead(fileLocation);
            }
            return result;
        }

        /// <summary>
        /// Enum values pass straight through, with no mapping or range check done here.
        /// </summary>
        public EExportOutputType ExportOutputItems
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportOutputItems; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportOutputItems = value; }
        }

        public EExportSigType ExportSigType
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportSigType; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportSigType = value; }
        }

        public bool ExportSigETA
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportSigETA; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportSigETA = value; }
        }

        public bool ExportPageSplit
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportPageSplit; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportPageSplit = value; }
        }

        public bool ExportGenerateIndex
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportGenerateIndex; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportGenerateIndex = value; }
        }

        public bool ExportHeaderVarsAtIndex
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportHeaderVarsAtIndex; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExportHeaderVarsAtIndex = value; }
        }
        /// <summary>
        /// Forwards to the shared setting named singleSheetExcelReport, so this property and that
        /// setting are one value under two names.
        /// </summary>
        public bool singleSheetExcelExport
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.singleSheetExcelReport; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.singleSheetExcelReport = value; }
        }

        /// <summary>
        /// Sizes are stored as given. Zero or negative values are not rejected here, so any limit
        /// has to be enforced outside this handler.
        /// </summary>
        public int ChartImageHeight
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ChartImageHeight; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ChartImageHeight = value; }
        }

        public int ChartImageWidth
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ChartImageWidth; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ChartImageWidth = value; }
        }

        public bool ExcelEmbeddedChart
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExcelEmbeddedChart; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.ExcelEmbeddedChart = value; }
        }

        public bool PdfPortrait
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.PdfPortrait; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.PdfPortrait = value; }
        }

        /// <summary>
        /// Paths are stored as raw strings. Unlike ValidateFileLocation, these setters do not check
        /// that the file or folder exists.
        /// </summary>
        public string HtmlOutputStyleSheet
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.HtmlOutputStyleSheet; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.HtmlOutputStyleSheet = value; }
        }

        public string PowerPointOutputTemplate
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.PowerPointOutputTemplate; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.PowerPointOutputTemplate = value; }
        }

        public string HtmlTempFolder
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.HtmlTempFolder; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.HtmlTempFolder = value; }
        }

        /// <summary>
        /// Row and column limits are stored as given, with no lower or upper bound applied here.
        /// </summary>
        public int MaxPowerPointRows
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.MaxPowerPointRows; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.MaxPowerPointRows = value; }
        }

        public int MaxPowerPointColumns
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.MaxPowerPointColumns; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.MaxPowerPointColumns = value; }
        }

        /// <summary>
        /// Unlike the other properties, these two are plain auto-properties kept only on this
        /// handler instance. They are never written to GlobalStateManager, and each starts as null
        /// for every new handler.
        /// </summary>
        public object RadioGroupOutputItems { get; set; }

        public object RadioGroupExportSigType { get; set; }

        /// <summary>
        /// Forwards to the shared guessSheetNames setting like the other flags, so a new value is
        /// seen by every reader of that GlobalStateManager.
        /// </summary>
        public bool guessSheetNames
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.guessSheetNames; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.guessSheetNames = value; }
        }

    }
}
