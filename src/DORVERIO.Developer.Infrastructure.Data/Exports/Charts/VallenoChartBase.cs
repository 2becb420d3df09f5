/*
 * Abstract user control that builds one or more DevExpress charts from an export's template and
 * chart DataSet, then styles them. The constructor fixes the order of work: it records the known
 * value-column names, runs the designer layout, and calls the subclass's BuildCharts, which must
 * put at least one chart into Charts. InitializeControls then registers the template palettes,
 * aligns each legend and lets the subclass pick its series view. Because these virtual calls run
 * inside the base constructor, overrides execute before any derived constructor body. Protected
 * helpers create charts, pick a table's value column and add wrapped header and footer titles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;

using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using System.Collections;

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts 
{
    public abstract class VallenoChartBase : XtraUserControl 
    {
        #region Fields

        /// <summary>
        /// Defaults for the public ChartHeight and ChartWidth properties; this class only stores
        /// them.
        /// </summary>
        private int _chartHeight = 547;
        private int _chartWidth = 663;
        /// <summary>
        /// Set by subclasses through IsSingleSeries; the line subclass reads it to choose between
        /// styling Series[0] and styling the series template.
        /// </summary>
        private bool _isSingleSeries;
        /// <summary>
        /// Filled by subclasses through Charts during BuildCharts; InitializeControls walks it in
        /// order and reads palette names from its first entry.
        /// </summary>
        private List<ChartControl> _charts = new List<ChartControl>();

        /// <summary>
        /// Names accepted as value columns, filled once in the constructor; the default branch of
        /// GetValueColumn matches table columns against it.
        /// </summary>
        private readonly List<String> _valueColumns = new List<String>();
        private readonly IExportable _export;
        private readonly INavigationService _navigationService;
        #endregion

        #region Properties

        protected Boolean IsSingleSeries 
        {
            get { return _isSingleSeries; }
            set { _isSingleSeries = value; }
        }

        /// <summary>
        /// All charts inside the control
        /// </summary>
        public ICollection<ChartControl> Charts 
        { 
            // Returns the live list rather than a copy, so charts a subclass adds here are the
            // ones InitializeControls later styles.
            get { return _charts; } 
        }

        /// <summary>
        /// All possible value columns
        /// </summary>
        protected ICollection<string> ValueColumns 
        {
            get { return _valueColumns; }
        }

        /// <summary>
        /// Read from the export on every access rather than cached here; DataSet below works the
        /// same way.
        /// </summary>
        protected ITemplate Template 
        {
            get { return _export.Template; }
        }

        protected DataSet DataSet 
        {
            get { return _export.ChartDataSet; }
        }

        public int ChartHeight 
        {
            get { return _chartHeight; }
            set { _chartHeight = value; }
        }

        public int ChartWidth 
        {
            get { return _chartWidth; }
            set { _chartWidth = value; }
        }

        #endregion

        #region Constructors

        protected VallenoChartBase(INavigationService navigationService, IExportable export) 
        {
            _export = export;
            _navigationService = navigationService;
            // Only membership matters: GetValueColumn's default branch scans the table's own
            // column order and takes the first name found in this list.
            this._valueColumns.AddRange(new List<String>(new string[] {"abs", "freq", "av", "rm", "sd", "perc", "crc", "val"}));

            // required for Windows Form Designer support
            InitializeComponent();

            // industrial strength charting logic
            BuildCharts();

            // update view
            InitializeControls();

            // Both focus and Enter call the same handler, so the navigation service is refreshed
            // whenever the control is entered or focused.
            GotFocus += IGotFocus;
            Enter += IGotFocus;
        }

        private void IGotFocus(object sender, EventArgs e)
        {
            // A null navigation service is skipped rather than throwing.
            _navigationService?.Refresh();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// The default returns the given DataSet unchanged; an override may return a reshaped one.
        /// </summary>
        protected virtual DataSet TransformDataSet(DataSet dataSet) 
        {
            return dataSet;
        }

        protected virtual void InitializeControls() 
        {
            // Palette names come from the first chart only, so BuildCharts must have added at
            // least one chart or the index throws. The template palette is added to a chart only
            // when this snapshot lacks its name, while the custom palette is checked against each
            // chart's own repository.
            var existingPalettes = new List<string>(_charts[0].GetPaletteNames());

            foreach (ChartControl chart in _charts) 
            {
                if (!existingPalettes.Contains(Template.Palette.Name)) 
                {
                    chart.PaletteRepository.Add(Template.Palette.Name, Template.Palette);
                }
                if (!chart.PaletteRepository.ContainsKey(Template.CustomPalette.Name)) 
                {
                    chart.PaletteRepository.Add(Template.CustomPalette.Name, Template.CustomPalette);
                }

                // The palette chosen here has been registered in this chart's repository by the
                // steps above.
                chart.PaletteName = Template.UseCustomPalette ? Template.CustomPalette.Name : Template.Palette.Name;

                SetAlignment(chart);

                SetChartView(chart);
            }
        }

        protected abstract void BuildCharts();
        protected abstract void SetChartView(ChartControl chart);

        #endregion

        #region Construct Helpers

        /// <summary>
        /// Creates a chart with a visible legend capped at 50 percent of the chart width and a
        /// cloned copy of the template axis font, so the chart does not share the template's Font
        /// object. If any setting throws, the chart is disposed before the exception propagates.
        /// The chart is not added to Charts; the caller must do that.
        /// </summary>
        protected ChartControl CreateChart() 
        {
            ChartControl chart = new ChartControl();
            bool created = false;

            try 
            {
                chart.Legend.Visibility = DefaultBoolean.True;
                chart.Legend.MaxHorizontalPercentage = 50d;
                chart.Legend.Font = Template.AxisLabelFont.Clone() as Font;
                created = true;
            }
            finally 
            {
                if (!created) chart.Dispose();
            }

            return chart;
        }

        /// <summary>
        /// Maps the template legend location to a legend alignment. When values are shown as X
        /// value, Y value and series name, the legend moves outside the diagram on its edge: Left
        /// gives LeftOutside and Top, Centre gives Center and TopOutside; otherwise the inside
        /// alignment is used. A location with no case leaves the legend unchanged.
        /// </summary>
        protected void SetAlignment(ChartControl chart) 
        {
            switch (Template.ChartLegendLocation) 
            {
                case Positioning.Left:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.LeftOutside, LegendAlignmentVertical.Top, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Left, LegendAlignmentVertical.Top, chart);
                    }
                    break;
                case Positioning.Right:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.RightOutside, LegendAlignmentVertical.Top, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Right, LegendAlignmentVertical.Top, chart);
                    }
                    break;
                case Positioning.Centre:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.TopOutside, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.Top, chart);
                    }
                    break;
                case Positioning.MiddleLeft:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.LeftOutside, LegendAlignmentVertical.Center, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Left, LegendAlignmentVertical.Center, chart);
                    }
                    break;
                case Positioning.MiddleRight:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.RightOutside, LegendAlignmentVertical.Center, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Right, LegendAlignmentVertical.Center, chart);
                    }
                    break;
                case Positioning.BottomLeft:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.LeftOutside, LegendAlignmentVertical.Bottom, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Left, LegendAlignmentVertical.Bottom, chart);
                    }
                    break;
                case Positioning.BottomRight:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.RightOutside, LegendAlignmentVertical.Bottom, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Right, LegendAlignmentVertical.Bottom, chart);
                    }
                    break;
                case Positioning.BottomCentre:
                    if (Template.SeriesValuesDisplay == EChartSeriesValuesDisplay.XVAlue_YValue_SeriesName) 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.BottomOutside, chart);
                    }
                    else 
                    {
                        SetAlignment(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.Bottom, chart);
                    }
                    break;
            }
        }

        /// <summary>
        /// Forces the legend visible as well as aligning it, so every handled template location
        /// yields a shown legend.
        /// </summary>
        protected static void SetAlignment(LegendAlignmentHorizontal horizontal,
                                          LegendAlignmentVertical vertical, 
                                          ChartControl chart) 
        {
            if (chart == null) throw new ArgumentNullException("chart");

            chart.Legend.Visibility = DefaultBoolean.True;
            chart.Legend.AlignmentHorizontal = horizontal;
            chart.Legend.AlignmentVertical = vertical;
        }

        /// <summary>
        /// Returns the value column to plot as a one-element array, or an empty array when nothing
        /// matches. Absolute takes the first present of abs, freq, av, rm, val; Percent and
        /// standard deviation return perc and sd whether or not they exist; any other setting uses
        /// the default branch below.
        /// </summary>
        protected string[] GetValueColumn(DataTable table) 
        {
            if (table == null) throw new ArgumentNullException("table");

            string[] valueColumns = new string[] {};

            switch (Template.ChartValueType) 
            {
                case EChartValueDisplay.Absolute:
                    if (table.Columns.Contains("abs")) 
                    {
                        valueColumns = new[] {"abs"};
                    }
                    else if (table.Columns.Contains("freq")) 
                    {
                        valueColumns = new[] { "freq" };
                    }
                    else if (table.Columns.Contains("av")) 
                    {
                        valueColumns = new[] {"av"};
                    }
                    else if (table.Columns.Contains("rm")) 
                    {
                        valueColumns = new[] {"rm"};
                    }
                    else if (table.Columns.Contains("val")) 
                    {
                        valueColumns = new[] {"val"};
                    }
                    break;
                case EChartValueDisplay.Percent:
                    valueColumns = new[] { "perc" };
                    break;
                case EChartValueDisplay.StandardDeviationAbsolute:
                    valueColumns = new[] { "sd" };
                    break;

                // Takes the first table column, in table order, whose name is a known value name;
                // with none, the array stays empty and nothing is added below.
                default: // Default to the first value
                    foreach (DataColumn column in table.Columns) 
                    {
                        if (this._valueColumns.Contains(column.ColumnName)) 
                        {
                            valueColumns = new[] { column.ColumnName };
                            break;
                        }
                    }
                    break;
            }

            // ensure columns exist
            foreach (var column in valueColumns) 
            {
                // A chosen column the table lacks is added as an empty float column and logged, so
                // the table passed in is changed. For example, Percent on a table without perc
                // adds perc, logs the message and still returns perc.
                if (!table.Columns.Contains(column)) 
                {
                    table.Columns.Add(new DataColumn(column, typeof(float)));

                    var message = string.Format(System.Globalization.CultureInfo.InvariantCulture, "column {0} does not exist in table {1}", column, table.TableName);

                    var logger = ScreenLogger.Instance;
                    logger.Write(message);
                }
            }

            return valueColumns;
        }

        /// <summary>
        /// Adds up to three footer titles in the order footer3, footer2, footer, each placed by the
        /// template footer placement with a cloned footer font and colour and wrapped by
        /// BreakString. A null dictionary or missing key skips footer3 and footer2, but the main
        /// footer is always added, falling back to the default footer text in the export settings.
        /// </summary>
        protected void AddFooters(Dictionary<string, string> footers, ChartControl chart) 
        {
            if (chart == null) throw new ArgumentNullException("chart");

            ChartTitle footer3Title = null;
            if ((footers != null) && footers.ContainsKey("footer3")) 
            {
                footer3Title = new ChartTitle();
                try 
                {
                    SetTitlePosition(footer3Title,
                                     Template.FooterPlacement);

                    footer3Title.Font = Template.FooterFont.Clone() as Font;
                    footer3Title.TextColor = Template.FooterFontColor;
                    footer3Title.Text = BreakString(footers["footer3"], footer3Title.Font.Size);

                    chart.Titles.Add(footer3Title);
                    // Clearing the local after Add hands ownership to the chart, so the finally
                    // block only disposes a title that never got added; the other titles follow
                    // the same pattern.
                    footer3Title = null;
                }
                finally 
                {
                    if (footer3Title != null) footer3Title.Dispose();
                }
            }

            ChartTitle footer2Title = null;
            if ((footers != null) && footers.ContainsKey("footer2")) 
            {
                footer2Title = new ChartTitle();
                try 
                {
                    SetTitlePosition(footer2Title,
                                     Template.FooterPlacement);

                    footer2Title.Font = Template.FooterFont.Clone() as Font;
                    footer2Title.TextColor = Template.FooterFontColor;
                    footer2Title.Text = BreakString(footers["footer2"], footer2Title.Font.Size);

                    chart.Titles.Add(footer2Title);
                    footer2Title = null;
                }
                finally 
                {
                    if (footer2Title != null) footer2Title.Dispose();
                }
            }

            ChartTitle footerTitle = new ChartTitle();
            try 
            {
                SetTitlePosition(footerTitle,
                                 Template.FooterPlacement);

                footerTitle.Font = Template.FooterFont.Clone() as Font;
                footerTitle.TextColor = Template.FooterFontColor;

                if ((footers != null) && footers.ContainsKey("footer")) 
                {
                    footerTitle.Text = BreakString(footers["footer"], footerTitle.Font.Size);
                }
                else 
                {
                    // ExportService.Instance is read only when no main footer text is supplied.
                    footerTitle.Text = BreakString(ExportService.Instance.CurrentSettings.DefaultChartFooterText, footerTitle.Font.Size);
                }

                chart.Titles.Add(footerTitle);
                footerTitle = null;
            }
            finally 
            {
                if (footerTitle != null) footerTitle.Dispose();
            }
        }

        /// <summary>
        /// Adds a left header and a centre header for the chart at index idx; the centre key is
        /// built per chart, so idx 2 reads centreHeader2. The left header is always docked top-left
        /// whatever the template says, while the centre header follows TitlePlacement. A null
        /// dictionary adds nothing.
        /// </summary>
        protected void AddHeaders(Dictionary<string, string> headers, ChartControl chart, int idx) 
        {
            if (chart == null) throw new ArgumentNullException("chart");

            ChartTitle headerTitle = null;

            if ((headers != null) && headers.ContainsKey("leftHeader")) 
            {
                headerTitle = new ChartTitle();
                try 
                {
                    SetTitlePosition(headerTitle,
                                     Positioning.Left);

                    headerTitle.Font = Template.TitleFont.Clone() as Font;
                    headerTitle.TextColor = Template.TitleFontColor;
                    headerTitle.Text = BreakString(headers["leftHeader"], headerTitle.Font.Size);

                    chart.Titles.Add(headerTitle);
                    headerTitle = null;
                }
                finally 
                {
                    if (headerTitle != null) headerTitle.Dispose();
                }
            }

            if ((headers != null) && headers.ContainsKey("centreHeader" + idx)) 
            {
                headerTitle = new ChartTitle();
                try 
                {
                    SetTitlePosition(headerTitle,
                                     Template.TitlePlacement);

                    headerTitle.Font = Template.TitleFont.Clone() as Font;
                    headerTitle.TextColor = Template.TitleFontColor;
                    headerTitle.Text = BreakString(headers["centreHeader" + idx], headerTitle.Font.Size);

                    chart.Titles.Add(headerTitle);
                    headerTitle = null;
                }
                finally 
                {
                    if (headerTitle != null) headerTitle.Dispose();
                }
            }
        }

        /// <summary>
        /// Wraps to at most three lines.
        /// </summary>
        protected static string BreakString(string text, float fontSize) 
        {
            return BreakString(text, fontSize, 3);
        }

        /// <summary>
        /// Splits text into lines of (int)(720 / fontSize) characters and keeps at most the given
        /// number of lines. At 12pt the size is 60: the loop inserts newlines at index 60 and then
        /// 121, stopping after lines minus one breaks, and the result is cut to (60 + 1) * 3 = 183
        /// characters. Text must not be null, since its Length is read.
        /// </summary>
        protected static string BreakString(string text, float fontSize, int lines) 
        {
            int size = (int) (720f/fontSize);
            int l = 0;
            int pos = size;
            while ((pos < text.Length) && (++l < lines)) 
            {
                text = text.Insert(pos, "\n");
                pos += size + 1; // fwd with new line
            }
            if (text.Length > (size + 1)*lines) 
            {
                text = text.Substring(0, (size + 1)*lines);
            }

            return text;
        }

        /// <summary>
        /// Maps a Positioning to dock and alignment: Left, Right and Centre dock at the top,
        /// MiddleLeft and MiddleRight at the sides, and the Bottom values at the bottom, each
        /// aligned near, far or centre. An unlisted value leaves the title's dock and alignment as
        /// they were.
        /// </summary>
        protected static void SetTitlePosition(DockableTitle chartTitle, Positioning location) 
        {
            if (chartTitle == null) throw new ArgumentNullException("chartTitle");

            switch (location) 
            {
                case Positioning.Left:
                    chartTitle.Dock = ChartTitleDockStyle.Top;
                    chartTitle.Alignment = StringAlignment.Near;
                    break;
                case Positioning.Right:
                    chartTitle.Dock = ChartTitleDockStyle.Top;
                    chartTitle.Alignment = StringAlignment.Far;
                    break;
                case Positioning.Centre:
                    chartTitle.Dock = ChartTitleDockStyle.Top;
                    chartTitle.Alignment = StringAlignment.Center;
                    break;
                case Positioning.MiddleLeft:
                    chartTitle.Dock = ChartTitleDockStyle.Left;
                    chartTitle.Alignment = StringAlignment.Near;
                    break;
                case Positioning.MiddleRight:
                    chartTitle.Dock = ChartTitleDockStyle.Right;
                    chartTitle.Alignment = StringAlignment.Far;
                    break;
                case Positioning.BottomLeft:
                    chartTitle.Dock = ChartTitleDockStyle.Bottom;
                    chartTitle.Alignment = StringAlignment.Near;
                    break;
                case Positioning.BottomRight:
                    chartTitle.Dock = ChartTitleDockStyle.Bottom;
                    chartTitle.Alignment = StringAlignment.Far;
                    break;
                case Positioning.BottomCentre:
                    chartTitle.Dock = ChartTitleDockStyle.Bottom;
                    chartTitle.Alignment = StringAlignment.Center;
                    break;
            }
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base release the control
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VallenoChartBase));
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.TabStop = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "VallenoChartBase";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer-created panel laid out from resources in InitializeComponent and exposed to
        /// subclasses.
        /// </summary>
        protected Panel panel2;

        #region Components

        private IContainer components = null;
        #endregion
    }
}
