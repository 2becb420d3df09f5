/*
 * Holds one mutable set of export options: index generation, output items, significance, sheet
 * layout, page split, chart image size, HTML, PowerPoint and footer text. A new instance snapshots
 * these values from ExportService.Instance.DefaultSettings through the private copying
 * constructor, and later setter calls change only this instance. The Excel and PowerPoint install
 * flags are not copied but read live from the default settings on every access.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class ExportableSettings : IExportableSettings
    {
        private bool _exportGenerateIndex;
        public bool ExportGenerateIndex
        {
            get { return _exportGenerateIndex; }
            set { _exportGenerateIndex = value; }
        }
        private bool _exportHeaderVarsAtIndex;
        public bool ExportHeaderVarsAtIndex
        {
            get { return _exportHeaderVarsAtIndex;}
            set { _exportHeaderVarsAtIndex = value; }
        }

        /// <summary>
        /// The same setting on ExportService.Instance.CurrentSettings is what
        /// ChartExportStrategy.CanExport reads to let only chart-typed items through under
        /// AllTables.
        /// </summary>
        private EExportOutputType _exportOutputItems;
        public EExportOutputType ExportOutputItems
        {
            get { return _exportOutputItems; }
            set { _exportOutputItems = value; }
        }
        private EExportSigType _exportSigType;
        public EExportSigType ExportSigType 
        {
            get { return _exportSigType; }
            set { _exportSigType = value; }
        }

        private bool _exportSigETA;
        public bool ExportSigETA
        {
            get { return _exportSigETA; }
            set { _exportSigETA = value; }
        }

        private EExportSheetType _exportSheetType;
        public EExportSheetType ExportSheetType
        {
            get { return _exportSheetType; }
            set { _exportSheetType = value; }
        }
        
        private bool _exportPageSplit;
        public bool ExportPageSplit
        {
            get { return _exportPageSplit; }
            set { _exportPageSplit = value; }
        }
        
        private bool _excelEmbeddedChart;
        public bool ExcelEmbeddedChart
        {
            get { return _excelEmbeddedChart; }
            set { _excelEmbeddedChart = value; }
        }

        private bool _pdfPortrait;
        public bool PdfPortrait
        {
            get { return _pdfPortrait; }
            set { _pdfPortrait = value; }
        }

        /// <summary>
        /// Height and width are plain ints with no range checks, so whatever the defaults or a
        /// caller supply is kept as it is.
        /// </summary>
        private int _chartImageHeight;
        public int ChartImageHeight
        {
            get { return _chartImageHeight; }
            set { _chartImageHeight = value; }
        }
        private int _chartImageWidth;
        public int ChartImageWidth
        {
            get { return _chartImageWidth; }
            set { _chartImageWidth = value; }
        }
        private string _hTMLOutputStyleSheet;
        public string HtmlOutputStyleSheet
        {
            get { return this._hTMLOutputStyleSheet; }
            set { this._hTMLOutputStyleSheet = value; }
        }
        /// <summary>
        /// The empty-string initializer is always overwritten by the constructor copy, and there is
        /// no setter, so this value is fixed at what the default settings held when the instance
        /// was created.
        /// </summary>
        private string _HtmlTempFolder = string.Empty;
        public string HtmlTempFolder
        {
            get { return _HtmlTempFolder;}
        }
        private string _powerPointOutputTemplate;
        public string PowerPointOutputTemplate { get { return _powerPointOutputTemplate; } set { _powerPointOutputTemplate = value; } }
        private int _maxPowerPointRows;
        public int MaxPowerPointRows { get { return _maxPowerPointRows; } set { _maxPowerPointRows = value; } }
        private int _maxPowerPointColumns;
        public int MaxPowerPointColumns { get { return _maxPowerPointColumns; } set { _maxPowerPointColumns = value; } }
        private string _defaultChartFooterText;
        public string DefaultChartFooterText { get { return _defaultChartFooterText; } set { _defaultChartFooterText = value; } }

        /// <summary>
        /// These two read through to the shared default settings each time, so they follow changes
        /// there and cannot be set per instance.
        /// </summary>
        public bool ExcelInstalled { get { return ExportService.Instance.DefaultSettings.ExcelInstalled; } }
        public bool PowerPointInstalled { get { return ExportService.Instance.DefaultSettings.PowerPointInstalled; } }
        /// <summary>
        /// Chains to the private constructor, so ExportService.Instance.DefaultSettings must be
        /// available when an instance is created; if it is null, the first property read in the
        /// copy throws NullReferenceException.
        /// </summary>
        public ExportableSettings()
            : this(ExportService.Instance.DefaultSettings)
        {
        }
        /// <summary>
        /// Copies each setting one by one; a setting added to the type also needs a line here, or
        /// new instances keep the field's default instead of the global value. ExcelInstalled and
        /// PowerPointInstalled are left out because they read through live.
        /// </summary>
        private ExportableSettings(IExportableSettings globalSettings)
        {
            _exportGenerateIndex = globalSettings.ExportGenerateIndex;
            _exportHeaderVarsAtIndex = globalSettings.ExportHeaderVarsAtIndex;
            _exportOutputItems = globalSettings.ExportOutputItems;
            _exportSigType = globalSettings.ExportSigType;
            _exportSigETA = globalSettings.ExportSigETA;
            _exportSheetType = globalSettings.ExportSheetType;
            _exportPageSplit = globalSettings.ExportPageSplit;
            _excelEmbeddedChart = globalSettings.ExcelEmbeddedChart;
            _pdfPortrait = globalSettings.PdfPortrait;
            _chartImageHeight = globalSettings.ChartImageHeight;
            _chartImageWidth = globalSettings.ChartImageWidth;
            _hTMLOutputStyleSheet = globalSettings.HtmlOutputStyleSheet;
            _HtmlTempFolder = globalSettings.HtmlTempFolder;
            _powerPointOutputTemplate = globalSettings.PowerPointOutputTemplate;
            _maxPowerPointColumns = globalSettings.MaxPowerPointColumns;
            _maxPowerPointRows = globalSettings.MaxPowerPointRows;
            _defaultChartFooterText = globalSettings.DefaultChartFooterText;
        }
    }
}
