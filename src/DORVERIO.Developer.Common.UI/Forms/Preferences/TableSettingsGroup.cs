/*
 * Builds a preferences page of check boxes and color pickers for table display and significance
 * highlighting, and writes the user's changes back to the static Globals fields and to a
 * preferences handler. RenderGroup creates the controls in a fixed order inside the supplied
 * layout group, each one starting from its matching Globals value. SaveState reads those controls
 * directly, so it must run after RenderGroup. It copies changed values into the caller's
 * dictionary under States keys and updates Globals right away. Commit then pushes each recorded
 * value into the handler. The controls are owned by this object and released through Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using GlobalSettings;
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Holds one editor field per setting. The fields are null until RenderGroup runs and are read
    /// back by SaveState and Commit, so those calls need a rendered, undisposed instance.
    /// </summary>
    public class TableSettingsGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
    {
        /// <summary>
        /// Keys for the state dictionary. Commit looks each entry up by the member's ToString()
        /// name, so renaming a member changes the key Commit expects and breaks the link between
        /// saving and committing.
        /// </summary>
        private enum States { GeneralSettingIfHPL, GeneralSettingIfSIGALL, showTablePageHeader, addPercentSignToValues, showToastNotifications, tabHeadColor, tabHeadAltColor, tabDataColor, tabDataAltColor, tabTotalColor, sigPosColor, sigNegColor, sigNeuColor, sigETAColor1, sigETAColor2, sigETA };
        // Message data area.
        private readonly IGeneralPreferencesHandler _handler;
        // Control data area.
        private CheckEdit _checkButoonIfHPL;
        /// <summary>
        /// Check boxes bound to boolean Globals settings. Each is created by its Add method and
        /// compared against Globals in SaveState.
        /// </summary>
        private CheckEdit _checkButoonIfSIGALL;
        private CheckEdit _checkButtonshowTablePageHeader;
        private CheckEdit _checkButtonaddPercentSignToValues;
        private CheckEdit _checkButtonshowToastNotifications;

        /// <summary>
        /// Pickers for the table cell background colors. They are shown with the text editor
        /// hidden, so a color is chosen only through the dropdown.
        /// </summary>
        private ColorPickEdit _colorPickEditHead;
        private ColorPickEdit _colorPickEditHeadAlt;
        private ColorPickEdit _colorPickEditData;
        private ColorPickEdit _colorPickEditDataAlt;
        private ColorPickEdit _colorPickEditTotal;

        /// <summary>
        /// Pickers and a check box for significance highlighting. SaveState and Commit handle them
        /// the same way as the table colors.
        /// </summary>
        private ColorPickEdit _colorPickEditPos;
        private ColorPickEdit _colorPickEditNeg;
        private ColorPickEdit _colorPickEditNeu;
        private ColorPickEdit _colorPickEditETA1;
        private ColorPickEdit _colorPickEditETA2;
        private CheckEdit _checkButtonSigETA;

        /// <summary>
        /// Set on the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposed_;

        /// <summary>
        /// The handler is kept as given and only receives values in Commit. Id is set from a fixed
        /// literal, so every instance reports the same group identifier.
        /// </summary>
        public TableSettingsGroup(IGeneralPreferencesHandler handler)
        {
            _handler = handler;
            // Initialize the group identifier.
            Id = new Guid("{9AC7AEE7-0434-4EAD-A3D8-89138F7E846A}");
        }
        private void AddGeneralSettingIfHPL(LayoutControlGroup groupControl)
        {
            if (_checkButoonIfHPL != null)
                _checkButoonIfHPL.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButoonIfHPL = new CheckEdit();
            _checkButoonIfHPL.TabIndex = 0;
            _checkButoonIfHPL.Checked = Globals.ifHPL;
            _checkButoonIfHPL.Text = String.Empty;
            _checkButoonIfHPL.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            var defaultLayoutItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.GeneralSettingIfHPL), (Control)_checkButoonIfHPL);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Adds a labeled check box for Globals.ifSIGALL. Any earlier editor is disposed first, so
        /// rendering again replaces the field instead of leaving the old control alive. Setting the
        /// group to vertical makes AddItem put this row below the previous one.
        /// </summary>
        private void AddGeneralSettingIfSIGALL(LayoutControlGroup groupControl)
        {
            if (_checkButoonIfSIGALL != null)
                _checkButoonIfSIGALL.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButoonIfSIGALL = new CheckEdit();
            _checkButoonIfSIGALL.TabIndex = 0;
            // Starts from the live global, so the box opens showing the current setting and
            // SaveState sees no change unless the user toggles it.
            _checkButoonIfSIGALL.Checked = Globals.ifSIGALL;
            // The caption comes from the layout item label, so the box itself carries no text.
            _checkButoonIfSIGALL.Text = String.Empty;
            // The `as` cast gives null when the group's owner is not a style controller; the
            // editor then keeps its own default style.
            _checkButoonIfSIGALL.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            // The label text is looked up from resources, unlike the color rows below, which use
            // literal English captions.
            var defaultLayoutItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.GeneralSettingIfSIGALL), (Control)_checkButoonIfSIGALL);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Same construction as the other check boxes, bound to Globals.addPercentSignToValues.
        /// </summary>
        private void AddaddPercentSignToValues(LayoutControlGroup groupControl)
        {
            if (_checkButtonaddPercentSignToValues != null)
                _checkButtonaddPercentSignToValues.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButtonaddPercentSignToValues = new CheckEdit();
            _checkButtonaddPercentSignToValues.TabIndex = 0;
            _checkButtonaddPercentSignToValues.Checked = Globals.addPercentSignToValues;
            _checkButtonaddPercentSignToValues.Text = String.Empty;
            _checkButtonaddPercentSignToValues.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            var defaultLayoutItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AddPercentSignToValues), (Control)_checkButtonaddPercentSignToValues);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Same construction as the other check boxes, bound to Globals.showToastNotifications.
        /// </summary>
        private void AddshowToastNotifications(LayoutControlGroup groupControl)
        {
            if (_checkButtonshowToastNotifications != null)
                _checkButtonshowToastNotifications.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButtonshowToastNotifications = new CheckEdit();
            _checkButtonshowToastNotifications.TabIndex = 0;
            _checkButtonshowToastNotifications.Checked = Globals.showToastNotifications;
            _checkButtonshowToastNotifications.Text = String.Empty;
            _checkButtonshowToastNotifications.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            var defaultLayoutItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ShowToastNotifications), (Control)_checkButtonshowToastNotifications);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Same construction as the other check boxes, bound to Globals.showTablePageHeader.
        /// </summary>
        private void AddGeneralSettingshowTablePageHeader(LayoutControlGroup groupControl)
        {
            if (_checkButtonshowTablePageHeader != null)
                _checkButtonshowTablePageHeader.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButtonshowTablePageHeader = new CheckEdit();
            _checkButtonshowTablePageHeader.TabIndex = 0;
            _checkButtonshowTablePageHeader.Checked = Globals.showTablePageHeader;
            _checkButtonshowTablePageHeader.Text = String.Empty;
            _checkButtonshowTablePageHeader.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            var defaultLayoutItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.GeneralSettingshowTablePageHeader), (Control)_checkButtonshowTablePageHeader);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds a bold caption-only item first, passing a null control, so a section heading sits
        /// above the header-row picker. Because the heading is created here, this method must stay
        /// first among the table color rows for the heading to head that block.
        /// </summary>
        private void AddTableHeadColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditHead != null)
                _colorPickEditHead.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditHead = new ColorPickEdit();
            _colorPickEditHead.TabIndex = 0;
            // Hiding the text editor stops typed color names; the value changes only through the
            // picker.
            _colorPickEditHead.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditHead.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            // Starts from the current global so that an untouched picker compares equal in
            // SaveState.
            _colorPickEditHead.Color = Globals.tabHeadColor;
            var defaultLayoutItem1 = groupControl.AddItem("Table cells background color:", (Control)null);
            defaultLayoutItem1.AppearanceItemCaption.FontStyleDelta = FontStyle.Bold;
            defaultLayoutItem1.TextLocation = DevExpress.Utils.Locations.Left;

            var defaultLayoutItem = groupControl.AddItem("Table header row", (Control)_colorPickEditHead);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Picker for Globals.tabHeadAltColor, placed directly under the header-row picker.
        /// </summary>
        private void AddTableHeadAltColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditHeadAlt != null)
                _colorPickEditHeadAlt.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditHeadAlt = new ColorPickEdit();
            _colorPickEditHeadAlt.TabIndex = 0;
            _colorPickEditHeadAlt.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditHeadAlt.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditHeadAlt.Color = Globals.tabHeadAltColor;
            var defaultLayoutItem = groupControl.AddItem("Table header alternate row", (Control)_colorPickEditHeadAlt);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Picker for Globals.tabDataColor.
        /// </summary>
        private void AddTableDataColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditData != null)
                _colorPickEditData.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditData = new ColorPickEdit();
            _colorPickEditData.TabIndex = 0;
            _colorPickEditData.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditData.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditData.Color = Globals.tabDataColor;
            var defaultLayoutItem = groupControl.AddItem("Table data row", (Control)_colorPickEditData);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Picker for Globals.tabDataAltColor.
        /// </summary>
        private void AddTableDataAltColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditDataAlt != null)
                _colorPickEditDataAlt.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditDataAlt = new ColorPickEdit();
            _colorPickEditDataAlt.TabIndex = 0;
            _colorPickEditDataAlt.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditDataAlt.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditDataAlt.Color = Globals.tabDataAltColor;
            var defaultLayoutItem = groupControl.AddItem("Table data alternate row", (Control)_colorPickEditDataAlt);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Picker for Globals.tabTotalColor, the last row of the table color block.
        /// </summary>
        private void AddTableTotalColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditTotal != null)
                _colorPickEditTotal.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditTotal = new ColorPickEdit();
            _colorPickEditTotal.TabIndex = 0;
            _colorPickEditTotal.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditTotal.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditTotal.Color = Globals.tabTotalColor;
            var defaultLayoutItem = groupControl.AddItem("Table total row", (Control)_colorPickEditTotal);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Opens the significance block with its own bold caption-only heading, followed by the
        /// positive-significance picker.
        /// </summary>
        private void AddSigPositiveColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditPos != null)
                _colorPickEditPos.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _colorPickEditPos = new ColorPickEdit();
            _colorPickEditPos.TabIndex = 0;
            _colorPickEditPos.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditPos.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditPos.Color = Globals.sigPosColor;
            var defaultLayoutItem1 = groupControl.AddItem("Significance cells background color:", (Control)null);
            defaultLayoutItem1.AppearanceItemCaption.FontStyleDelta = FontStyle.Bold;
            defaultLayoutItem1.TextLocation = DevExpress.Utils.Locations.Left;

            var defaultLayoutItem = groupControl.AddItem("Positive significance (+)", (Control)_colorPickEditPos);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Does not set the layout type itself. It relies on the vertical setting left by
        /// AddSigPositiveColor, which RenderGroup calls just before it.
        /// </summary>
        private void AddSigNegativeColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditNeg != null)
                _colorPickEditNeg.Dispose();
            _colorPickEditNeg = new ColorPickEdit();
            _colorPickEditNeg.TabIndex = 0;
            _colorPickEditNeg.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditNeg.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditNeg.Color = Globals.sigNegColor;
            var defaultLayoutItem = groupControl.AddItem("Negative significance (-)", (Control)_colorPickEditNeg);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Like the negative picker, this depends on the vertical layout already set by an earlier
        /// Add call.
        /// </summary>
        private void AddSigNeutralColor(LayoutControlGroup groupControl)
        {
            if (_colorPickEditNeu != null)
                _colorPickEditNeu.Dispose();
            _colorPickEditNeu = new ColorPickEdit();
            _colorPickEditNeu.TabIndex = 0;
            _colorPickEditNeu.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditNeu.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditNeu.Color = Globals.sigNeuColor;
            var defaultLayoutItem = groupControl.AddItem("Significance (*)", (Control)_colorPickEditNeu);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Bound to Globals.sigETAColor1. It depends on AddSigETA having set the vertical layout
        /// just before it in RenderGroup.
        /// </summary>
        private void AddSigETAColor1(LayoutControlGroup groupControl)
        {
            if (_colorPickEditETA1 != null)
            	_colorPickEditETA1.Dispose();
            _colorPickEditETA1 = new ColorPickEdit();
            _colorPickEditETA1.TabIndex = 0;
            _colorPickEditETA1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditETA1.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditETA1.Color = Globals.sigETAColor1;
            var defaultLayoutItem = groupControl.AddItem("Significance ETA 90", (Control)_colorPickEditETA1);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Bound to Globals.sigETAColor2 and placed after the first ETA color row.
        /// </summary>
        private void AddSigETAColor2(LayoutControlGroup groupControl)
        {
            if (_colorPickEditETA2 != null)
            	_colorPickEditETA2.Dispose();
            _colorPickEditETA2 = new ColorPickEdit();
            _colorPickEditETA2.TabIndex = 0;
            _colorPickEditETA2.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _colorPickEditETA2.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            _colorPickEditETA2.Color = Globals.sigETAColor2;
            var defaultLayoutItem = groupControl.AddItem("Significance ETA 95", (Control)_colorPickEditETA2);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }
        /// <summary>
        /// Check box for Globals.sigETA. It comes before the two ETA color pickers in RenderGroup,
        /// so it appears above them.
        /// </summary>
        private void AddSigETA(LayoutControlGroup groupControl)
        {
            if (_checkButtonSigETA != null)
            	_checkButtonSigETA.Dispose();
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Vertical;
            _checkButtonSigETA = new CheckEdit();
            _checkButtonSigETA.TabIndex = 0;
            _checkButtonSigETA.Checked = Globals.sigETA;
            _checkButtonSigETA.Text = String.Empty;
            _checkButtonSigETA.StyleController = ((BaseLayoutItem)groupControl).Owner as IStyleController;
            var defaultLayoutItem = groupControl.AddItem("Show significance ETA", (Control)_checkButtonSigETA);
            defaultLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Looked up from resources on every read, so it follows the current resource text.
        /// </summary>
        public string Caption { get { return ResourceService.GetLabelText(ETextResource.TableSettingsCaption); } }

        /// <summary>
        /// Fills the supplied group with every editor on this page. The order of the Add calls
        /// below sets the row order on screen, and calling this again rebuilds each editor from the
        /// current Globals values.
        /// </summary>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");
            // The main form's font is copied to the group caption only when the form reports a
            // custom font; otherwise the group keeps its default appearance.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }
            ((LayoutGroup)groupControl).DefaultLayoutType = LayoutType.Horizontal;
            // Check box rows come first, then the table color block and the significance block,
            // each started by its bold heading.
            AddGeneralSettingIfSIGALL(groupControl);
            AddshowToastNotifications(groupControl);
            AddGeneralSettingshowTablePageHeader(groupControl);
            AddaddPercentSignToValues(groupControl);

            //:::::::::::::::::: Table : Cell ::::::::::::::::
            AddTableHeadColor(groupControl);
            AddTableHeadAltColor(groupControl);
            AddTableDataColor(groupControl);
            AddTableDataAltColor(groupControl);
            AddTableTotalColor(groupControl);

            //::::::::::::::::::::::: TableBase: Stat ::::::::::::::::
            AddSigPositiveColor(groupControl);
            AddSigNegativeColor(groupControl);
            AddSigNeutralColor(groupControl); 
            AddSigETA(groupControl);
            AddSigETAColor1(groupControl);
            AddSigETAColor2(groupControl);
        }

        /// <summary>
        /// Records what the user changed since the page was rendered. Each check compares an editor
        /// with its global, and when they differ it stores the editor's value and updates the
        /// global in the same branch. Example: toggling the percent sign from false to true stores
        /// addPercentSignToValues = true, and untouched colors add nothing. A second call with the
        /// same editor values records nothing for that setting, because the global already matches.
        /// </summary>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");
            // Cleared first so that entries from an earlier call cannot be committed again.
            stateContainer.Clear();
            SaveState(stateContainer, States.GeneralSettingIfHPL, true);
            Globals.ifHPL = true;
            // Reads the editor directly, so a null editor (RenderGroup not called, or already
            // disposed) throws a NullReferenceException here.
            if (_checkButoonIfSIGALL.Checked != Globals.ifSIGALL)
            {
                SaveState(stateContainer, States.GeneralSettingIfSIGALL, _checkButoonIfSIGALL.Checked);
                Globals.ifSIGALL = _checkButoonIfSIGALL.Checked;
            }
            if (_checkButtonshowTablePageHeader.Checked != Globals.showTablePageHeader)
            {
                SaveState(stateContainer, States.showTablePageHeader, _checkButtonshowTablePageHeader.Checked);
                Globals.showTablePageHeader = _checkButtonshowTablePageHeader.Checked;
            }
            if (_checkButtonaddPercentSignToValues.Checked != Globals.addPercentSignToValues)
            {
                SaveState(stateContainer, States.addPercentSignToValues, _checkButtonaddPercentSignToValues.Checked);
                Globals.addPercentSignToValues = _checkButtonaddPercentSignToValues.Checked;
            }
            if (_checkButtonshowToastNotifications.Checked != Globals.showToastNotifications)
            {
                SaveState(stateContainer, States.showToastNotifications, _checkButtonshowToastNotifications.Checked);
                Globals.showToastNotifications = _checkButtonshowToastNotifications.Checked;
            }

            // Color equality also compares name state, so a named color and an ARGB color with the
            // same channels count as different and get recorded.
            if (_colorPickEditHead.Color != Globals.tabHeadColor)
            {
                SaveState(stateContainer, States.tabHeadColor, _colorPickEditHead.Color);
                Globals.tabHeadColor = _colorPickEditHead.Color;
            }
            if (_colorPickEditHeadAlt.Color != Globals.tabHeadAltColor)
            {
                SaveState(stateContainer, States.tabHeadAltColor, _colorPickEditHeadAlt.Color);
                Globals.tabHeadAltColor = _colorPickEditHeadAlt.Color;
            }
            if (_colorPickEditData.Color != Globals.tabDataColor)
            {
                SaveState(stateContainer, States.tabDataColor, _colorPickEditData.Color);
                Globals.tabDataColor = _colorPickEditData.Color;
            }
            if (_colorPickEditDataAlt.Color != Globals.tabDataAltColor)
            {
                SaveState(stateContainer, States.tabDataAltColor, _colorPickEditDataAlt.Color);
                Globals.tabDataAltColor = _colorPickEditDataAlt.Color;
            }
            if (_colorPickEditTotal.Color != Globals.tabTotalColor)
            {
                SaveState(stateContainer, States.tabTotalColor, _colorPickEditTotal.Color);
                Globals.tabTotalColor = _colorPickEditTotal.Color;
            }
            if (_colorPickEditPos.Color != Globals.sigPosColor)
            {
                SaveState(stateContainer, States.sigPosColor, _colorPickEditPos.Color);
                Globals.sigPosColor = _colorPickEditPos.Color;
            }
            if (_colorPickEditNeg.Color != Globals.sigNegColor)
            {
                SaveState(stateContainer, States.sigNegColor, _colorPickEditNeg.Color);
                Globals.sigNegColor = _colorPickEditNeg.Color;
            }
            if (_colorPickEditNeu.Color != Globals.sigNeuColor)
            {
                SaveState(stateContainer, States.sigNeuColor, _colorPickEditNeu.Color);
                Globals.sigNeuColor = _colorPickEditNeu.Color;
            }
            // The ETA switch is stored in its own entry, separate from the two ETA colors.
            if (_checkButtonSigETA.Checked != Globals.sigETA)
            {
                SaveState(stateContainer, States.sigETA, _checkButtonSigETA.Checked);
                Globals.sigETA = _checkButtonSigETA.Checked;
            }
            if (_colorPickEditETA1.Color != Globals.sigETAColor1)
            {
                SaveState(stateContainer, States.sigETAColor1, _colorPickEditETA1.Color);
                Globals.sigETAColor1 = _colorPickEditETA1.Color;
            }
            if (_colorPickEditETA2.Color != Globals.sigETAColor2)
            {
                SaveState(stateContainer, States.sigETAColor2, _colorPickEditETA2.Color);
                Globals.sigETAColor2 = _colorPickEditETA2.Color;
            }
        }
        /// <summary>
        /// Pushes each recorded value into the handler. A key that is absent leaves the matching
        /// handler property unchanged. Example: a dictionary holding only tabTotalColor sets just
        /// handler.tabTotalColor. A stored value of the wrong type makes the unboxing cast throw an
        /// InvalidCastException. The Globals writes read the editors, so a present key after
        /// Dispose throws on the nulled field.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null)
                throw new ArgumentNullException("savedState");
            _handler.GeneralSettingIfHPL = true;
            Globals.ifHPL = true;
            // Keys are matched by the enum member's name string, the same form used for the States
            // entries written in SaveState.
            if (savedState.ContainsKey(States.GeneralSettingIfSIGALL.ToString()))
            {
                _handler.GeneralSettingIfSIGALL = (bool)savedState[States.GeneralSettingIfSIGALL.ToString()];
                Globals.ifSIGALL = _checkButoonIfSIGALL.Checked;
            }
            if (savedState.ContainsKey(States.showTablePageHeader.ToString()))
            {
                _handler.showTablePageHeader = (bool)savedState[States.showTablePageHeader.ToString()];
                Globals.showTablePageHeader = _checkButtonshowTablePageHeader.Checked;
            }
            if (savedState.ContainsKey(States.addPercentSignToValues.ToString()))
            {
                _handler.addPercentSignToValues = (bool)savedState[States.addPercentSignToValues.ToString()];
                Globals.addPercentSignToValues = _checkButtonaddPercentSignToValues.Checked;
            }
            if (savedState.ContainsKey(States.showToastNotifications.ToString()))
            {
                _handler.showToastNotifications = (bool)savedState[States.showToastNotifications.ToString()];
                Globals.showToastNotifications = _checkButtonshowToastNotifications.Checked;
            }
            // Color values are unboxed from object, so an entry must hold a System.Drawing.Color,
            // not a string or an ARGB integer.
            if (savedState.ContainsKey(States.tabHeadColor.ToString()))
            {
                _handler.tabHeadColor = (Color)savedState[States.tabHeadColor.ToString()];
                Globals.tabHeadColor = _colorPickEditHead.Color;
            }
            if (savedState.ContainsKey(States.tabHeadAltColor.ToString()))
            {
                _handler.tabHeadAltColor = (Color)savedState[States.tabHeadAltColor.ToString()];
                Globals.tabHeadAltColor = _colorPickEditHeadAlt.Color;
            }
            if (savedState.ContainsKey(States.tabDataColor.ToString()))
            {
                _handler.tabDataColor = (Color)savedState[States.tabDataColor.ToString()];
                Globals.tabDataColor = _colorPickEditData.Color;
            }
            if (savedState.ContainsKey(States.tabDataAltColor.ToString()))
            {
                _handler.tabDataAltColor = (System.Drawing.Color)savedState[States.tabDataAltColor.ToString()];
                Globals.tabDataAltColor = _colorPickEditDataAlt.Color;
            }
            if (savedState.ContainsKey(States.tabTotalColor.ToString()))
            {
                _handler.tabTotalColor = (System.Drawing.Color)savedState[States.tabTotalColor.ToString()];
                Globals.tabTotalColor = _colorPickEditTotal.Color;
            }
            if (savedState.ContainsKey(States.sigPosColor.ToString()))
            {
                _handler.sigPosColor = (System.Drawing.Color)savedState[States.sigPosColor.ToString()];
                Globals.sigPosColor = _colorPickEditPos.Color;
            }
            if (savedState.ContainsKey(States.sigNegColor.ToString()))
            {
                _handler.sigNegColor = (System.Drawing.Color)savedState[States.sigNegColor.ToString()];
                Globals.sigNegColor = _colorPickEditNeg.Color;
            }
            if (savedState.ContainsKey(States.sigNeuColor.ToString()))
            {
                _handler.sigNeuColor = (System.Drawing.Color)savedState[States.sigNeuColor.ToString()];
                Globals.sigNeuColor = _colorPickEditNeu.Color;
            }
            // The ETA switch is unboxed as bool, unlike the color entries around it.
            if (savedState.ContainsKey(States.sigETA.ToString()))
            {
                _handler.sigETA = (bool)savedState[States.sigETA.ToString()];
                Globals.sigETA = _checkButtonSigETA.Checked;
            }
            if (savedState.ContainsKey(States.sigETAColor1.ToString()))
            {
                _handler.sigETAColor1 = (System.Drawing.Color)savedState[States.sigETAColor1.ToString()];
                Globals.sigETAColor1 = _colorPickEditETA1.Color;
            }
            if (savedState.ContainsKey(States.sigETAColor2.ToString()))
            {
                _handler.sigETAColor2 = (System.Drawing.Color)savedState[States.sigETAColor2.ToString()];
                Globals.sigETAColor2 = _colorPickEditETA2.Color;
            }
        }

        /// <summary>
        /// Standard dispose pattern. The flag is set before any work, so a repeated or concurrent
        /// second call returns at once. Editors are released only when disposing is true, because
        /// on the finalizer path other managed objects may already be finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_checkButoonIfHPL != null)
                    {
                        // Each field is nulled after disposal, so later code can tell a released
                        // editor from a live one by its null check.
                        _checkButoonIfHPL.Dispose();
                        _checkButoonIfHPL = null;
                    }
                    if (_checkButoonIfSIGALL != null)
                    {
                        _checkButoonIfSIGALL.Dispose();
                        _checkButoonIfSIGALL = null;
                    }
                    if (_checkButtonshowTablePageHeader != null)
                    {
                        _checkButtonshowTablePageHeader.Dispose();
                        _checkButtonshowTablePageHeader = null;
                    }
                    if (_checkButtonaddPercentSignToValues != null)
                    {
                        _checkButtonaddPercentSignToValues.Dispose();
                        _checkButtonaddPercentSignToValues = null;
                    }
                    if (_checkButtonshowToastNotifications != null)
                    {
                        _checkButtonshowToastNotifications.Dispose();
                        _checkButtonshowToastNotifications = null;
                    }
                    if (_colorPickEditPos != null)
                    {
                        _colorPickEditPos.Dispose();
                        _colorPickEditPos = null;
                    }
                    if (_colorPickEditNeg != null)
                    {
                        _colorPickEditNeg.Dispose();
                        _colorPickEditNeg = null;
                    }
                    if (_colorPickEditNeu != null)
                    {
                        _colorPickEditNeu.Dispose();
                        _colorPickEditNeu = null;
                    }
                    if (_checkButtonSigETA != null)
                    {
                        _checkButtonSigETA.Dispose();
                        _checkButtonSigETA = null;
                    }
                    if (_colorPickEditETA1 != null)
                    {
                        _colorPickEditETA1.Dispose();
                        _colorPickEditETA1 = null;
                    }
                    if (_colorPickEditETA2 != null)
                    {
                        _colorPickEditETA2.Dispose();
                        _colorPickEditETA2 = null;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the editors now and removes this object from the finalization queue, since
        /// nothing is left for the finalizer to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only if Dispose was never called. It passes false, so no editor is touched from the
        /// finalizer thread.
        /// </summary>
        ~TableSettingsGroup()
        {
            Dispose(false);
        }
    }
}
