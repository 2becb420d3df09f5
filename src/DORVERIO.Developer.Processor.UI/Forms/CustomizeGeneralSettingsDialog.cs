/*
 * A modal settings dialog lets the user pick the default display type, title and footer placement,
 * and title and footer fonts and colors. It implements IGeneralTemplateSettings itself, so once it
 * closes the caller reads the chosen values straight from its properties. The constructor fills
 * the combo boxes with localized tag items and selects the entries matching the incoming settings.
 * It also loads the font editors and hands their custom color arrays to the color handler.
 * Pressing OK opens a second popup for the apply style, and the dialog closes with OK only if that
 * popup is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Infrastructure.Data.Services;

namespace DORVERIO.Developer.Processor.UI.Forms
{
    public partial class CustomizeGeneralSettingsDialog : XtraForm, IGeneralTemplateSettings
    {
        /// <summary>
        /// Both arguments are checked before InitializeComponent runs, so a null throws before any
        /// control exists.
        /// </summary>
        public CustomizeGeneralSettingsDialog(IGeneralTemplateSettings settings, IColorHandler handler)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            if (handler == null) throw new ArgumentNullException("handler");

            InitializeComponent();

            // localize labels and strings
            ResourceService.ResourceHelper.SetLabels(this.Controls);
            // The controls inside the two group boxes belong to their own collections, so each
            // collection gets its own SetLabels call.
            ResourceService.ResourceHelper.SetLabels(this.groupBoxTitle.Controls);
            ResourceService.ResourceHelper.SetLabels(this.groupBoxFooter.Controls);
            // The items must be added before the SelectedItem assignments below, because
            // GetStringTagMatch searches these same Items collections.
            this.comboBoxEditDefaultDisplayType.Properties.Items.AddRange(DefaultDisplayTypeOptions);
            this.comboBoxEditFooterPlacement.Properties.Items.AddRange(PositioningOptions);
            this.comboBoxEditTitlePlacement.Properties.Items.AddRange(PositioningOptions);

            // initialize controls
            this.comboBoxEditDefaultDisplayType.SelectedItem = comboBoxEditDefaultDisplayType.Properties.Items.GetStringTagMatch(settings.DefaultDisplayType);
            this.comboBoxEditFooterPlacement.SelectedItem = comboBoxEditFooterPlacement.Properties.Items.GetStringTagMatch(settings.FooterPlacement);
            this.comboBoxEditTitlePlacement.SelectedItem = comboBoxEditTitlePlacement.Properties.Items.GetStringTagMatch(settings.TitlePlacement);
            // The localized group captions are passed as the font editors' labels, and the editors
            // are loaded with the incoming fonts and colors.
            this.fontEditControlTitle.Initialize(ResourceService.GetLabelText(ETextResource.Title), settings.TitleFont, settings.TitleFontColor);
            this.fontEditControlFooter.Initialize(ResourceService.GetLabelText(ETextResource.Footer), settings.FooterFont, settings.FooterFontColor);
            this.Text = ResourceService.GetLabelText(ETextResource.CustomizeTableSettings);

            // add colors
            this._colors.Add(this.fontEditControlTitle.CustomColors);
            // Both editors' color arrays must be in _colors before handler.Initialize is called
            // below.
            this._colors.Add(this.fontEditControlFooter.CustomColors);

            // disable some controls based on present settings
            #region

            if (!GlobalSettings.Globals.showTablePageHeader)
            {
                // Only the title controls are disabled. They still hold the incoming values, and
                // TitlePlacement and TitleFont still report them.
                this.comboBoxEditTitlePlacement.Enabled = false;
                this.fontEditControlTitle.Enabled = false;
            }
            #endregion

            // initialize color picker service
            handler.Initialize(this._colors);

            // handle closed event of common color picker
            this.fontEditControlTitle.SetClosedEventHandler(handler.ColorEditClosed);
            // Both font editors share one ColorEditClosed callback on the same handler.
            this.fontEditControlFooter.SetClosedEventHandler(handler.ColorEditClosed);
        }

        /// <summary>
        /// A new list is built on each access, with text from ResourceService. The order is Html
        /// then Table, which is the dropdown order.
        /// </summary>
        private static List<StringTagItem<ExportDisplayType>> DefaultDisplayTypeOptions
        {
            get
            {
                List<StringTagItem<ExportDisplayType>> result = new List<StringTagItem<ExportDisplayType>>();

                result.Add(new StringTagItem<ExportDisplayType>(ResourceService.GetLabelText(ETextResource.Html), ExportDisplayType.Html));
                result.Add(new StringTagItem<ExportDisplayType>(ResourceService.GetLabelText(ETextResource.Table), ExportDisplayType.Table));

                return result;
            }
        }

        /// <summary>
        /// Both placement combo boxes get their own separate list of these six entries, in this
        /// order.
        /// </summary>
        private static List<StringTagItem<Positioning>> PositioningOptions
        {
            get
            {
                List<StringTagItem<Positioning>> result = new List<StringTagItem<Positioning>>();

                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Center), Positioning.Center));
                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.None), Positioning.None));
                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Left), Positioning.Left));
                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Right), Positioning.Right));
                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Top), Positioning.Top));
                result.Add(new StringTagItem<Positioning>(ResourceService.GetLabelText(ETextResource.Bottom), Positioning.Bottom));

                return result;
            }
        }

        /// <summary>
        /// This stays Reports unless the OK popup is confirmed.
        /// </summary>
        public EApplyStyle ApplyStyle
        {
            get
            {
                return this._applyStyle;
            }
        }

        public ExportDisplayType DefaultDisplayType
        {
            get
            {
                // Html is returned when nothing is selected, for example when the incoming value
                // matched no item.
                ExportDisplayType result = ExportDisplayType.Html;
                StringTagItem<ExportDisplayType> tag = this.comboBoxEditDefaultDisplayType.SelectedItem as StringTagItem<ExportDisplayType>;

                if (tag != null)
                {
                    result = tag.Tag;
                }

                return result;
            }
        }

        public Font TitleFont
        {
            get
            {
                return this.fontEditControlTitle.CurrentFont;
            }
        }

        public Color TitleFontColor
        {
            get
            {
                return this.fontEditControlTitle.FontColor;
            }
        }

        public Positioning TitlePlacement
        {
            get
            {
                // With no selection, the title falls back to Center.
                Positioning result = Positioning.Center;
                StringTagItem<Positioning> tag = this.comboBoxEditTitlePlacement.SelectedItem as StringTagItem<Positioning>;

                if (tag != null)
                {
                    result = tag.Tag;
                }

                return result;
            }
        }

        public Font FooterFont
        {
            get
            {
                return this.fontEditControlFooter.CurrentFont;
            }
        }

        public Color FooterFontColor
        {
            get
            {
                return this.fontEditControlFooter.FontColor;
            }
        }

        public Positioning FooterPlacement
        {
            get
            {
                // The footer fallback is Right, unlike the title's Center.
                Positioning result = Positioning.Right;
                StringTagItem<Positioning> tag = this.comboBoxEditFooterPlacement.SelectedItem as StringTagItem<Positioning>;

                if (tag != null)
                {
                    result = tag.Tag;
                }

                return result;
            }
        }

        /// <summary>
        /// If the popup is dismissed without OK, this dialog stays open and _applyStyle keeps its
        /// previous value.
        /// </summary>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            using (ApplyResultSettingsPopup popup = new ApplyResultSettingsPopup())
            {
                if (popup.ShowDialog() == DialogResult.OK)
                {
                    // The style is stored before DialogResult is set, so it is already in place
                    // once the dialog closes.
                    this._applyStyle = popup.ApplyStyle;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        #region Private
        private EApplyStyle _applyStyle = EApplyStyle.Reports;
        /// <summary>
        /// This holds one color array per font editor, title first then footer, and the color
        /// handler is initialized with it.
        /// </summary>
        private readonly List<Color[]> _colors = new List<Color[]>();
        #endregion
    }
}
