/*
 * Edits one template's general, table and chart settings in a three-tab dialog and previews the
 * result live. The constructor copies every value from the incoming ITemplate into the editors,
 * filling each combo with StringTagItem lists whose Tag holds the enum value. The public getters
 * read the editors back, so the dialog itself is the settings object passed to the
 * IEditTemplateHandler. The handler builds the preview chart or table, and ShowDemoControl swaps
 * it into demoPanel whenever the tab, the default display type or the Update Display button
 * changes it. Custom palette state lives in _customPalette and _useCustomPalette, and IsValid
 * gates saving and previewing on it.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.Developer.Processor.UI.Interfaces.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DORVERIO.Developer.Processor.UI.Forms
{
    public partial class EditTemplateDialog : XtraForm, IGeneralTemplateSettings, ITableTemplateSettings, IChartTemplateSettings
    {
        /// <summary>
        /// One entry per colour editor on the form, holding that editor's CustomColors array. The
        /// constructor fills it with 11 arrays (7 font editors and 4 colour editors) and hands it
        /// to the handler; the palette dialog hands it over again after closing.
        /// </summary>
        private readonly List<Color[]> _colors = new List<Color[]>();
        /// <summary>
        /// Set only by Save As, so a caller reading SaveAsNew after an OK result can tell Save from
        /// Save As.
        /// </summary>
        private bool _saveAsNew;
        /// <summary>
        /// Never null after construction: it is either the template's own custom palette or a new
        /// empty palette named "&lt;Custom Palette&gt;". It is also the first entry of the palette
        /// combo.
        /// </summary>
        private Palette _customPalette;
        /// <summary>
        /// True while the palette combo's selection is the _customPalette instance or the palette
        /// dialog was accepted; IsValid then requires that palette to hold at least one colour.
        /// </summary>
        private bool _useCustomPalette;
        private readonly IEditTemplateHandler _handler;
        /// <summary>
        /// Starts as the enum default, Chart (0), and changes only when a page or
        /// default-display-type change runs SetDemoDisplayAccordingToSelectedPage. The preview
        /// built in the constructor is therefore the chart.
        /// </summary>
        private DemoDisplay _demoDisplay;
        /// <summary>
        /// Builds a new list with localized captions on each access, so every combo gets its own
        /// item instances. Saved values are matched against these items through
        /// StringTagHelper.GetStringTagMatch rather than by reference.
        /// </summary>
        private static List<StringTagItem<ExportDisplayType>> DefaultDisplayTypeOptions
        {
            get
            {
                var results = new List<StringTagItem<ExportDisplayType>>();
                results.Add(new StringTagItem<ExportDisplayType>(ResourceService.GetLabelText(ETextResource.Table), ExportDisplayType.Table));
                results.Add(new StringTagItem<ExportDisplayType>(ResourceService.GetLabelText(ETextResource.Chart), ExportDisplayType.Chart));
                return results;
            }
            
        }
        /// <summary>
        /// Six placements for title and footer, without Right and TopLeft. The constructor reads
        /// this property twice, giving the title and footer combos separate lists.
        /// </summary>
        private static List<StringTagItem<Positioning>> PositioningOptions
        {
            get
            {
                var results = new List<StringTagItem<Positioning>>();
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Top), Positioning.Top));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Bottom), Positioning.Bottom));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Left), Positioning.Left));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopRight), Positioning.TopRight));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomLeft), Positioning.BottomLeft));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomRight), Positioning.BottomRight));
                return results;
            }

        }
        /// <summary>
        /// Chart type choices. The order here is the order shown in the chart type combo.
        /// </summary>
        private static List<StringTagItem<EChartType>> DisplayTypeList
        {
            get
            {
                var results = new List<StringTagItem<EChartType>>();
                results.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.VerticalBar), EChartType.VerticalBar));
                results.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.HorizontalBar), EChartType.HorizontalBar));
                results.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.VerticalCylinder), EChartType.VerticalCylinder));
                results.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.HorizontalCylinder), EChartType.HorizontalCylinder));
                results.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.Pie),EChartType.Pie));
                return results;
            }
        }
        /// <summary>
        /// Eight legend placements: the six title/footer placements plus Right and TopLeft.
        /// </summary>
        private static List<StringTagItem<Positioning>> LegendPlacementOptions
        {
            get
            {
                var results = new List<StringTagItem<Positioning>>();
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Top), Positioning.Top));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Bottom), Positioning.Bottom));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Left), Positioning.Left));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Right), Positioning.Right));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopLeft), Positioning.TopLeft));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopRight), Positioning.TopRight));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomLeft), Positioning.BottomLeft));
                results.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomRight), Positioning.BottomRight));
                return results;
            }
            
        }
        private static List<StringTagItem<EChartSeriesValuesDisplay>> SeriesValuesDisplayOptions
        {
            get
            {
                var results = new List<StringTagItem<EChartSeriesValuesDisplay>>();
                results.Add(new StringTagItem<EChartSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Label), EChartSeriesValuesDisplay.Label));
                results.Add(new StringTagItem<EChartSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.LabelAndValue), EChartSeriesValuesDisplay.LabelAndValue));
                return results;
            }
        }
        private static List<StringTagItem<EChartValueDisplay>> ChartValueDisplayOptions
        {
            get
            {
                var results = new List<StringTagItem<EChartValueDisplay>>();
                results.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.Absolute), EChartValueDisplay.Absolute));
                results.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.Percent), EChartValueDisplay.Percent));
                results.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.AxisPercent), EChartValueDisplay.AxisPercent));
                return results;
            }

        }
        private static List<StringTagItem<EChartPieSeriesValuesDisplay>> PieSeriesValuesDisplayOptions
        {
            get
            {
                var results = new List<StringTagItem<EChartPieSeriesValuesDisplay>>();
                results.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Label), EChartPieSeriesValuesDisplay.Label));
                results.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.LabelAndValue), EChartPieSeriesValuesDisplay.LabelAndValue));
                results.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Value),EChartPieSeriesValuesDisplay.Value));
                return results;
            }
        }
        /// <summary>
        /// Unlike the other option lists, these captions are literal English strings and do not go
        /// through ResourceService.
        /// </summary>
        private static List<StringTagItem<EChartPieSeriesValuesShow>> PieShowSeriesValuesOptions
        {
            get
            {
                var results = new List<StringTagItem<EChartPieSeriesValuesShow>>();
                results.Add(new StringTagItem<EChartPieSeriesValuesShow>("Labels and Values", EChartPieSeriesValuesShow.LabelAndValue));
                results.Add(new StringTagItem<EChartPieSeriesValuesShow>("Labels Only", EChartPieSeriesValuesShow.Label));
                results.Add(new StringTagItem<EChartPieSeriesValuesShow>("Values Only", EChartPieSeriesValuesShow.Value));
                return results;
            }
        }
        private static List<StringTagItem<EChartGridLine>> GridlineOptions
        {
            get
            {
                var results = new List<StringTagItem<EChartGridLine>>();
                results.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Major), EChartGridLine.Major));
                results.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Both), EChartGridLine.Both));
                results.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Minor), EChartGridLine.Minor));
                results.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.None), EChartGridLine.None));
                return results;
            }
            
        }
        /// <summary>
        /// Creates a temporary ChartControl only to read its PaletteRepository; the using block
        /// disposes it after the palettes are copied out. The custom palette goes first when
        /// present. The constructor assigns _customPalette before reading this property, so the
        /// custom entry is always included.
        /// </summary>
        private List<Palette> PaletteOptions
        {
            get
            {
                var results = new List<Palette>();
                using (var chart = new ChartControl())
                {
                    if (_customPalette != null)
                    {
                        results.Add(_customPalette);
                    }
                    foreach (string name in chart.PaletteRepository.PaletteNames)
                    {
                        results.Add(chart.PaletteRepository[name]);
                    }
                }
                return results;
               
            }
        }
        public ExportDisplayType DefaultDisplayType
        {
            // Each enum getter below follows the same pattern: cast the combo's SelectedItem to
            // its StringTagItem and return the Tag. When nothing of that type is selected, a fixed
            // fallback is returned instead, here Table.
            get
            {
                ExportDisplayType result = ExportDisplayType.Table;
                var item = comboBoxEditDefaultDisplayType.SelectedItem as StringTagItem<ExportDisplayType>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public Font TitleFont
        {
            get { return fontEditControlTitle.CurrentFont; }
            
        }
        public Color TitleFontColor
        {
            get { return fontEditControlTitle.FontColor; }

        }
        public Positioning TitlePlacement
        {
            get
            {
                var result = Positioning.Top;
                var item = comboBoxEditTitlePlacement.SelectedItem as StringTagItem<Positioning>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }

        }
        public Font FooterFont
        {
            get { return fontEditControlFooter.CurrentFont; }
        }
        public Color FooterFontColor
        {
            get { return fontEditControlFooter.FontColor; }

        }
        public Positioning FooterPlacement
        {
            get
            {
                // With no footer selection the fallback is TopRight, not the Top used by
                // TitlePlacement.
                var result = Positioning.TopRight;
                var item = comboBoxEditFooterPlacement.SelectedItem as StringTagItem<Positioning>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public bool IsInline
        {
            get { return checkEditValuesinline.Checked; }
        }
        public Color BorderColor
        {
            get { return colorEditLineColor.Color; }

        }
        public Color BackgroundColor
        {
            get { return colorEditBackgroundColor.Color; }

        }
        public Color AlternateBackgroundColor
        {
            get { return colorEditAltBackgroundColor.Color; }

        }
        public bool IsAlternating
        {
            get { return checkEditAlternatingColors.Checked; }
        }
        public Font TableHeaderFont
        {
            get { return fontEditControlHeader.CurrentFont; }

        }
        public Color TableHeaderFontColor
        {
            get { return fontEditControlHeader.FontColor; }

        }
        public Font TableCellFont
        {
            get { return fontEditControlCell.CurrentFont; }
        }
        public Color TableCellFontColor
        {
            get { return fontEditControlCell.FontColor; }

        }
        public Font TableTotalsCellFont
        {
            get { return fontEditControlTotalsCell.CurrentFont; }
        }
        public Color TableTotalsCellFontColor
        {
            get { return fontEditControlTotalsCell.FontColor; }
        }
        public EChartType DefaultChartType
        {
            get
            {
                // With no selection this returns the enum's zero value rather than a named member.
                EChartType result = default(EChartType);
                var item = comboBoxEditChartType.SelectedItem as StringTagItem<EChartType>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }

        }
        public bool IsStacked
        {
            get { return checkEditStacked.Checked; }
        }
        public bool ShowSeriesValues
        {
            get { return checkEditShowSeriesValues.Checked; }

        }
        public EChartSeriesValuesDisplay SeriesValuesDisplay
        {
            get
            {
                var result = EChartSeriesValuesDisplay.Label;
                var item = comboBoxEditSeriesValuesDisplay.SelectedItem as StringTagItem<EChartSeriesValuesDisplay>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public bool ShowAxisTicks
        {
            get { return checkEditShowAxisTicks.Checked; }
        }
        public EChartGridLine ChartGridLines
        {
            get
            {
                // Falls back to Minor gridlines when the combo has no StringTagItem selected.
                var result = EChartGridLine.Minor;
                var item = comboBoxEditGridlines.SelectedItem as StringTagItem<EChartGridLine>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public Positioning ChartLegendLocation
        {
            get
            {
                // Falls back to Left when no legend placement is selected.
                var result = Positioning.Left;
                var item = comboBoxEditLegendPlacement.SelectedItem as StringTagItem<Positioning>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public EChartValueDisplay ChartValueType
        {
            get
            {
                var result = default(EChartValueDisplay);
                var item = comboBoxEditValueType.SelectedItem as StringTagItem<EChartValueDisplay>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public Font AxisLabelFont
        {
            get { return fontEditControlAxisLabel.CurrentFont; }

        }
        public Color AxisLabelFontColor
        {
            get { return fontEditControlAxisLabel.FontColor; }

        }
        public Font AxisTitleFont
        {
            get { return fontEditControlAxisTitle.CurrentFont; }

        }
        public Color AxisTitleFontColor
        {
            get { return fontEditControlAxisTitle.FontColor; }

        }
        public int XAxisTilt
        {
            // The tilt combos hold boxed ints (0, 30, 45 or 90) added in the constructor. The
            // unboxing cast therefore needs a selected int; a null or non-int selection throws
            // instead of falling back.
            get { return (int) comboBoxEditXAxisTilt.SelectedItem; }
        }
        public int YAxisTilt
        {
            get { return (int) comboBoxEditYAxisTilt.SelectedItem; }
        }
        public Color ChartColor { get { return colorEditChartAreaColor.Color; } }
        /// <summary>
        /// Returns null for an empty palette as well as for a missing one. For example, selecting
        /// the fresh "&lt;Custom Palette&gt;" with no colours yet yields null, not an empty
        /// Palette.
        /// </summary>
        public Palette Palette
        {
            get
            {
                Palette result = null;
                var palette = comboBoxEditPalette.SelectedItem as Palette;
                if (palette != null && palette.Count > 0)
                {
                    result = palette;
                }
                return result;
            }
        }
        public Palette CustomPalette { get { return _customPalette; } }
        public bool UseCustomPalette { get { return _useCustomPalette; } }
        public EChartPieSeriesValuesShow ShowPieSeriesValues
        {
            get
            {
                // Falls back to showing values only when no pie display choice is selected.
                var result = EChartPieSeriesValuesShow.Value;
                var item = comboBoxEditPieShowSeriesValues.SelectedItem as StringTagItem<EChartPieSeriesValuesShow>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public EChartPieSeriesValuesDisplay PieSeriesValuesDisplay
        {
            get
            {
                var result = EChartPieSeriesValuesDisplay.Label;
                var item = comboBoxEditPieSeriesValuesDisplay.SelectedItem as StringTagItem<EChartPieSeriesValuesDisplay>;
                if (item != null)
                {
                    result = item.Tag;
                }
                return result;
            }
        }
        public bool SaveAsNew
        {
            get
            {
                return _saveAsNew;
            }
        }
        /// <summary>
        /// Closes with OK only after validation passes. Cancel needs no handler, because the
        /// designer gives that button DialogResult.Cancel and makes it the form's CancelButton.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Same as Save, but raises the _saveAsNew flag first so the caller can store a new
        /// template instead of overwriting.
        /// </summary>
        private void simpleButtonSaveAs_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                _saveAsNew = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void simpleButtonPalette_Click(object sender, EventArgs e)
        {
            // Opens the palette editor seeded with the current custom palette; disposal of the
            // editor follows the using block.
            using (var customizePalette = new CustomizePalette(_customPalette))
            {
                // While the palette editor is open, the handler is pointed at that editor's
                // CustomColors and its close event, instead of at this form's editors.
                _handler.Initialize(customizePalette.CustomColors);
                customizePalette.SetClosedEventHandler(_handler.ColorEditClosed);
                if (customizePalette.ShowDialog() == DialogResult.OK)
                {
                    _useCustomPalette = true;
                    // After an accepted edit, the handler is switched back to this form's own
                    // colour arrays in _colors.
                    _handler.Initialize(_colors);
                    if (IsValid())
                    {
                        comboBoxEditPalette.SelectedItem = _customPalette;
                        _customPalette = customizePalette.CustomPalette;
                    }
                    else
                    {
                        // Validation failed, so the custom palette is not marked as in use.
                        _useCustomPalette = false;
                    }
                }
            }
        }
        /// <summary>
        /// Both arguments are required and an ArgumentNullException names the missing one. The
        /// order below matters: InitializeComponent must run first so the controls exist, options
        /// must be in each combo before a saved value is matched, and events are wired last so the
        /// initial loading does not fire them.
        /// </summary>
        public EditTemplateDialog(ITemplate settings, IEditTemplateHandler handler)
        {
            if (settings == null)
                throw new ArgumentNullException("settings");
            if (handler == null)
                throw new ArgumentNullException("handler");
            InitializeComponent();
            // Keep a reference so in case the cancel button is pressed we do not have to make a backup of the original colors.
            _handler = handler;
            // Gives the handler a back-reference to this dialog.
            _handler.View = this;
            // Each tab's Tag tells SetDemoDisplayAccordingToSelectedPage which preview to show:
            // the Table and Chart tabs are fixed. The General tab follows the template's default
            // display type, and its Tag is updated again whenever that combo changes.
            xtraTabPageTable.Tag = DemoDisplay.Table;
            xtraTabPageChart.Tag = DemoDisplay.Chart;
            
            if (settings.DefaultDisplayType == ExportDisplayType.Chart)
            {
              xtraTabPageGeneral.Tag = DemoDisplay.Chart; 
            }
            else
            {
              xtraTabPageGeneral.Tag = DemoDisplay.Table;
            }
            // Replaces captions of controls carrying an ETextResource Tag with localized text, one
            // container level at a time, which is why each group box is passed separately.
            ResourceService.ResourceHelper.SetLabels(this.Controls);
            // Initialize all neccesities for the GENERAL tab
            ResourceService.ResourceHelper.SetLabels(groupBoxTitle.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxFooter.Controls);
            comboBoxEditDefaultDisplayType.Properties.Items.AddRange(DefaultDisplayTypeOptions);
            comboBoxEditFooterPlacement.Properties.Items.AddRange(PositioningOptions);
            comboBoxEditTitlePlacement.Properties.Items.AddRange(PositioningOptions);
            // GetStringTagMatch finds the combo item whose Tag equals the saved enum value,
            // because the option lists create new item objects on each access.
            comboBoxEditDefaultDisplayType.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditDefaultDisplayType.Properties.Items, settings.DefaultDisplayType);
            comboBoxEditFooterPlacement.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditFooterPlacement.Properties.Items, settings.FooterPlacement);
            comboBoxEditTitlePlacement.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditTitlePlacement.Properties.Items, settings.TitlePlacement);
            fontEditControlTitle.Initialize(ResourceService.GetLabelText(ETextResource.TitleFont_colon), settings.TitleFont, settings.TitleFontColor);
            fontEditControlFooter.Initialize(ResourceService.GetLabelText(ETextResource.FooterFont_colon), settings.FooterFont, settings.FooterFontColor);
            // Initialize all neccesities for the CHART tab
            ResourceService.ResourceHelper.SetLabels(this.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxPieChartSettings.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxRangeColors.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxAxis.Controls);
            // Guarantees _customPalette is non-null before PaletteOptions and IsValid read it; a
            // template without one gets an empty placeholder palette.
            if (settings.CustomPalette != null)
            {
                _customPalette = settings.CustomPalette;
            }
            else
            {
                _customPalette = new Palette("<Custom Palette>");
            }
            comboBoxEditChartType.Properties.Items.AddRange(DisplayTypeList);
            comboBoxEditLegendPlacement.Properties.Items.AddRange(LegendPlacementOptions);
            comboBoxEditValueType.Properties.Items.AddRange(ChartValueDisplayOptions);
            comboBoxEditSeriesValuesDisplay.Properties.Items.AddRange(SeriesValuesDisplayOptions);
            comboBoxEditGridlines.Properties.Items.AddRange(GridlineOptions);
            comboBoxEditPieSeriesValuesDisplay.Properties.Items.AddRange(PieSeriesValuesDisplayOptions);
            // Must come after _customPalette is set above, so that the custom palette appears as
            // the first palette entry.
            comboBoxEditPalette.Properties.Items.AddRange(PaletteOptions);
            comboBoxEditPieShowSeriesValues.Properties.Items.AddRange(PieShowSeriesValuesOptions);
            // Tilt choices are plain boxed ints, which is what XAxisTilt and YAxisTilt unbox.
            comboBoxEditXAxisTilt.Properties.Items.AddRange(new[] {0, 30, 45, 90});
            comboBoxEditYAxisTilt.Properties.Items.AddRange(new[] {0, 30, 45, 90});
            colorEditChartAreaColor.Color = settings.ChartColor;
            checkEditStacked.Checked = settings.IsStacked;
            checkEditShowAxisTicks.Checked = settings.ShowAxisTicks;
            checkEditShowSeriesValues.Checked = settings.ShowSeriesValues;
            comboBoxEditGridlines.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditGridlines.Properties.Items, settings.ChartGridLines);
            comboBoxEditLegendPlacement.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditLegendPlacement.Properties.Items, settings.ChartLegendLocation);
            comboBoxEditValueType.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditValueType.Properties.Items, settings.ChartValueType);
            comboBoxEditChartType.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditChartType.Properties.Items, settings.DefaultChartType);
            // The saved custom palette is selected by instance. Otherwise the template's named
            // palette is assigned as the selection directly and is not looked up among the items.
            if (settings.UseCustomPalette)
            {
                comboBoxEditPalette.SelectedItem = _customPalette;
            }
            else
            {
                comboBoxEditPalette.SelectedItem = settings.Palette;    
            }
            comboBoxEditPieSeriesValuesDisplay.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditPieSeriesValuesDisplay.Properties.Items, settings.PieSeriesValuesDisplay);
            comboBoxEditPieShowSeriesValues.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditPieShowSeriesValues.Properties.Items, settings.ShowPieSeriesValues);
            comboBoxEditSeriesValuesDisplay.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditSeriesValuesDisplay.Properties.Items, settings.SeriesValuesDisplay);
            // Selected as plain ints, so the saved tilt should be one of 0, 30, 45 or 90 to match
            // an item.
            comboBoxEditXAxisTilt.SelectedItem = settings.XAxisTilt;
            comboBoxEditYAxisTilt.SelectedItem = settings.YAxisTilt;
            fontEditControlAxisLabel.Initialize("Axis Label:", settings.AxisLabelFont, settings.AxisLabelFontColor);
            fontEditControlAxisTitle.Initialize("Axis Title:", settings.AxisTitleFont, settings.AxisTitleFontColor);
            // Initialize all neccesities for the TABLE tab
            ResourceService.ResourceHelper.SetLabels(this.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxColors.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxFonts.Controls);
            checkEditValuesinline.Checked = settings.IsInline;
            colorEditLineColor.Color = settings.BorderColor;
            colorEditBackgroundColor.Color = settings.BackgroundColor;
            colorEditAltBackgroundColor.Color = settings.AlternateBackgroundColor;
            checkEditAlternatingColors.Checked = settings.IsAlternating;
            fontEditControlCell.Initialize(ResourceService.GetLabelText(ETextResource.CellFont_colon), settings.TableCellFont, settings.TableCellFontColor);
            fontEditControlHeader.Initialize(ResourceService.GetLabelText(ETextResource.HeaderFont_colon), settings.TableHeaderFont, settings.TableHeaderFontColor);
            fontEditControlTotalsCell.Initialize(ResourceService.GetLabelText(ETextResource.TotalsCellFont_colon), settings.TableTotalsCellFont, settings.TableTotalsCellFontColor);

            // Builds the first preview while _demoDisplay still holds its default, Chart.
            UpdateDemoDisplay();

            // Subscribed only after all editors are filled, so the initial selections above
            // trigger no preview rebuilds and do not change _useCustomPalette.
            comboBoxEditDefaultDisplayType.SelectedIndexChanged += comboBoxEditDefaultDisplayType_SelectedIndexChanged;
            xtraTabControl.SelectedPageChanged += xtraTabControl_SelectedPageChanged;
            comboBoxEditPalette.SelectedIndexChanged += comboBoxEditPalette_SelectedIndexChanged;
            // Add all color editors so it is easier to reset the colors when another custom palette is used.
            _colors.Add(fontEditControlTitle.CustomColors);
            _colors.Add(fontEditControlFooter.CustomColors);
            _colors.Add(fontEditControlHeader.CustomColors);
            _colors.Add(fontEditControlCell.CustomColors);
            _colors.Add(colorEditLineColor.Properties.CustomColors);
            _colors.Add(colorEditBackgroundColor.Properties.CustomColors);
            _colors.Add(colorEditAltBackgroundColor.Properties.CustomColors);

            _colors.Add(fontEditControlTotalsCell.CustomColors);
            _colors.Add(colorEditChartAreaColor.Properties.CustomColors);

            _colors.Add(fontEditControlAxisLabel.CustomColors);
            _colors.Add(fontEditControlAxisTitle.CustomColors);
            // Passes every colour array to the handler. The closed handlers wired below let it
            // react to each colour or font editor closing.
            handler.Initialize(_colors);
            fontEditControlTitle.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlFooter.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlHeader.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlCell.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlTotalsCell.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlAxisLabel.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlAxisTitle.SetClosedEventHandler(_handler.ColorEditClosed);
            // The plain colour editors expose Closed directly, while the font editors take the
            // handler through SetClosedEventHandler.
            colorEditAltBackgroundColor.Closed += _handler.ColorEditClosed;
            colorEditBackgroundColor.Closed += _handler.ColorEditClosed;
            colorEditLineColor.Closed += _handler.ColorEditClosed;
            colorEditChartAreaColor.Closed += _handler.ColorEditClosed;
        }
        /// <summary>
        /// Positions the demo control response to the size of the dialog.
        /// </summary>
        private void ShowDemoControl(Control control)
        {
            // Disposes and removes the previous preview before adding the new one, so only one
            // demo control exists at a time. Layout is suspended so the size changes below are
            // applied in a single pass.
            demoPanel.SuspendLayout();
            foreach (Control c in demoPanel.Controls)
            {
                c.Dispose();
            }
            demoPanel.Controls.Clear();
            // The size is set explicitly before docking so SetSizes can size the inner controls
            // from it right away.
            control.Width = demoPanel.ClientSize.Width;
            control.Height = demoPanel.ClientSize.Height;
            control.Dock = DockStyle.Fill;
            demoPanel.Controls.Add(control);
            SetSizes(control);
            demoPanel.ResumeLayout();
        }
        /// <summary>
        /// For the chart to display correctly the two sub controls needs to have the correct sizes.
        /// </summary>
        private static void SetSizes(Control uc)
        {
            // Works on the first child and the first grandchild only. The child is stretched to
            // the preview's client area; the grandchild is grown to at least the child's size and
            // then given the child's client size.
            if (uc != null)
            {
                Control child = uc.Controls[0];
                if (child != null)
                {
                    child.Width = uc.ClientSize.Width;
                    child.Height = uc.ClientSize.Height;
                    var subChild = child.Controls[0];
                    if (subChild != null)
                    {
                        if (subChild.Width < child.Width) subChild.Width = child.Width;
                        if (subChild.Height < child.Height) subChild.Height = child.Height;
                        subChild.ClientSize = child.ClientSize;
                    }
                }
            }
        }
        private void UpdateDemoDisplay()
        {
            // Asks the handler for a new chart or table each time. This dialog is passed in both
            // settings roles, so the preview reflects the editors' current values.
            if (_demoDisplay == DemoDisplay.Chart)
            {
                ShowDemoControl(_handler.GetDemoChart(this, this));
            }
            else
            {
                ShowDemoControl(_handler.GetDemoTable(this, this));
            }
           

        }
        private void SetDemoDisplayAccordingToSelectedPage()
        {
            // Tab pages without a DemoDisplay Tag leave the current preview mode unchanged.
            if (xtraTabControl.SelectedTabPage.Tag is DemoDisplay)
            {
                _demoDisplay = (DemoDisplay)xtraTabControl.SelectedTabPage.Tag;
            }
        }
        private bool IsValid()
        {
            // Valid unless the custom palette is in use and holds no colours. Only then is the
            // warning popup shown and false returned, which blocks Save, Save As, the preview
            // refresh and acceptance of a palette edit.
            bool result = true;
            if (_useCustomPalette)
            {
                result = _customPalette.Count > 0;
            }
            if (!result)
            {
                string title = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetMessageText(ETextResource.WarningMessageTitle);
                DORVERIO.Developer.Common.UI.Services.PopupService.Instance.PopupWarningOk("Please select at least one custom color if you want to use a custom palette.", title);
            }
            return result;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Besides the designer components, every top-level child control is disposed
            // explicitly here, including the tab control and demoPanel.
            foreach (Control c in Controls)
            {
                c.Dispose();
            }
            base.Dispose(disposing);
        }

        private void comboBoxEditDefaultDisplayType_SelectedIndexChanged(object sender, EventArgs e)
        {
         
            // Keeps the General tab's Tag in line with the chosen default display type. Re-reading
            // the selected page then switches the preview only when the General tab is the one
            // showing; on the other tabs their fixed Tag applies and the same preview type is
            // simply rebuilt.
            if (DefaultDisplayType == ExportDisplayType.Chart )
            {
              xtraTabPageGeneral.Tag = DemoDisplay.Chart;
            }
            else
            {
              xtraTabPageGeneral.Tag = DemoDisplay.Table;
            }
            SetDemoDisplayAccordingToSelectedPage();
            UpdateDemoDisplay();
        }

        private void xtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Changing tabs switches the preview between chart and table according to the new
            // page's Tag, then rebuilds it.
            SetDemoDisplayAccordingToSelectedPage();
            UpdateDemoDisplay();
        }

        private void simpleButtonUpdateDisplay_Click(object sender, EventArgs e)
        {
            // Rebuilds the preview from the current editor values on demand, but only when the
            // palette state is valid.
            if (IsValid())
            {
                UpdateDemoDisplay();
            }
        }
        private void comboBoxEditPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The custom palette counts as in use exactly when the selected combo item is the
            // _customPalette object, compared with ==. Choosing any built-in palette turns it off.
            this._useCustomPalette = this.comboBoxEditPalette.SelectedItem == this._customPalette;
        }

        /// <summary>
        /// Preview mode stored in the tab pages' Tag. Chart is 0, which makes it the default value
        /// of _demoDisplay.
        /// </summary>
        private enum DemoDisplay
        {
            Chart = 0,
            Table = 1
        }
    }
}
