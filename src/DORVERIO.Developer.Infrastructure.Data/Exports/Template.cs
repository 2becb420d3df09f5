using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Drawing.Text;
using System.Drawing;
using DevExpress.XtraCharts;
using DORVERIO.Developer.Common;
using Log = DORVERIO.Developer.Infrastructure.Common.Logging.Logger;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Defines that the template will be serilized xml
    /// </summary>
    [Serializable, XmlRoot("template")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This type makes sense being highly coupled.")]
    public class Template : ITemplate, ITableTemplateSettings, IChartTemplateSettings, IDisposable, IGeneralTemplateSettings
    {
        #region default settings
        /// <summary>
        /// The static field initializer runs before the static constructor body, so "Arial" is in
        /// place if the preferred font is missing. The instance font initializers run later and
        /// read the final value. Every default font therefore uses the one name chosen per process.
        /// </summary>
        private static string _defaultFontName = "Arial";

        static Template()
        {
            const string unicodeFont = "Arial Unicode MS";
            // The scan runs once, on first use of the type. The chosen default depends on the
            // fonts installed on the machine running it.
            using (var fonts = new InstalledFontCollection())
            {
                // Prefer the unicode font when it is installed
                foreach (var item in fonts.Families)
                {
                    // The comparison is exact and case-sensitive against the family name. The loop
                    // stops at the first match.
                    if (item.Name == unicodeFont)
                    {
                        _defaultFontName = unicodeFont;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Private Constants
        
        /// <summary>
        /// This default is replaced by SetGeneralSettings, SetDefaultDisplayType or a job override
        /// that carries a DisplayType.
        /// </summary>
        private ExportDisplayType _defaultDisplayType = ExportDisplayType.HTML;

        #region table

        /// <summary>
        /// Fonts and colors are marked XmlIgnore. Their XML form is carried by the Serializable
        /// string properties below, which use "colour" in their element names.
        /// </summary>
        private Font _titleFont = new Font(_defaultFontName, 12, FontStyle.Bold);
        /// <summary>
        /// Each _my flag records whether the Font beside it was created by this instance and so
        /// must be disposed here. A Set method turns it false when it takes a Font object from
        /// another settings instance, because that object still belongs to its source. A
        /// Serializable setter turns it true again, because it parses a new Font.
        /// </summary>
        private bool _myTitleFont = true;
        private Color _titleFontColor = Color.Black;
        private Positioning _titlePlacement = Positioning.TopLeft;

        private Font _footerFont = new Font(_defaultFontName, 8, FontStyle.Regular);
        private bool _myFooterFont = true;
        private Color _footerFontColor = Color.Gray;
        private Positioning _footerPlacement = Positioning.BottomLeft;

        private Font _tableHeaderFont = new Font(_defaultFontName, 9, FontStyle.Bold);
        private bool _myTableHeaderFont = true;
        private Color _tableHeaderFontColor = Color.Black;

        private Font _tableFont = new Font(_defaultFontName, 9, FontStyle.Regular);
        private bool _myTableFont;
        private Color _tableFontColor = Color.Black;

        private Font _totalFont = new Font(_defaultFontName, 9, FontStyle.Regular);
        private bool _myTotalFont = true;
        private Color _totalFontColor = Color.Black;

        private Color _borderColor = Color.Gray;
        /// <summary>
        /// The default row background is paired with the alternating color below when IsAlternating
        /// is true.
        /// </summary>
        private Color _backgroundColor = Color.FromArgb(198, 211, 255);
        private Color _alternatingBackgroundColor = Color.FromArgb(223, 223, 255);
        private bool _isAlternating = true;
        private bool _isInline = false;
        
        #endregion

        #region chart
        /// <summary>
        /// This default is replaced by SetChartSettings, SetChartType or a job override that
        /// carries a ChartType.
        /// </summary>
        private EChartType _defaultChartType = EChartType.Bar;
        private bool _isStacked = false;
        private bool _showSeriesValues = true;

        private Font _axisLabelFont = new Font(_defaultFontName, 9, FontStyle.Regular);
        private bool _myAxisLabelFont = true;
        private Color _axisLabelFontColor = Color.Black;

        private Font _axisTitleFont = new Font(_defaultFontName, 10, FontStyle.Bold);
        private bool _myAxisTitleFont = true;
        private Color _axisTitleFontColor = Color.Black;

        private Color _chartAreaColor = Color.WhiteSmoke;
        private bool _showAxisTicks = true;

        /// <summary>
        /// NonSerialized keeps the palettes out of binary serialization. The XML form goes through
        /// PredefinedPalette and CustomSerializablePalette instead.
        /// </summary>
        [NonSerialized]
        private Palette _palette = DevExpress.XtraCharts.Palettes.PastelKit;
        [NonSerialized]
        private Palette _customPalette = new Palette("<Custom Palette>");
        /// <summary>
        /// Only this flag decides whether the custom palette is used. Both palettes are kept either
        /// way.
        /// </summary>
        private bool _useCustomPalette = false;

        private Positioning _chartLegendLocation = Positioning.BottomCenter;
        private EChartValueDisplay _chartValueType = EChartValueDisplay.Percent;
        private EChartSeriesValuesDisplay _seriesValuesDisplay = EChartSeriesValuesDisplay.SingleLine;
        /// <summary>
        /// Both tilts start at zero and are stored as given, with no range check.
        /// </summary>
        private int _xAxisTilt = 0;
        private int _yAxisTilt = 0;

        private EChartPieSeriesValuesShow _showPieSeriesValues = EChartPieSeriesValuesShow.Percentage;
        private EChartPieSeriesValuesDisplay _pieSeriesValuesDisplay = EChartPieSeriesValuesDisplay.PercentageBesideLegend;

        private EChartGridLine _chartGridLines = EChartGridLine.Y;
        #endregion
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Template"/> class.
        /// </summary>
        public Template()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Template"/> class.
        /// </summary>
        /// <param name="template">The template.</param>
        public Template(Template template)
        {
            // Fonts are not cloned. Every source font that differs from the defaults is shared
            // with the source template, so the source must outlive this copy. Fonts equal to the
            // defaults stay this copy's own.
            SetTemplateSettings(template);
        }
        /// <summary>
        /// Sets the table settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetTableSettings(ITableTemplateSettings settings)
        {
            // A null argument throws before any field changes.
            if (settings == null) throw new ArgumentNullException("settings");
            // Each value is compared before assignment so that only real changes are logged. Color
            // equality also compares the known-color name, so a named color and the same ARGB
            // value built by Color.FromArgb count as different and are logged and replaced.
            if (_alternatingBackgroundColor != settings.AlternateBackgroundColor)
            {
                Log.Instance.Info(string.Format("Alternating Background Color Changing From: {0} to {1}", _alternatingBackgroundColor, settings.AlternateBackgroundColor));
                _alternatingBackgroundColor = settings.AlternateBackgroundColor;
            }
            if (_backgroundColor != settings.BackgroundColor)
            {
                Log.Instance.Info(string.Format("Background Color Changing From: {0} to {1}", _backgroundColor, settings.BackgroundColor));
                _backgroundColor = settings.BackgroundColor;
            }
            if (_isAlternating != settings.IsAlternating)
            {
                Log.Instance.Info(string.Format("Is Alternating Changing From: {0} to {1}", _isAlternating, settings.IsAlternating));
                _isAlternating = settings.IsAlternating;
            }
            // Font.Equals compares the font's properties, not the reference. A source font equal
            // to the current one therefore keeps the current object and its ownership. Passing
            // this template to its own Set methods changes nothing and disposes nothing.
            if (!_totalFont.Equals(settings.TableTotalsCellFont))
            {
                Log.Instance.Info(string.Format("Total Font Changing From: {0} to {1}", _totalFont, settings.TableTotalsCellFont));
                // Only a Font this instance created is disposed before it is replaced. The font
                // taken from settings stays owned by its source. If that source is disposed later,
                // this template is left holding a disposed font.
                if (_myTotalFont)
                {
                    _totalFont.Dispose();
                    _myTotalFont = false;

                }

                _totalFont = settings.TableTotalsCellFont;
            }
            if (_totalFontColor != settings.TableTotalsCellFontColor)
            {
                Log.Instance.Info(string.Format("Total Font Color Changing From: {0} to {1}", _totalFontColor, settings.TableTotalsCellFontColor));
                _totalFontColor = settings.TableTotalsCellFontColor;
            }

            if (!_tableFont.Equals(settings.TableCellFont))
            {
                Log.Instance.Info(string.Format("Table Font Changing From: {0} to {1}", _tableFont, settings.TableCellFont));
                if (_myTableFont)
                {
                    _tableFont.Dispose();
                    _myTableFont = false;

                }

                _tableFont = settings.TableCellFont;
            }
            if (_tableFontColor != settings.TableCellFontColor)
            {
                Log.Instance.Info(string.Format("Table Font Color Changing From: {0} to {1}", _tableFontColor, settings.TableCellFontColor));

                _tableFontColor = settings.TableCellFontColor;
            }
            if (!_tableHeaderFont.Equals(settings.TableHeaderFont))
            {
                Log.Instance.Info(string.Format("Table Header Changing From: {0} to {1}", _tableHeaderFont, settings.TableHeaderFont));
                if (_myTableHeaderFont)
                {
                    _tableHeaderFont.Dispose();
                    _myTableHeaderFont = false;

                }

                _tableHeaderFont = settings.TableHeaderFont;
            }
            if (_tableHeaderFontColor != settings.TableHeaderFontColor)
            {
                Log.Instance.Info(string.Format("Table Header Font Color Changing From: {0} to {1}", _tableHeaderFontColor, settings.TableHeaderFontColor));
                _tableHeaderFontColor = settings.TableHeaderFontColor;
            }

            if (_borderColor != settings.BorderColor)
            {
                Log.Instance.Info(string.Format("Border Color Changing From: {0} to {1}", _borderColor, settings.BorderColor));
                _borderColor = settings.BorderColor;
            }
            if (_isInline != settings.IsInline)
            {
                Log.Instance.Info(string.Format("Is Inline Changing From: {0} to {1}", _isInline, settings.IsInline));
                _isInline = settings.IsInline;
            }
        }

        /// <summary>
        /// Sets the chart settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetChartSettings(IChartTemplateSettings settings)
        {
            // A null argument throws before any field changes.
            if (settings == null) throw new ArgumentNullException("settings");

            if (!_axisLabelFont.Equals(settings.AxisLabelFont))
            {
                Log.Instance.Info(string.Format("AxisLabelFont Changing From: {0} to {1}", _axisLabelFont, settings.AxisLabelFont));
                if (_myAxisLabelFont)
                {
                    _axisLabelFont.Dispose();
                    _myAxisLabelFont = false;
                }

                _axisLabelFont = settings.AxisLabelFont;
            }
            if (_axisLabelFontColor != settings.AxisLabelFontColor)
            {
                Log.Instance.Info(string.Format("AxisLabelFontColor Changing From: {0} to {1}", _axisLabelFontColor, settings.AxisLabelFontColor));
                _axisLabelFontColor = settings.AxisLabelFontColor;
            }
            if (!_axisTitleFont.Equals(settings.AxisTitleFont))
            {
                Log.Instance.Info(string.Format("AxisTitleFont Changing From: {0} to {1}", _axisTitleFont, settings.AxisTitleFont));
                if (_myAxisTitleFont)
                {
                    _axisTitleFont.Dispose();
                    _myAxisTitleFont = false;
                }

                _axisTitleFont = settings.AxisTitleFont;
            }
            if (_axisTitleFontColor != settings.AxisTitleFontColor)
            {
                Log.Instance.Info(string.Format("AxisTitleFontColor Changing From: {0} to {1}", _axisTitleFontColor, settings.AxisTitleFontColor));
                _axisTitleFontColor = settings.AxisTitleFontColor;
            }
            if (_chartAreaColor != settings.ChartColor)
            {
                Log.Instance.Info(string.Format("ChartColor Changing From: {0} to {1}", _chartAreaColor, settings.ChartColor));
                _chartAreaColor = settings.ChartColor;
            }
            if (_chartGridLines != settings.ChartGridLines)
            {
                Log.Instance.Info(string.Format("ChartGridLines Changing From: {0} to {1}", _chartGridLines, settings.ChartGridLines));
                _chartGridLines = settings.ChartGridLines;
            }
            if (_chartLegendLocation != settings.ChartLegendLocation)
            {
                Log.Instance.Info(string.Format("ChartLegendLocation Changing From: {0} to {1}", _chartLegendLocation, settings.ChartLegendLocation));
                _chartLegendLocation = settings.ChartLegendLocation;
            }
            if (_chartValueType != settings.ChartValueType)
            {
                Log.Instance.Info(string.Format("ChartValueType Changing From: {0} to {1}", _chartValueType, settings.ChartValueType));
                _chartValueType = settings.ChartValueType;
            }
            if (_defaultChartType != settings.DefaultChartType)
            {
                Log.Instance.Info(string.Format("DefaultChartType Changing From: {0} to {1}", _defaultChartType, settings.DefaultChartType));
                _defaultChartType = settings.DefaultChartType;
            }
            if (_isStacked != settings.IsStacked)
            {
                Log.Instance.Info(string.Format("IsStacked Changing From: {0} to {1}", _isStacked, settings.IsStacked));
                _isStacked = settings.IsStacked;
            }
            if (_showAxisTicks != settings.ShowAxisTicks)
            {
                Log.Instance.Info(string.Format("ShowAxisTicks Changing From: {0} to {1}", _showAxisTicks, settings.ShowAxisTicks));
                _showAxisTicks = settings.ShowAxisTicks;
            }
            if (_showSeriesValues != settings.ShowSeriesValues)
            {
                Log.Instance.Info(string.Format("ShowSeriesValues Changing From: {0} to {1}", _showSeriesValues, settings.ShowSeriesValues));
                _showSeriesValues = settings.ShowSeriesValues;
            }
            // A null palette from the source is skipped, so the current palette is kept rather
            // than cleared.
            if (settings.Palette != null)
            {
                if (_palette != settings.Palette)
                {
                    Log.Instance.Info(string.Format("Palette Changing From: {0} to {1}", _palette, settings.Palette));
                    _palette = settings.Palette;
                }
            }
            // A null custom palette from the source is skipped, so the current custom palette is
            // kept.
            if (settings.CustomPalette != null)
            {
                if (_customPalette != settings.CustomPalette)
                {
                    Log.Instance.Info(string.Format("Custom Palette Changing From: {0} to {1}", _customPalette, settings.CustomPalette));
                    _customPalette = settings.CustomPalette;
                }
            }
            if (_useCustomPalette != settings.UseCustomPalette)
            {
                Log.Instance.Info(string.Format("Use Custom Palette Changing From: {0} to {1}", _useCustomPalette, settings.UseCustomPalette));
                _useCustomPalette = settings.UseCustomPalette;
            }
            if (_pieSeriesValuesDisplay != settings.PieSeriesValuesDisplay)
            {
                Log.Instance.Info(string.Format("PieSeriesValuesDisplay Changing From: {0} to {1}", _pieSeriesValuesDisplay, settings.PieSeriesValuesDisplay));
                _pieSeriesValuesDisplay = settings.PieSeriesValuesDisplay;
            }
            if (_seriesValuesDisplay != settings.SeriesValuesDisplay)
            {
                Log.Instance.Info(string.Format("SeriesValuesDisplay Changing From: {0} to {1}", _seriesValuesDisplay, settings.SeriesValuesDisplay));
                _seriesValuesDisplay = settings.SeriesValuesDisplay;
            }
            if (_showPieSeriesValues != settings.ShowPieSeriesValues)
            {
                Log.Instance.Info(string.Format("ShowPieSeriesValues Changing From: {0} to {1}", _showPieSeriesValues, settings.ShowPieSeriesValues));
                _showPieSeriesValues = settings.ShowPieSeriesValues;
            }
            if (_xAxisTilt != settings.XAxisTilt)
            {
                Log.Instance.Info(string.Format("XAxisTilt Changing From: {0} to {1}", _xAxisTilt, settings.XAxisTilt));
                _xAxisTilt = settings.XAxisTilt;
            }
            if (_yAxisTilt != settings.YAxisTilt)
            {
                Log.Instance.Info(string.Format("YAxisTilt Changing From: {0} to {1}", _yAxisTilt, settings.YAxisTilt));
                _yAxisTilt = settings.YAxisTilt;
            }
        }

        /// <summary>
        /// Sets the general settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetGeneralSettings(IGeneralTemplateSettings settings)
        {
            // A null argument throws before any field changes.
            if (settings == null) throw new ArgumentNullException("settings");
            if (_defaultDisplayType != settings.DefaultDisplayType)
            {
                Log.Instance.Info(string.Format("Default Display Type Changing From: {0} to {1}", _defaultDisplayType, settings.DefaultDisplayType));
                _defaultDisplayType = settings.DefaultDisplayType;
            }
            if (!_footerFont.Equals(settings.FooterFont))
            {
                Log.Instance.Info(string.Format("Footer Font Changing From: {0} to {1}", _footerFont, settings.FooterFont));
                if (_myFooterFont)
                {
                    _footerFont.Dispose();
                    _myFooterFont = false;
                }

                _footerFont = settings.FooterFont;
            }
            if (_footerFontColor != settings.FooterFontColor)
            {
                Log.Instance.Info(string.Format("Footer Font Color Changing From: {0} to {1}", _footerFontColor, settings.FooterFontColor));
                _footerFontColor = settings.FooterFontColor;
            }
            if (_footerPlacement != settings.FooterPlacement)
            {
                Log.Instance.Info(string.Format("Footer Placement Changing From: {0} to {1}", _footerPlacement, settings.FooterPlacement));
                _footerPlacement = settings.FooterPlacement;
            }
            if (!_titleFont.Equals(settings.TitleFont))
            {
                Log.Instance.Info(string.Format("Title Font Changing From: {0} to {1}", _titleFont, settings.TitleFont));
                if (_myTitleFont)
                {
                    _titleFont.Dispose();
                    _myTitleFont = false;
                }

                _titleFont = settings.TitleFont;
            }
            if (_titleFontColor != settings.TitleFontColor)
            {
                Log.Instance.Info(string.Format("Title Font Color Changing From: {0} to {1}", _titleFontColor, settings.TitleFontColor));
                _titleFontColor = settings.TitleFontColor;
            }
            if (_titlePlacement != settings.TitlePlacement)
            {
                Log.Instance.Info(string.Format("Title Placement Changing From: {0} to {1}", _titlePlacement, settings.TitlePlacement));
                _titlePlacement = settings.TitlePlacement;
            }
        }

        /// <summary>
        /// Sets the type of the chart.
        /// </summary>
        /// <param name="type">The type.</param>
        public void SetChartType(EChartType type)
        {
            // Setting the same type again does nothing and logs nothing.
            if (_defaultChartType != type)
            {
                Log.Instance.Info(string.Format("Default Chart Type Changing From: {0} to {1}", _defaultChartType, type));
                _defaultChartType = type;
            }
        }
        /// <summary>
        /// Sets the type of the default display.
        /// </summary>
        /// <param name="type">The type.</param>
        public void SetDefaultDisplayType(ExportDisplayType type)
        {
            // Setting the same type again does nothing and logs nothing.
            if (_defaultDisplayType != type)
            {
                Log.Instance.Info(string.Format("Default Display Type Changing From: {0} to {1}", _defaultDisplayType, type));
                _defaultDisplayType = type;
            }
        }
        /// <summary>
        /// Sets the template settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetTemplateSettings(ITemplate settings)
        {
            // Each of the three calls checks settings for null itself, so a null argument throws
            // ArgumentNullException from SetTableSettings before any field changes. ITemplate is
            // accepted here as each of the three settings interfaces.
            SetTableSettings(settings);
            SetChartSettings(settings);
            SetGeneralSettings(settings);
        }
        /// <summary>
        /// Sets the overrides.
        /// </summary>
        /// <param name="displayOverrides">The display overrides.</param>
        public void AddOverrides(IDisplayOverrides displayOverrides)
        {
            // Each override is nullable. Null means the job leaves the template's value as it is,
            // and only a value that differs is applied.
            if (displayOverrides == null) throw new ArgumentNullException("displayOverrides");
    
            // Overrides are written to the screen log rather than the file log, with invariant
            // formatting, so the job output shows what the job changed.
            if (displayOverrides.IsInline != null && _isInline != displayOverrides.IsInline.Value)
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "replacing inline value {0} with {1} from job override", _isInline, displayOverrides.IsInline));
                _isInline = displayOverrides.IsInline.Value;
            }
            if (displayOverrides.IsStacked != null && _isStacked != displayOverrides.IsStacked.Value)
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "replacing stacked value {0} with {1} from job override", _isStacked, displayOverrides.IsStacked));
                _isStacked = displayOverrides.IsStacked.Value;
            }
          
            if (displayOverrides.ChartType != null && _defaultChartType != displayOverrides.ChartType.Value)
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "replacing chart type {0} with {1} from job override", _defaultChartType, displayOverrides.ChartType));
                _defaultChartType = displayOverrides.ChartType.Value;
            }
            // Values overrides ChartValueType, the chart value display setting.
            if (displayOverrides.Values != null && _chartValueType != displayOverrides.Values.Value)
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "replacing display columns value {0} with {1} from job override", _chartValueType, displayOverrides.Values));
                _chartValueType = displayOverrides.Values.Value;
            }

            if (displayOverrides.DisplayType != null && _defaultDisplayType != displayOverrides.DisplayType.Value)
            {
                Infrastructure.Common.Logging.ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "replacing default display type value {0} with {1} from job override", _defaultDisplayType, displayOverrides.DisplayType));
                _defaultDisplayType = displayOverrides.DisplayType.Value;
            }
        }

        #region table

        /// <summary>
        /// Gets or sets the type of the default display.
        /// </summary>
        /// <value>The type of the default display.</value>
        [XmlElement("defaultdisplaytype")]
        public ExportDisplayType DefaultDisplayType
        {
            get { return _defaultDisplayType; }
            // This setter replaces the value directly without logging, unlike
            // SetDefaultDisplayType.
            set { _defaultDisplayType = value; }
        }

        /// <summary>
        /// Gets the title font.
        /// </summary>
        /// <value>The title font.</value>
        [XmlIgnore]
        public Font TitleFont { get { return _titleFont; } }

        /// <summary>
        /// Gets or sets the color of the title font.
        /// </summary>
        /// <value>The color of the title font.</value>
        [XmlIgnore]
        public Color TitleFontColor { get { return _titleFontColor; } set { _titleFontColor = value; } }

        /// <summary>
        /// Gets or sets the title placement.
        /// </summary>
        /// <value>The title placement.</value>
        [XmlElement("titleplacement")]
        public Positioning TitlePlacement { get { return _titlePlacement; } set { _titlePlacement = value; } }

        /// <summary>
        /// Gets the footer font.
        /// </summary>
        /// <value>The footer font.</value>
        [XmlIgnore]
        public Font FooterFont { get { return _footerFont; } }

        /// <summary>
        /// Gets or sets the color of the footer font.
        /// </summary>
        /// <value>The color of the footer font.</value>
        [XmlIgnore]
        public Color FooterFontColor { get { return _footerFontColor; } set { _footerFontColor = value; } }

        /// <summary>
        /// Gets or sets the footer placement.
        /// </summary>
        /// <value>The footer placement.</value>
        [XmlElement("footerplacement")]
        public Positioning FooterPlacement { get { return _footerPlacement; } set { _footerPlacement = value; } }

        /// <summary>
        /// Gets the table header font.
        /// </summary>
        /// <value>The table header font.</value>
        [XmlIgnore]
        public Font TableHeaderFont { get { return _tableHeaderFont; } }

        /// <summary>
        /// Gets or sets the color of the table header font.
        /// </summary>
        /// <value>The color of the table header font.</value>
        [XmlIgnore]
        public Color TableHeaderFontColor { get { return _tableHeaderFontColor; } set { _tableHeaderFontColor = value; } }

        /// <summary>
        /// Gets the table cell font.
        /// </summary>
        /// <value>The table cell font.</value>
        [XmlIgnore]
        public Font TableCellFont { get { return _tableFont; } }

        /// <summary>
        /// Gets or sets the color of the table cell font.
        /// </summary>
        /// <value>The color of the table cell font.</value>
        [XmlIgnore]
        public Color TableCellFontColor { get { return _tableFontColor; } set { _tableFontColor = value; } }

        /// <summary>
        /// Gets the table totals cell font.
        /// </summary>
        /// <value>The table totals cell font.</value>
        [XmlIgnore]
        public Font TableTotalsCellFont { get { return _totalFont; } }

        /// <summary>
        /// Gets or sets the color of the table totals cell font.
        /// </summary>
        /// <value>The color of the table totals cell font.</value>
        [XmlIgnore]
        public Color TableTotalsCellFontColor { get { return _totalFontColor; } set { _totalFontColor = value; } }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        [XmlIgnore]
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; } }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color of the background.</value>
        [XmlIgnore]
        public Color BackgroundColor { get { return _backgroundColor; } set { _backgroundColor = value; } }

        /// <summary>
        /// Gets or sets the color of the alternate background.
        /// </summary>
        /// <value>The color of the alternate background.</value>
        [XmlIgnore]
        public Color AlternateBackgroundColor { get { return _alternatingBackgroundColor; } set { _alternatingBackgroundColor = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is alternating.
        /// </summary>
        /// <value><c>true</c> if this instance is alternating; otherwise, <c>false</c>.</value>
        [XmlElement("isalternating", typeof(bool))]
        public bool IsAlternating { get { return _isAlternating; } set { _isAlternating = value; } }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is inline.
        /// </summary>
        /// <value><c>true</c> if this instance is inline; otherwise, <c>false</c>.</value>
        [XmlElement("isinline", typeof(bool))]
        public bool IsInline { get { return _isInline; } set { _isInline = value; } }

        #endregion
        #region chart

        /// <summary>
        /// Gets or sets the type of the default chart.
        /// </summary>
        /// <value>The type of the default chart.</value>
        [XmlElement("defaultcharttype", typeof(EChartType))]
        public EChartType DefaultChartType { get { return _defaultChartType; } set { _defaultChartType = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is stacked.
        /// </summary>
        /// <value><c>true</c> if this instance is stacked; otherwise, <c>false</c>.</value>
        [XmlElement("isstacked", typeof(bool))]
        public bool IsStacked { get { return _isStacked; } set { _isStacked = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [show series values].
        /// </summary>
        /// <value><c>true</c> if [show series values]; otherwise, <c>false</c>.</value>
        [XmlElement("showseriesvalues", typeof(bool))]
        public bool ShowSeriesValues { get { return _showSeriesValues; } set { _showSeriesValues = value; } }

        /// <summary>
        /// Gets the palette.
        /// </summary>
        /// <value>The palette.</value>
        [XmlIgnore]
        public Palette Palette { get { return _palette; } }

        /// <summary>
        /// Gets the custom palette.
        /// </summary>
        /// <value>The custom palette.</value>
        [XmlIgnore]
        public Palette CustomPalette { get { return _customPalette; } }

        /// <summary>
        /// Gets or sets a value indicating whether [use custom palette].
        /// </summary>
        /// <value><c>true</c> if [use custom palette]; otherwise, <c>false</c>.</value>
        [XmlElement("usecustompalette")]
        public bool UseCustomPalette { get { return _useCustomPalette; } set { _useCustomPalette = value; } }

        /// <summary>
        /// Gets or sets the show pie series values.
        /// </summary>
        /// <value>The show pie series values.</value>
        [XmlElement("showpieseriesvalues", typeof(EChartPieSeriesValuesShow))]
        public EChartPieSeriesValuesShow ShowPieSeriesValues { get { return _showPieSeriesValues; } set { _showPieSeriesValues = value; } }

        /// <summary>
        /// Gets or sets the pie series values display.
        /// </summary>
        /// <value>The pie series values display.</value>
        [XmlElement("pieseriesvaluesdisplay", typeof(EChartPieSeriesValuesDisplay))]
        public EChartPieSeriesValuesDisplay PieSeriesValuesDisplay { get { return _pieSeriesValuesDisplay; } set { _pieSeriesValuesDisplay = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [show axis ticks].
        /// </summary>
        /// <value><c>true</c> if [show axis ticks]; otherwise, <c>false</c>.</value>
        [XmlElement("showaxisticks", typeof(bool))]
        public bool ShowAxisTicks { get { return _showAxisTicks; } set { _showAxisTicks = value; } }

        /// <summary>
        /// Gets or sets the chart grid lines.
        /// </summary>
        /// <value>The chart grid lines.</value>
        [XmlElement("chartgridlines", typeof(EChartGridLine))]
        public EChartGridLine ChartGridLines { get { return _chartGridLines; } set { _chartGridLines = value; } }

        /// <summary>
        /// Gets or sets the chart legend location.
        /// </summary>
        /// <value>The chart location.</value>
        [XmlElement("chartlegendlocation", typeof(Positioning))]
        public Positioning ChartLegendLocation { get { return _chartLegendLocation; } set { _chartLegendLocation = value; } }

        /// <summary>
        /// Gets or sets the type of the chart value.
        /// </summary>
        /// <value>The type of the chart value.</value>
        [XmlElement("chartvaluetype", typeof(EChartValueDisplay))]
        public EChartValueDisplay ChartValueType { get { return _chartValueType; } set { _chartValueType = value; } }

        /// <summary>
        /// Gets the axis label font.
        /// </summary>
        /// <value>The axis label font.</value>
        [XmlIgnore]
        public Font AxisLabelFont { get { return _axisLabelFont; } }

        /// <summary>
        /// Gets or sets the color of the axis label font.
        /// </summary>
        /// <value>The color of the axis label font.</value>
        [XmlIgnore]
        public Color AxisLabelFontColor { get { return _axisLabelFontColor; } set { _axisLabelFontColor = value; } }

        /// <summary>
        /// Gets the axis title font.
        /// </summary>
        /// <value>The axis title font.</value>
        [XmlIgnore]
        public Font AxisTitleFont { get { return _axisTitleFont; } }

        /// <summary>
        /// Gets or sets the color of the axis title font.
        /// </summary>
        /// <value>The color of the axis title font.</value>
        [XmlIgnore]
        public Color AxisTitleFontColor { get { return _axisTitleFontColor; } set { _axisTitleFontColor = value; } }

        /// <summary>
        /// Gets or sets the x axis tilt.
        /// </summary>
        /// <value>The x axis tilt.</value>
        [XmlElement("xaxistilt", typeof(int))]
        public int XAxisTilt { get { return _xAxisTilt; } set { _xAxisTilt = value; } }

        /// <summary>
        /// Gets or sets the y axis tilt.
        /// </summary>
        /// <value>The y axis tilt.</value>
        [XmlElement("yaxistilt", typeof(int))]
        public int YAxisTilt { get { return _yAxisTilt; } set { _yAxisTilt = value; } }

        /// <summary>
        /// Gets or sets the color of the chart.
        /// </summary>
        /// <value>The color of the chart.</value>
        [XmlIgnore]
        public Color ChartColor { get { return _chartAreaColor; } set { _chartAreaColor = value; } }

        /// <summary>
        /// Gets or sets the series values display.
        /// </summary>
        /// <value>The series values display.</value>
        [XmlElement("seriesvaluesdisplay", typeof(EChartSeriesValuesDisplay))]
        public EChartSeriesValuesDisplay SeriesValuesDisplay { get { return _seriesValuesDisplay; } set { _seriesValuesDisplay = value; } }

        #endregion

        #region private methods

        /// <summary>
        /// Converts to color from string.
        /// </summary>
        /// <param name="colorText">The color text.</param>
        /// <returns></returns>
        public static Color ConvertToColorFromString(string colorText)
        {
            // Null is rejected before any conversion, so the fallback Split never sees null.
            if (colorText == null) throw new ArgumentNullException("colorText");
            
            // White is returned when the converter fails and the text does not split into exactly
            // three comma parts.
            var color = Color.White;

            try
            {
                // The standard Color converter runs first with the invariant culture, so it reads
                // named colors and the text the Serializable colour getters write, whatever the
                // current culture.
                color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(colorText);
            }
            catch
            {
                // didn't work, check for the old style and use those if it works
                var colors = colorText.Split(',');
                // Fallback for comma-separated red, green and blue text. For example, "198, 211,
                // 255" gives Color.FromArgb(198, 211, 255). Any other number of parts leaves the
                // result White. These lines are outside the try, so text that Convert.ToInt16
                // cannot parse throws FormatException. A part outside 0 to 255 makes
                // Color.FromArgb throw ArgumentException.
                if(colors.Length == 3)
                {
                    var red = Convert.ToInt16(colors[0].Trim(), CultureInfo.InvariantCulture);
                    var green = Convert.ToInt16(colors[1].Trim(), CultureInfo.InvariantCulture);
                    var blue = Convert.ToInt16(colors[2].Trim(), CultureInfo.InvariantCulture);
                    color = Color.FromArgb(red, green, blue);
                }
            }
            return color;
        }

        #endregion
        #region serialization
        /// <summary>
        /// Gets or sets the serializable title font.
        /// </summary>
        /// <value>The serializable title font.</value>
        [XmlElement("titlefont")]
        public string SerializableTitleFont
        {
            // The invariant converter form is written so the text reads back the same on any
            // culture.
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_titleFont); }
            set
            {
                // An owned font is disposed before parsing. A font taken through a Set method is
                // left alone because its source still uses it.
                if (_myTitleFont)
                {
                    _titleFont.Dispose();
                    _titleFont = null;
                    _myTitleFont = false;
                }

                _titleFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                // The converter builds a new Font, so this instance owns the result whatever the
                // flag was before.
                _myTitleFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable footer font.
        /// </summary>
        /// <value>The serializable footer font.</value>
        [XmlElement("footerfont")]
        public string SerializableFooterFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_footerFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont: dispose only an owned font, then
                // own the parsed one.
                if (_myFooterFont)
                {
                    _footerFont.Dispose();
                    _footerFont = null;
                    _myFooterFont = false;
                }

                _footerFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myFooterFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable table header font.
        /// </summary>
        /// <value>The serializable table header font.</value>
        [XmlElement("tableheaderfont")]
        public string SerializableTableHeaderFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_tableHeaderFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont: dispose only an owned font, then
                // own the parsed one.
                if (_myTableHeaderFont)
                {
                    _tableHeaderFont.Dispose();
                    _tableHeaderFont = null;
                    _myTableHeaderFont = false;
                }

                _tableHeaderFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myTableHeaderFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable table cell font.
        /// </summary>
        /// <value>The serializable table cell font.</value>
        [XmlElement("tablecellfont")]
        public string SerializableTableCellFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_tableFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont. This setter also makes the table
                // cell font owned, which the field's default does not.
                if (_myTableFont)
                {
                    _tableFont.Dispose();
                    _tableFont = null;
                    _myTableFont = false;
                }

                _tableFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myTableFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable table totals cell font.
        /// </summary>
        /// <value>The serializable table totals cell font.</value>
        [XmlElement("tabletotalscellfont")]
        public string SerializableTableTotalsCellFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_totalFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont: dispose only an owned font, then
                // own the parsed one.
                if (_myTotalFont)
                {
                    _totalFont.Dispose();
                    _totalFont = null;
                    _myTotalFont = false;
                }

                _totalFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myTotalFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable axis label font.
        /// </summary>
        /// <value>The serializable axis label font.</value>
        [XmlElement("axislabelfont")]
        public string SerializableAxisLabelFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_axisLabelFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont: dispose only an owned font, then
                // own the parsed one.
                if (_myAxisLabelFont)
                {
                    _axisLabelFont.Dispose();
                    _axisLabelFont = null;
                    _myAxisLabelFont = false;
                }

                _axisLabelFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myAxisLabelFont = true;
            }
        }

        /// <summary>
        /// Gets or sets the serializable axis title font.
        /// </summary>
        /// <value>The serializable axis title font.</value>
        [XmlElement("axistitlefont")]
        public string SerializableAxisTitleFont
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_axisTitleFont); }
            set
            {
                // Same ownership rule as SerializableTitleFont: dispose only an owned font, then
                // own the parsed one.
                if (_myAxisTitleFont)
                {
                    _axisTitleFont.Dispose();
                    _axisTitleFont = null;
                    _myAxisTitleFont = false;
                }

                _axisTitleFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);

                _myAxisTitleFont = true;
            }
        }
        /// <summary>
        /// Gets or sets the serializable title font color.
        /// </summary>
        /// <value>The serializable title font color.</value>
        [XmlElement("titlefontcolour")]
        public string SerializableTitleFontColor
        {
            // Colors are written in the invariant converter form that ConvertToColorFromString
            // reads back first.
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_titleFontColor); }
            set { _titleFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable footer font color.
        /// </summary>
        /// <value>The serializable footer font color.</value>
        [XmlElement("footerfontcolour")]
        public string SerializableFooterFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_footerFontColor); }
            set { _footerFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable table header font color.
        /// </summary>
        /// <value>The serializable table header font color.</value>
        [XmlElement("tableheaderfontcolour")]
        public string SerializableTableHeaderFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_tableHeaderFontColor); }
            set { _tableHeaderFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable table cell font color.
        /// </summary>
        /// <value>The serializable table cell font color.</value>
        [XmlElement("tablecellfontcolour")]
        public string SerializableTableCellFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_tableFontColor); }
            set { _tableFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable table totals cell font color.
        /// </summary>
        /// <value>The serializable table totals cell font color.</value>
        [XmlElement("tabletotalscellfontcolour")]
        public string SerializableTableTotalsCellFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_totalFontColor); }
            set { _totalFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable border color.
        /// </summary>
        /// <value>The serializable border color.</value>
        [XmlElement("bordercolour")]
        public string SerializableBorderColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_borderColor); }
            set { _borderColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable background color.
        /// </summary>
        /// <value>The serializable background color.</value>
        [XmlElement("backgroundcolour")]
        public string SerializableBackgroundColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_backgroundColor); }
            set { _backgroundColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable alternate background color.
        /// </summary>
        /// <value>The serializable alternate background color.</value>
        [XmlElement("alternatebackgroundcolour")]
        public string SerializableAlternateBackgroundColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_alternatingBackgroundColor); }
            set { _alternatingBackgroundColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable axis label font color.
        /// </summary>
        /// <value>The serializable axis label font color.</value>
        [XmlElement("axislabelfontcolour")]
        public string SerializableAxisLabelFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_axisLabelFontColor); }
            set { _axisLabelFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable axis title font color.
        /// </summary>
        /// <value>The serializable axis title font color.</value>
        [XmlElement("axistitlefontcolour")]
        public string SerializableAxisTitleFontColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_axisTitleFontColor); }
            set { _axisTitleFontColor = ConvertToColorFromString(value); }
        }
        /// <summary>
        /// Gets or sets the serializable chart color.
        /// </summary>
        /// <value>The serializable chart color.</value>
        [XmlElement("chartcolour")]
        public string SerializableChartColor
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_chartAreaColor); }
            set { _chartAreaColor = ConvertToColorFromString(value); }
        }

        /// <summary>
        /// Gets or sets the predefined palette.
        /// </summary>
        /// <value>The predefined palette.</value>
        [XmlElement("palette")]
        public string PredefinedPalette
        {
            // Only the palette's serializable name is stored. The setter resolves it through
            // SerializablePaletteHelper.
            get { return _palette.NameSerializable; }
            set { _palette = SerializablePaletteHelper.GetPredefinedPalette(value); }
        }

        /// <summary>
        /// Gets or sets the custom serializable palette.
        /// </summary>
        /// <value>The custom serializable palette.</value>
        [XmlElement("custompalette")]
        public SerializablePalette CustomSerializablePalette
        {
            // The custom palette goes to and from XML as a SerializablePalette built by
            // SerializablePaletteHelper.
            get { return SerializablePaletteHelper.GetSerializablePalette(_customPalette); }
            set { _customPalette = SerializablePaletteHelper.GetPalette(value); }
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// This flag guards Dispose(bool) so each owned font is disposed at most once through that
        /// path.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="Template"/> is reclaimed by garbage collection.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set first, so repeated Dispose calls, and the finalizer after an
            // explicit Dispose, do nothing.
            if (!_disposed)
            {
                _disposed = true;
                // Fonts are managed objects with their own finalizers, so they are disposed only
                // on an explicit Dispose and never from the finalizer path.
                if (disposing)
                {
                    // Fonts taken from other settings are skipped because their source still uses
                    // them.
                    if (_myAxisLabelFont) _axisLabelFont.Dispose();
                    if (_myFooterFont) _footerFont.Dispose();
                    if (_myAxisTitleFont) _axisTitleFont.Dispose();
                    if (_myTableFont) _tableFont.Dispose();
                    if (_myTitleFont) _titleFont.Dispose();
                    if (_myTableHeaderFont) _tableHeaderFont.Dispose();

                    if (_myTotalFont) _totalFont.Dispose();
                }
            }
        }
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="Template"/> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 	<see cref="M:System.Object.Finalize"/>
        /// </summary>
        ~Template()
        {
            // Passing false leaves every Font untouched during finalization.
            this.Dispose(false);
        }
        #endregion
    }
}
