/*
 * Shows a modal dialog that edits chart template settings and then exposes the user's choices
 * through the IChartTemplateSettings properties. The constructor fills each combo with tagged
 * items, copies the incoming settings into the editors, and connects one shared color handler to
 * the dialog's color pickers. The property getters read straight from the controls and fall back
 * to fixed defaults when a combo holds no tagged item. The palette combo, the palette button and
 * the OK handler all share _customPalette and _useCustomPalette. OK closes the dialog only after a
 * second popup has supplied an apply style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Processor.UI.Forms
{
    /// <summary>
    /// Displays custom chart template settings.
    /// </summary>
    public class CustomizeChartDialog : XtraForm, IChartTemplateSettings
    {
        #region class-level declarations

        /// <summary>
        /// The palette listed first in the palette combo. It comes from the incoming settings or is
        /// created empty, and it is replaced when the palette popup returns OK.
        /// </summary>
        private Palette _customPalette;
        /// <summary>
        /// True while the custom palette is the selected entry. The combo's SelectedIndexChanged
        /// handler keeps it in sync, and the OK handler reads it to decide whether the non-empty
        /// palette rule applies.
        /// </summary>
        private bool _useCustomPalette;
        /// <summary>
        /// Shared color handler. It starts with this dialog's custom-color arrays and switches to
        /// the popup's arrays while the palette popup is open. It also receives the Closed events
        /// of the color editors.
        /// </summary>
        private readonly IColorHandler _handler;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private System.Windows.Forms.GroupBox groupBoxRangeColors;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPalette;
        private DevExpress.XtraEditors.LabelControl labelControlPalette;
        private System.Windows.Forms.GroupBox groupBoxAxis;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditXAxisTilt;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditYAxisTilt;
        private DevExpress.XtraEditors.LabelControl labelControlXAxisTilt;
        private DevExpress.XtraEditors.LabelControl labelControlYAxisTilt;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAxisTicks;
        private DevExpress.XtraEditors.CheckEdit checkEditShowSeriesValues;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditValueType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLegendPlacement;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditChartType;
        private DevExpress.XtraEditors.LabelControl labelControlValueRange;
        private DevExpress.XtraEditors.LabelControl labelControlLegendPlacement;
        private DevExpress.XtraEditors.LabelControl labelControlChartType;
        private DevExpress.XtraEditors.CheckEdit checkEditStacked;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPalette;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGridlines;
        private DevExpress.XtraEditors.LabelControl labelControlGridlines;
        private System.Windows.Forms.GroupBox groupBoxPieChartSettings;
        private DevExpress.XtraEditors.LabelControl labelControlSeriesValuesDisplay;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlAxisTitle;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlAxisLabel;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPieSeriesValuesDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlSeriesValueDisplay;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSeriesValuesDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlChartAreaColor;
        private DevExpress.XtraEditors.ColorEdit colorEditChartAreaColor;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPieShowSeriesValues;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Set only when the apply-settings popup returns OK; until then it keeps the enum's
        /// default value.
        /// </summary>
        private EApplyStyle _applyStyle;
        /// <summary>
        /// Custom-color arrays of the axis label font editor, the axis title font editor and the
        /// chart area color editor, in that order. They are kept so they can be handed back to the
        /// handler after the palette popup.
        /// </summary>
        private readonly List<Color[]> _colors = new List<Color[]>();
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor/destructor
        /// <summary>
        /// Throws ArgumentNullException for a null settings or handler. It then builds the
        /// controls, localizes captions, fills the combos, selects the values from settings and
        /// connects the color handler. The order matters, because a combo selection can only be
        /// made once that combo's items exist.
        /// </summary>
        public CustomizeChartDialog(IChartTemplateSettings settings, IColorHandler handler)
        {
            // Section to validate the function inputs passed to the constructor as appropriate.
            if (settings == null) throw new ArgumentNullException("settings");
            if (handler == null)
                throw new ArgumentNullException("handler");

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // SetLabels is given the form's own controls and then each group box's children in
            // turn, so the controls nested in the three group boxes get their captions as well.
            ResourceService.ResourceHelper.SetLabels(this.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxPieChartSettings.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxRangeColors.Controls);
            ResourceService.ResourceHelper.SetLabels(groupBoxAxis.Controls);

            _handler = handler;
            // A null palette in the settings is replaced by a new named palette with no colors, so
            // _customPalette is never null by the time PaletteOptions reads it.
            if (settings.CustomPalette != null)
            {
                _customPalette = settings.CustomPalette;
            }
            else
            {
                _customPalette = new Palette("<Custom Palette>");
            }

            // populate the combo boxes with their values
            comboBoxEditChartType.Properties.Items.AddRange(DisplayTypeList);
            // Each option property builds a fresh list of caption/tag pairs. These items must be
            // in place before the SelectedItem assignments further down.
            comboBoxEditLegendPlacement.Properties.Items.AddRange(LegendPlacementOptions);
            comboBoxEditValueType.Properties.Items.AddRange(ChartValueDisplayOptions);
            comboBoxEditSeriesValuesDisplay.Properties.Items.AddRange(SeriesValuesDisplayOptions);
            comboBoxEditGridlines.Properties.Items.AddRange(GridlineOptions);
            comboBoxEditPieSeriesValuesDisplay.Properties.Items.AddRange(PieSeriesValuesDisplayOptions);
            // PaletteOptions is an instance property that reads _customPalette, so this call has
            // to stay after _customPalette is assigned above.
            comboBoxEditPalette.Properties.Items.AddRange(PaletteOptions);
            comboBoxEditPieShowSeriesValues.Properties.Items.AddRange(PieShowSeriesValuesOptions);
            // The tilt combos hold plain boxed ints rather than tagged items, and the XAxisTilt
            // and YAxisTilt getters unbox the selection directly. The offered angles are 0, 30, 45
            // and 90.
            comboBoxEditXAxisTilt.Properties.Items.AddRange(new int[] { 0, 30, 45, 90 });
            comboBoxEditYAxisTilt.Properties.Items.AddRange(new int[] { 0, 30, 45, 90 });


            // set the current values

            colorEditChartAreaColor.Color = settings.ChartColor;
            // Check boxes and the color edit take the settings values as they are, with no tag
            // mapping.
            checkEditStacked.Checked = settings.IsStacked;
            checkEditShowAxisTicks.Checked = settings.ShowAxisTicks;
            checkEditShowSeriesValues.Checked = settings.ShowSeriesValues;

            // StringTagHelper picks, from the combo's own items, the entry that corresponds to the
            // stored enum value, and that entry becomes the selection. The same pattern is used
            // for every tagged combo below.
            comboBoxEditGridlines.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditGridlines.Properties.Items, settings.ChartGridLines);
            comboBoxEditLegendPlacement.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditLegendPlacement.Properties.Items, settings.ChartLegendLocation);
            comboBoxEditValueType.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditValueType.Properties.Items, settings.ChartValueType);
            comboBoxEditChartType.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditChartType.Properties.Items, settings.DefaultChartType);
            // The custom palette is selected by reference, as the same object PaletteOptions put
            // first in the list. Setting SelectedItem may also raise SelectedIndexChanged, which
            // applies the same reference test to _useCustomPalette.
            if (settings.UseCustomPalette)
            {
                _useCustomPalette = true;
                comboBoxEditPalette.SelectedItem = _customPalette;
            }
            else
            {
                _useCustomPalette = false;
                comboBoxEditPalette.SelectedItem = settings.Palette;
            }
            comboBoxEditPieSeriesValuesDisplay.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditPieSeriesValuesDisplay.Properties.Items, settings.PieSeriesValuesDisplay);
            comboBoxEditPieShowSeriesValues.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditPieShowSeriesValues.Properties.Items, settings.ShowPieSeriesValues);
            comboBoxEditSeriesValuesDisplay.SelectedItem = StringTagHelper.GetStringTagMatch(comboBoxEditSeriesValuesDisplay.Properties.Items, settings.SeriesValuesDisplay);
            comboBoxEditXAxisTilt.SelectedItem = settings.XAxisTilt;
            comboBoxEditYAxisTilt.SelectedItem = settings.YAxisTilt;

            // Each font editor receives its caption, font and color. Its CustomColors array is
            // collected into _colors right after this.
            fontEditControlAxisLabel.Initialize("Axis Label:", settings.AxisLabelFont, settings.AxisLabelFontColor);
            fontEditControlAxisTitle.Initialize("Axis Title:", settings.AxisTitleFont, settings.AxisTitleFontColor);
            this.Text = ResourceService.GetLabelText(ETextResource.CustomizeChartSettings);
            // The three arrays are collected in this order and handed to the handler together, so
            // one handler serves all three pickers in the dialog.
            _colors.Add(fontEditControlAxisLabel.CustomColors);
            _colors.Add(fontEditControlAxisTitle.CustomColors);
            _colors.Add(colorEditChartAreaColor.Properties.CustomColors);
            handler.Initialize(_colors);
            // Closed events go to the handler from both font editors, through
            // SetClosedEventHandler, and from the chart area color editor, which is subscribed
            // directly.
            fontEditControlAxisLabel.SetClosedEventHandler(_handler.ColorEditClosed);
            fontEditControlAxisTitle.SetClosedEventHandler(_handler.ColorEditClosed);
            colorEditChartAreaColor.Closed += _handler.ColorEditClosed;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Builds a new list on each access, pairing localized captions with chart types.
        /// DefaultChartType returns the tag of the selected entry.
        /// </summary>
        static private List<StringTagItem<EChartType>> DisplayTypeList
        {
            get
            {
                var list = new List<StringTagItem<EChartType>>();

                list.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.Area), EChartType.Area));
                list.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.Bar), EChartType.Bar));
                list.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.Line), EChartType.Line));
                list.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.Pie), EChartType.Pie));
                list.Add(new StringTagItem<EChartType>(ResourceService.GetLabelText(ETextResource.VerticalBar), EChartType.VerticalBar));

                return list;
            }
        }

        /// <summary>
        /// Eight entries, each pairing a localized caption with a DevExpress Positioning value.
        /// ChartLegendLocation returns the tag of the selected entry, or Below when none is tagged.
        /// </summary>
        static private List<StringTagItem<Positioning>> LegendPlacementOptions
        {
            get
            {
                var list = new List<StringTagItem<Positioning>>();

                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopLeft), Positioning.Above));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopCenter), Positioning.Auto));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.TopRight), Positioning.Below));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.RightTop), Positioning.Left));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Right), Positioning.Right));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.RightBottom), Positioning.InsideBottomLeft));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomRight), Positioning.InsideTopLeft));
                list.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.BottomCenter), Positioning.InsideTopRight));

                return list;
            }
        }

        /// <summary>
        /// Two entries, Top and Bottom. SeriesValuesDisplay falls back to Top.
        /// </summary>
        static private List<StringTagItem<EChartSeriesValuesDisplay>> SeriesValuesDisplayOptions
        {
            get
            {
                var list = new List<StringTagItem<EChartSeriesValuesDisplay>>();

                list.Add(new StringTagItem<EChartSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Top), EChartSeriesValuesDisplay.Top));
                list.Add(new StringTagItem<EChartSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Bottom), EChartSeriesValuesDisplay.Bottom));
                return list;
            }
        }

        /// <summary>
        /// The Negative caption is tagged AbsoluteNegative. ChartValueType returns the tag of the
        /// selected entry, or the enum's default value.
        /// </summary>
        static private List<StringTagItem<EChartValueDisplay>> ChartValueDisplayOptions
        {
            get
            {
                var list = new List<StringTagItem<EChartValueDisplay>>();

                list.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.Absolute), EChartValueDisplay.Absolute));
                list.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.Percentage), EChartValueDisplay.Percentage));
                list.Add(new StringTagItem<EChartValueDisplay>(ResourceService.GetLabelText(ETextResource.Negative), EChartValueDisplay.AbsoluteNegative));

                return list;
            }
        }

        /// <summary>
        /// Three entries for the pie-only display combo, one more than the general series combo
        /// offers. PieSeriesValuesDisplay falls back to Top.
        /// </summary>
        static private List<StringTagItem<EChartPieSeriesValuesDisplay>> PieSeriesValuesDisplayOptions
        {
            get
            {
                var list = new List<StringTagItem<EChartPieSeriesValuesDisplay>>();

                list.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Top), EChartPieSeriesValuesDisplay.Top));
                list.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.Bottom), EChartPieSeriesValuesDisplay.Bottom));
                list.Add(new StringTagItem<EChartPieSeriesValuesDisplay>(ResourceService.GetLabelText(ETextResource.OutsideEnds), EChartPieSeriesValuesDisplay.OutsideEnds));
                return list;
            }
        }

        /// <summary>
        /// Captions here are fixed strings rather than resource lookups. ShowPieSeriesValues falls
        /// back to ShowValuesOnly.
        /// </summary>
        static private List<StringTagItem<EChartPieSeriesValuesShow>> PieShowSeriesValuesOptions
        {
            get
            {
                var list = new List<StringTagItem<EChartPieSeriesValuesShow>>();

                list.Add(new StringTagItem<EChartPieSeriesValuesShow>("Labels and Values", EChartPieSeriesValuesShow.ShowLabelsAndValues));
                list.Add(new StringTagItem<EChartPieSeriesValuesShow>("Labels Only", EChartPieSeriesValuesShow.ShowLabelsOnly));
                list.Add(new StringTagItem<EChartPieSeriesValuesShow>("Values Only", EChartPieSeriesValuesShow.ShowValuesOnly));
                return list;
            }
        }

        /// <summary>
        /// Four entries, from None to Both. ChartGridLines falls back to Horizontal when nothing
        /// tagged is selected.
        /// </summary>
        static private List<StringTagItem<EChartGridLine>> GridlineOptions
        {
            get
            {
                var list = new List<StringTagItem<EChartGridLine>>();

                list.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.None), EChartGridLine.None));
                list.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Vertical), EChartGridLine.Vertical));
                list.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Horizontal), EChartGridLine.Horizontal));
                list.Add(new StringTagItem<EChartGridLine>(ResourceService.GetLabelText(ETextResource.Both), EChartGridLine.Both));

                return list;
            }
        }

        /// <summary>
        /// This is an instance property because the list starts with _customPalette. After it come
        /// the palettes of a ChartControl's PaletteRepository, in the order of PaletteNames.
        /// </summary>
        private List<Palette> PaletteOptions
        {
            get
            {
                List<Palette> list = new List<Palette>();
                // A temporary ChartControl is created only to reach its palette repository, and it
                // is disposed when the block ends.
                using (ChartControl chart = new ChartControl())
                {
                    if (_customPalette != null)
                    {
                        list.Add(_customPalette);
                    }
                    foreach (string name in chart.PaletteRepository.PaletteNames)
                    {
                        list.Add(chart.PaletteRepository[name]);
                    }
                }
                return list;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Default chart type that will be displayed in the chart
        /// </summary>
        public EChartType DefaultChartType
        {
            get
            {
                // Falls back to the enum's default value when the selection is not a
                // StringTagItem<EChartType>, for example when nothing is selected. The other
                // tagged getters below follow the same pattern with their own fallback.
                EChartType val = default(EChartType);
                StringTagItem<EChartType> item = comboBoxEditChartType.SelectedItem as StringTagItem<EChartType>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// If series of bar-like type are stacked one on top of another
        /// </summary>
        public bool IsStacked
        {
            get
            {
                return checkEditStacked.Checked;
            }
        }

        /// <summary>
        /// If series values should be shown in the chart
        /// </summary>
        public bool ShowSeriesValues
        {
            get
            {
                return checkEditShowSeriesValues.Checked;
            }
        }

        /// <summary>
        /// Where to display the series values on sereis
        /// </summary>
        public EChartSeriesValuesDisplay SeriesValuesDisplay
        {
            get
            {
                EChartSeriesValuesDisplay val = EChartSeriesValuesDisplay.Top;
                StringTagItem<EChartSeriesValuesDisplay> item = comboBoxEditSeriesValuesDisplay.SelectedItem as StringTagItem<EChartSeriesValuesDisplay>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// If the axis tick marks should be shown on the chart
        /// </summary>
        public bool ShowAxisTicks
        {
            get
            {
                return checkEditShowAxisTicks.Checked;
            }
        }

        /// <summary>
        /// Where to draw gridlines on X and Y axis
        /// </summary>
        public EChartGridLine ChartGridLines
        {
            get
            {
                EChartGridLine val = EChartGridLine.Horizontal;
                StringTagItem<EChartGridLine> item = comboBoxEditGridlines.SelectedItem as StringTagItem<EChartGridLine>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// Where to legend on the chart canvas
        /// </summary>
        public Positioning ChartLegendLocation
        {
            get
            {
                Positioning val = Positioning.Below;
                StringTagItem<Positioning> item = comboBoxEditLegendPlacement.SelectedItem as StringTagItem<Positioning>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// Chart value displayed in the denominator of the chart measure
        /// </summary>
        public EChartValueDisplay ChartValueType
        {
            get
            {
                EChartValueDisplay val = default(EChartValueDisplay);
                StringTagItem<EChartValueDisplay> item = comboBoxEditValueType.SelectedItem as StringTagItem<EChartValueDisplay>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// Font displayed in the chart axis
        /// </summary>
        public Font AxisLabelFont
        {
            get { return fontEditControlAxisLabel.CurrentFont; }
        }

        /// <summary>
        /// Font Color displayed in the chart axis
        /// </summary>
        public Color AxisLabelFontColor
        {
            get { return fontEditControlAxisLabel.FontColor; }
        }

        /// <summary>
        /// Font displayed in the chart axis title
        /// </summary>
        public Font AxisTitleFont
        {
            get { return fontEditControlAxisTitle.CurrentFont; }
        }

        /// <summary>
        /// Font Color displayed in the chart axis title
        /// </summary>
        public Color AxisTitleFontColor
        {
            get { return fontEditControlAxisTitle.FontColor; }
        }

        /// <summary>
        /// Angle to display the x axis labels
        /// </summary>
        public int XAxisTilt
        {
            get { return (int) comboBoxEditXAxisTilt.SelectedItem; }
        }

        /// <summary>
        /// Angle to display the y axis title
        /// </summary>
        public int YAxisTilt
        {
            get { return (int) comboBoxEditYAxisTilt.SelectedItem; }
        }

        /// <summary>
        /// Color for the chart plot area interior
        /// </summary>
        public Color ChartColor
        {
            get { return colorEditChartAreaColor.Color; }
        }

        /// <summary>
        /// Chart palette used
        /// </summary>
        public Palette Palette
        {
            get
            {
                Palette val = null;
                // Returns the selected Palette, which may be _customPalette or a repository
                // palette, and null when the selection is not a Palette.
                Palette item = comboBoxEditPalette.SelectedItem as Palette;
                if (item != null)
                {
                    val = item;
                }
                return val;

            }
        }

        /// <summary>
        /// Custom Chart palette used
        /// </summary>
        public Palette CustomPalette
        {
            // The palette edited through the palette popup. It is returned whatever the value of
            // UseCustomPalette.
            get { return _customPalette; }
        }

        /// <summary>
        /// If selected, then use the custom chart palette
        /// </summary>
        public bool UseCustomPalette
        {
            get { return _useCustomPalette; }
        }

        /// <summary>
        /// Where to display the series values on pie charts
        /// </summary>
        public EChartPieSeriesValuesShow ShowPieSeriesValues
        {
            get
            {
                EChartPieSeriesValuesShow val = EChartPieSeriesValuesShow.ShowValuesOnly;
                StringTagItem<EChartPieSeriesValuesShow> item = comboBoxEditPieShowSeriesValues.SelectedItem as StringTagItem<EChartPieSeriesValuesShow>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// Where to display the series values on pie charts
        /// </summary>
        public EChartPieSeriesValuesDisplay PieSeriesValuesDisplay
        {
            get
            {
                EChartPieSeriesValuesDisplay val = EChartPieSeriesValuesDisplay.Top;
                StringTagItem<EChartPieSeriesValuesDisplay> item = comboBoxEditPieSeriesValuesDisplay.SelectedItem as StringTagItem<EChartPieSeriesValuesDisplay>;
                if (item != null)
                {
                    val = item.Tag;
                }
                return val;
            }
        }

        /// <summary>
        /// How to apply the chart customization
        /// </summary>
        public EApplyStyle ApplyStyle
        {
            // Filled in by the OK handler from ApplyResultSettingsPopup.
            get { return _applyStyle; }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Validates and closes the dialog with the OK button
        /// </summary>
        /// <param name="sender">Object that invoked the event</param>
        /// <param name="e">Arguments for the event</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // only enforce this rule if we are trying to use a custom palette
            bool goodPalette = true;
            // The non-empty rule applies only while the custom palette is selected, so a built-in
            // palette always passes. For example, a selected custom palette with Count 0 shows the
            // warning and leaves the dialog open.
            if (_useCustomPalette)
            {
                goodPalette = (_customPalette.Count > 0);
            }

            if (goodPalette)
            {
                // A second popup asks how the settings should be applied. Only its OK stores
                // ApplyStyle and closes this dialog with OK; cancelling it leaves this dialog open
                // for further edits.
                using (ApplyResultSettingsPopup popup = new ApplyResultSettingsPopup())
                {
                    if ((popup.ShowDialog() == DialogResult.OK))
                    {
                        _applyStyle = popup.ApplyStyle;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            else
            {
                // The caption is looked up from resources, while the message text is a fixed
                // string.
                string caption = ResourceService.GetMessageText(ETextResource.ValidationCaption);
                PopupService.Instance.PopupWarningOk("Please select at least one custom color if you want to use a custom palette.", caption);
            }
        }

        /// <summary>
        /// Opens the palette editor on the current custom palette and lends it the shared color
        /// handler for as long as it is open.
        /// </summary>
        private void simpleButtonPalette_Click(object sender, EventArgs e)
        {
            using (CustomizePalette popup = new CustomizePalette(_customPalette))
            {
                // While the popup is open, the handler works on the popup's custom-color arrays
                // and receives its Closed events.
                _handler.Initialize(popup.CustomColors);
                popup.SetClosedEventHandler(_handler.ColorEditClosed);
                // On OK, the handler is given back this dialog's arrays, the custom palette is
                // marked in use and selected in the combo, and _customPalette takes the popup's
                // result.
                if (DialogResult.OK == popup.ShowDialog())
                {
                    // put the color back into the color handler
                    _handler.Initialize(_colors);
                    _useCustomPalette = true;
                    comboBoxEditPalette.SelectedItem = _customPalette;
                    _customPalette = popup.CustomPalette;
                }
            }
        }

        /// <summary>
        /// This is a reference comparison, so only the exact object held in _customPalette counts
        /// as the custom palette. Any other selection, including a repository palette, clears the
        /// flag.
        /// </summary>
        private void comboBoxEditPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEditPalette.SelectedItem == _customPalette)
            {
                _useCustomPalette = true;
            }
            else
            {
                _useCustomPalette = false;
            }
        }
        #endregion

        #region Class Destructor
        /// <summary>
        /// Disposes the designer component container when called with disposing true, then lets the
        /// base form release its own resources.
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

        #region Private Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxRangeColors = new System.Windows.Forms.GroupBox();
            this.colorEditChartAreaColor = new DevExpress.XtraEditors.ColorEdit();
            this.comboBoxEditPalette = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlChartAreaColor = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonPalette = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlPalette = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxAxis = new System.Windows.Forms.GroupBox();
            this.fontEditControlAxisTitle = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.fontEditControlAxisLabel = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.comboBoxEditXAxisTilt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditGridlines = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditYAxisTilt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlXAxisTilt = new DevExpress.XtraEditors.LabelControl();
            this.labelControlGridlines = new DevExpress.XtraEditors.LabelControl();
            this.labelControlYAxisTilt = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowAxisTicks = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowSeriesValues = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditLegendPlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlValueRange = new DevExpress.XtraEditors.LabelControl();
            this.labelControlLegendPlacement = new DevExpress.XtraEditors.LabelControl();
            this.labelControlChartType = new DevExpress.XtraEditors.LabelControl();
            this.checkEditStacked = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxPieChartSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxEditPieShowSeriesValues = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditPieSeriesValuesDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlSeriesValuesDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSeriesValueDisplay = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSeriesValuesDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBoxRangeColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditChartAreaColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPalette.Properties)).BeginInit();
            this.groupBoxAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditXAxisTilt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGridlines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxisTilt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAxisTicks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSeriesValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLegendPlacement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditChartType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStacked.Properties)).BeginInit();
            this.groupBoxPieChartSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieShowSeriesValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieSeriesValuesDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSeriesValuesDisplay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Location = new System.Drawing.Point(349, 444);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonOk.TabIndex = 0;
            this.simpleButtonOk.Tag = "ETextResource.OK";
            this.simpleButtonOk.Text = "Ok";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(455, 444);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Tag = "ETextResource.Cancel";
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // groupBoxRangeColors
            // 
            this.groupBoxRangeColors.Controls.Add(this.colorEditChartAreaColor);
            this.groupBoxRangeColors.Controls.Add(this.comboBoxEditPalette);
            this.groupBoxRangeColors.Controls.Add(this.labelControlChartAreaColor);
            this.groupBoxRangeColors.Controls.Add(this.simpleButtonPalette);
            this.groupBoxRangeColors.Controls.Add(this.labelControlPalette);
            this.groupBoxRangeColors.Location = new System.Drawing.Point(13, 358);
            this.groupBoxRangeColors.Name = "groupBoxRangeColors";
            this.groupBoxRangeColors.Size = new System.Drawing.Size(539, 74);
            this.groupBoxRangeColors.TabIndex = 10;
            this.groupBoxRangeColors.TabStop = false;
            this.groupBoxRangeColors.Tag = "ETextResource.Colors";
            this.groupBoxRangeColors.Text = "Colors";
            // 
            // colorEditChartAreaColor
            // 
            this.colorEditChartAreaColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditChartAreaColor.Location = new System.Drawing.Point(135, 46);
            this.colorEditChartAreaColor.Name = "colorEditChartAreaColor";
            this.colorEditChartAreaColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditChartAreaColor.Size = new System.Drawing.Size(47, 20);
            this.colorEditChartAreaColor.TabIndex = 2;
            // 
            // comboBoxEditPalette
            // 
            this.comboBoxEditPalette.EditValue = "<Palette Name>";
            this.comboBoxEditPalette.Location = new System.Drawing.Point(135, 19);
            this.comboBoxEditPalette.Name = "comboBoxEditPalette";
            this.comboBoxEditPalette.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPalette.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPalette.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPalette.TabIndex = 0;
            this.comboBoxEditPalette.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditPalette_SelectedIndexChanged);
            // 
            // labelControlChartAreaColor
            // 
            this.labelControlChartAreaColor.Location = new System.Drawing.Point(8, 48);
            this.labelControlChartAreaColor.Name = "labelControlChartAreaColor";
            this.labelControlChartAreaColor.Size = new System.Drawing.Size(91, 13);
            this.labelControlChartAreaColor.TabIndex = 23;
            this.labelControlChartAreaColor.Tag = "ETextResource.ChartAreaColor_colon";
            this.labelControlChartAreaColor.Text = "Chart Area Color:";
            // 
            // simpleButtonPalette
            // 
            this.simpleButtonPalette.Location = new System.Drawing.Point(302, 20);
            this.simpleButtonPalette.Name = "simpleButtonPalette";
            this.simpleButtonPalette.Size = new System.Drawing.Size(27, 20);
            this.simpleButtonPalette.TabIndex = 1;
            this.simpleButtonPalette.Text = "...";
            this.simpleButtonPalette.Click += new System.EventHandler(this.simpleButtonPalette_Click);
            // 
            // labelControlPalette
            // 
            this.labelControlPalette.Location = new System.Drawing.Point(8, 23);
            this.labelControlPalette.Name = "labelControlPalette";
            this.labelControlPalette.Size = new System.Drawing.Size(38, 13);
            this.labelControlPalette.TabIndex = 23;
            this.labelControlPalette.Tag = "ETextResource.Palette_colon";
            this.labelControlPalette.Text = "Palette:";
            // 
            // groupBoxAxis
            // 
            this.groupBoxAxis.Controls.Add(this.fontEditControlAxisTitle);
            this.groupBoxAxis.Controls.Add(this.fontEditControlAxisLabel);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditXAxisTilt);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditGridlines);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditYAxisTilt);
            this.groupBoxAxis.Controls.Add(this.labelControlXAxisTilt);
            this.groupBoxAxis.Controls.Add(this.labelControlGridlines);
            this.groupBoxAxis.Controls.Add(this.labelControlYAxisTilt);
            this.groupBoxAxis.Controls.Add(this.checkEditShowAxisTicks);
            this.groupBoxAxis.Location = new System.Drawing.Point(13, 113);
            this.groupBoxAxis.Name = "groupBoxAxis";
            this.groupBoxAxis.Size = new System.Drawing.Size(539, 156);
            this.groupBoxAxis.TabIndex = 8;
            this.groupBoxAxis.TabStop = false;
            this.groupBoxAxis.Tag = "ETextResource.Axis";
            this.groupBoxAxis.Text = "Axis";
            // 
            // fontEditControlAxisTitle
            // 
            this.fontEditControlAxisTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlAxisTitle.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlAxisTitle.Appearance.Options.UseBackColor = true;
            this.fontEditControlAxisTitle.Location = new System.Drawing.Point(3, 121);
            this.fontEditControlAxisTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlAxisTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlAxisTitle.Name = "fontEditControlAxisTitle";
            this.fontEditControlAxisTitle.Size = new System.Drawing.Size(529, 25);
            this.fontEditControlAxisTitle.TabIndex = 5;
            // 
            // fontEditControlAxisLabel
            // 
            this.fontEditControlAxisLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlAxisLabel.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlAxisLabel.Appearance.Options.UseBackColor = true;
            this.fontEditControlAxisLabel.Location = new System.Drawing.Point(3, 93);
            this.fontEditControlAxisLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlAxisLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlAxisLabel.Name = "fontEditControlAxisLabel";
            this.fontEditControlAxisLabel.Size = new System.Drawing.Size(529, 25);
            this.fontEditControlAxisLabel.TabIndex = 4;
            // 
            // comboBoxEditXAxisTilt
            // 
            this.comboBoxEditXAxisTilt.EditValue = "0°";
            this.comboBoxEditXAxisTilt.Location = new System.Drawing.Point(135, 17);
            this.comboBoxEditXAxisTilt.Name = "comboBoxEditXAxisTilt";
            this.comboBoxEditXAxisTilt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditXAxisTilt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditXAxisTilt.Size = new System.Drawing.Size(47, 20);
            this.comboBoxEditXAxisTilt.TabIndex = 0;
            // 
            // comboBoxEditGridlines
            // 
            this.comboBoxEditGridlines.EditValue = "";
            this.comboBoxEditGridlines.Location = new System.Drawing.Point(135, 69);
            this.comboBoxEditGridlines.Name = "comboBoxEditGridlines";
            this.comboBoxEditGridlines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditGridlines.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGridlines.Size = new System.Drawing.Size(155, 20);
            this.comboBoxEditGridlines.TabIndex = 3;
            // 
            // comboBoxEditYAxisTilt
            // 
            this.comboBoxEditYAxisTilt.EditValue = "0°";
            this.comboBoxEditYAxisTilt.Location = new System.Drawing.Point(135, 43);
            this.comboBoxEditYAxisTilt.Name = "comboBoxEditYAxisTilt";
            this.comboBoxEditYAxisTilt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditYAxisTilt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditYAxisTilt.Size = new System.Drawing.Size(47, 20);
            this.comboBoxEditYAxisTilt.TabIndex = 1;
            // 
            // labelControlXAxisTilt
            // 
            this.labelControlXAxisTilt.Location = new System.Drawing.Point(8, 20);
            this.labelControlXAxisTilt.Name = "labelControlXAxisTilt";
            this.labelControlXAxisTilt.Size = new System.Drawing.Size(51, 13);
            this.labelControlXAxisTilt.TabIndex = 23;
            this.labelControlXAxisTilt.Tag = "ETextResource.XAxisTilt_colon";
            this.labelControlXAxisTilt.Text = "X-Axis Tilt:";
            // 
            // labelControlGridlines
            // 
            this.labelControlGridlines.Location = new System.Drawing.Point(8, 72);
            this.labelControlGridlines.Name = "labelControlGridlines";
            this.labelControlGridlines.Size = new System.Drawing.Size(44, 13);
            this.labelControlGridlines.TabIndex = 23;
            this.labelControlGridlines.Tag = "ETextResource.Gridlines_colon";
            this.labelControlGridlines.Text = "Gridlines:";
            // 
            // labelControlYAxisTilt
            // 
            this.labelControlYAxisTilt.Location = new System.Drawing.Point(8, 46);
            this.labelControlYAxisTilt.Name = "labelControlYAxisTilt";
            this.labelControlYAxisTilt.Size = new System.Drawing.Size(51, 13);
            this.labelControlYAxisTilt.TabIndex = 23;
            this.labelControlYAxisTilt.Tag = "ETextResource.YAxisTilt_colon";
            this.labelControlYAxisTilt.Text = "Y-Axis Tilt:";
            // 
            // checkEditShowAxisTicks
            // 
            this.checkEditShowAxisTicks.Location = new System.Drawing.Point(316, 18);
            this.checkEditShowAxisTicks.Name = "checkEditShowAxisTicks";
            this.checkEditShowAxisTicks.Properties.Caption = "Show Axis Ticks";
            this.checkEditShowAxisTicks.Size = new System.Drawing.Size(156, 19);
            this.checkEditShowAxisTicks.TabIndex = 2;
            this.checkEditShowAxisTicks.Tag = "ETextResource.ShowAxisTicks";
            // 
            // checkEditShowSeriesValues
            // 
            this.checkEditShowSeriesValues.Location = new System.Drawing.Point(329, 88);
            this.checkEditShowSeriesValues.Name = "checkEditShowSeriesValues";
            this.checkEditShowSeriesValues.Properties.Caption = "Show Series Values";
            this.checkEditShowSeriesValues.Size = new System.Drawing.Size(171, 19);
            this.checkEditShowSeriesValues.TabIndex = 7;
            this.checkEditShowSeriesValues.Tag = "ETextResource.ShowSeriesValues";
            // 
            // comboBoxEditValueType
            // 
            this.comboBoxEditValueType.EditValue = "Absolute";
            this.comboBoxEditValueType.Location = new System.Drawing.Point(148, 88);
            this.comboBoxEditValueType.Name = "comboBoxEditValueType";
            this.comboBoxEditValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditValueType.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditValueType.TabIndex = 5;
            // 
            // comboBoxEditLegendPlacement
            // 
            this.comboBoxEditLegendPlacement.EditValue = "Top";
            this.comboBoxEditLegendPlacement.Location = new System.Drawing.Point(148, 36);
            this.comboBoxEditLegendPlacement.Name = "comboBoxEditLegendPlacement";
            this.comboBoxEditLegendPlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLegendPlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLegendPlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditLegendPlacement.TabIndex = 4;
            // 
            // comboBoxEditChartType
            // 
            this.comboBoxEditChartType.EditValue = "Vertical Bar";
            this.comboBoxEditChartType.Location = new System.Drawing.Point(148, 10);
            this.comboBoxEditChartType.Name = "comboBoxEditChartType";
            this.comboBoxEditChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditChartType.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditChartType.TabIndex = 2;
            // 
            // labelControlValueRange
            // 
            this.labelControlValueRange.Location = new System.Drawing.Point(15, 91);
            this.labelControlValueRange.Name = "labelControlValueRange";
            this.labelControlValueRange.Size = new System.Drawing.Size(57, 13);
            this.labelControlValueRange.TabIndex = 39;
            this.labelControlValueRange.Tag = "ETextResource.ValueType_colon";
            this.labelControlValueRange.Text = "Value Type:";
            // 
            // labelControlLegendPlacement
            // 
            this.labelControlLegendPlacement.Location = new System.Drawing.Point(15, 39);
            this.labelControlLegendPlacement.Name = "labelControlLegendPlacement";
            this.labelControlLegendPlacement.Size = new System.Drawing.Size(91, 13);
            this.labelControlLegendPlacement.TabIndex = 37;
            this.labelControlLegendPlacement.Tag = "ETextResource.LegendPlacement_colon";
            this.labelControlLegendPlacement.Text = "Legend Placement:";
            // 
            // labelControlChartType
            // 
            this.labelControlChartType.Location = new System.Drawing.Point(15, 13);
            this.labelControlChartType.Name = "labelControlChartType";
            this.labelControlChartType.Size = new System.Drawing.Size(58, 13);
            this.labelControlChartType.TabIndex = 38;
            this.labelControlChartType.Tag = "ETextResource.ChartType_colon";
            this.labelControlChartType.Text = "Chart Type:";
            // 
            // checkEditStacked
            // 
            this.checkEditStacked.Location = new System.Drawing.Point(329, 10);
            this.checkEditStacked.Name = "checkEditStacked";
            this.checkEditStacked.Properties.Caption = "Stacked";
            this.checkEditStacked.Size = new System.Drawing.Size(84, 19);
            this.checkEditStacked.TabIndex = 3;
            this.checkEditStacked.Tag = "ETextResource.Stacked";
            // 
            // groupBoxPieChartSettings
            // 
            this.groupBoxPieChartSettings.Controls.Add(this.comboBoxEditPieShowSeriesValues);
            this.groupBoxPieChartSettings.Controls.Add(this.labelControl1);
            this.groupBoxPieChartSettings.Controls.Add(this.comboBoxEditPieSeriesValuesDisplay);
            this.groupBoxPieChartSettings.Controls.Add(this.labelControlSeriesValuesDisplay);
            this.groupBoxPieChartSettings.Location = new System.Drawing.Point(13, 275);
            this.groupBoxPieChartSettings.Name = "groupBoxPieChartSettings";
            this.groupBoxPieChartSettings.Size = new System.Drawing.Size(539, 77);
            this.groupBoxPieChartSettings.TabIndex = 9;
            this.groupBoxPieChartSettings.TabStop = false;
            this.groupBoxPieChartSettings.Tag = "ETextResource.PieChartSpecific";
            this.groupBoxPieChartSettings.Text = "Pie Chart Specific";
            // 
            // comboBoxEditPieShowSeriesValues
            // 
            this.comboBoxEditPieShowSeriesValues.EditValue = "";
            this.comboBoxEditPieShowSeriesValues.Location = new System.Drawing.Point(135, 46);
            this.comboBoxEditPieShowSeriesValues.Name = "comboBoxEditPieShowSeriesValues";
            this.comboBoxEditPieShowSeriesValues.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPieShowSeriesValues.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPieShowSeriesValues.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPieShowSeriesValues.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 13);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Tag = "";
            this.labelControl1.Text = "Show Series Values:";
            // 
            // comboBoxEditPieSeriesValuesDisplay
            // 
            this.comboBoxEditPieSeriesValuesDisplay.EditValue = "";
            this.comboBoxEditPieSeriesValuesDisplay.Location = new System.Drawing.Point(135, 20);
            this.comboBoxEditPieSeriesValuesDisplay.Name = "comboBoxEditPieSeriesValuesDisplay";
            this.comboBoxEditPieSeriesValuesDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPieSeriesValuesDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPieSeriesValuesDisplay.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPieSeriesValuesDisplay.TabIndex = 0;
            // 
            // labelControlSeriesValuesDisplay
            // 
            this.labelControlSeriesValuesDisplay.Location = new System.Drawing.Point(8, 23);
            this.labelControlSeriesValuesDisplay.Name = "labelControlSeriesValuesDisplay";
            this.labelControlSeriesValuesDisplay.Size = new System.Drawing.Size(104, 13);
            this.labelControlSeriesValuesDisplay.TabIndex = 23;
            this.labelControlSeriesValuesDisplay.Tag = "ETextResource.SeriesValuesDisplay_colon";
            this.labelControlSeriesValuesDisplay.Text = "Series Values Display:";
            // 
            // labelControlSeriesValueDisplay
            // 
            this.labelControlSeriesValueDisplay.Location = new System.Drawing.Point(15, 65);
            this.labelControlSeriesValueDisplay.Name = "labelControlSeriesValueDisplay";
            this.labelControlSeriesValueDisplay.Size = new System.Drawing.Size(79, 13);
            this.labelControlSeriesValueDisplay.TabIndex = 23;
            this.labelControlSeriesValueDisplay.Tag = "";
            this.labelControlSeriesValueDisplay.Text = "Legend Position:";
            // 
            // comboBoxEditSeriesValuesDisplay
            // 
            this.comboBoxEditSeriesValuesDisplay.EditValue = "";
            this.comboBoxEditSeriesValuesDisplay.Location = new System.Drawing.Point(148, 62);
            this.comboBoxEditSeriesValuesDisplay.Name = "comboBoxEditSeriesValuesDisplay";
            this.comboBoxEditSeriesValuesDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSeriesValuesDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditSeriesValuesDisplay.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditSeriesValuesDisplay.TabIndex = 6;
            // 
            // CustomizeChartDialog
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(568, 480);
            this.ControlBox = false;
            this.Controls.Add(this.checkEditShowSeriesValues);
            this.Controls.Add(this.comboBoxEditValueType);
            this.Controls.Add(this.comboBoxEditLegendPlacement);
            this.Controls.Add(this.comboBoxEditChartType);
            this.Controls.Add(this.labelControlValueRange);
            this.Controls.Add(this.labelControlLegendPlacement);
            this.Controls.Add(this.labelControlChartType);
            this.Controls.Add(this.checkEditStacked);
            this.Controls.Add(this.groupBoxAxis);
            this.Controls.Add(this.groupBoxPieChartSettings);
            this.Controls.Add(this.groupBoxRangeColors);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.comboBoxEditSeriesValuesDisplay);
            this.Controls.Add(this.labelControlSeriesValueDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CustomizeChartDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "ETextResource.CustomizeChartSettings";
            this.groupBoxRangeColors.ResumeLayout(false);
            this.groupBoxRangeColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditChartAreaColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPalette.Properties)).EndInit();
            this.groupBoxAxis.ResumeLayout(false);
            this.groupBoxAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditXAxisTilt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGridlines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxisTilt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAxisTicks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSeriesValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLegendPlacement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditChartType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStacked.Properties)).EndInit();
            this.groupBoxPieChartSettings.ResumeLayout(false);
            this.groupBoxPieChartSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieShowSeriesValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieSeriesValuesDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSeriesValuesDisplay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
