/*
 * Builds a preferences group with three font pickers (text, data file, window) and a skin picker,
 * and holds the user's choices until they are committed to a handler. RenderGroup must run first:
 * it creates the combo boxes, puts each font name and size pair in a panel through
 * CreateFontPanel, and then loads the handler's current fonts into them. SaveState compares what
 * the combos show with the handler's values and writes only the differing ones into a dictionary
 * keyed by the States names. Commit later reads that dictionary and pushes each entry it finds to
 * the handler. The Selected*Font properties build a font from a name combo and a size combo,
 * falling back to the handler's value.
 */
namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Globalization;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;

    using global::DORVERIO.ApplicationFramework.Common;

    using global::DORVERIO.Developer.Common.UI.Forms;
    using global::DORVERIO.Developer.Common.UI.Forms.Preferences;
    using global::DORVERIO.Developer.Common.UI.Interfaces;
    using global::DORVERIO.Developer.Common.UI.Services;

    using DevExpress.Utils;
    using DevExpress.Skins;
    using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

    /// <summary>
    /// Represents the preferences page.
    /// </summary>
    internal class SkinPreferencesGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
    {
        #region Private Enums
        /// <summary>
        /// SaveState and Commit both use these names, through ToString, as dictionary keys, so
        /// renaming a member changes the key on both sides; a dictionary filled under an old name
        /// would then not be read.
        /// </summary>
        private enum States
        {
            TextFont,
            DataFileFont,
            WindowFont,
            Skins
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Source of the current settings, used as the fallback in the font getters, and the target
        /// that Commit writes to.
        /// </summary>
        private IUIPreferencesPageHandler _handler;
        private ComboBoxEdit _comboTextFont;
        private ComboBoxEdit _comboTextFontSize;
        private ComboBoxEdit _comboDataFileFont;
        private ComboBoxEdit _comboDataFileFontSize;
        private ComboBoxEdit _comboWindowFont;
        private ComboBoxEdit _comboWindowFontSize;
        private ComboBoxEdit _comboSkins;
        /// <summary>
        /// Text of the extra first entry in the window-font list; SelectedWindowFont returns null
        /// while it is selected, and its setter selects index 0, this entry, for a null font.
        /// </summary>
        private const string WindowsDefault = "(Windows default)";
        /// <summary>
        /// Set by the first call to Dispose(bool), so any later call does nothing.
        /// </summary>
        private bool disposed_;
        #endregion
        #region Construction
        #region SkinPreferencesGroup
        /// <summary>
        /// Initializes a new instance of the <see cref="SkinPreferencesGroup" /> class.
        /// </summary>
        /// <param name="handler">Provides access to the settings used by the preference page.</param>
        public SkinPreferencesGroup(IUIPreferencesPageHandler handler)
        {
            this._handler = handler;
            // A fixed identifier, the same for every instance of this group.
            this.Id = new Guid("{1F297091-2FFC-4fc6-911A-7B3E0AD25371}");
        }
        #endregion

        #endregion

        #region PreferencesGroupBase Members

        #region Caption
        /// <summary>
        /// Gets the caption of the group.
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.Label_FontSizeAndSkin); }
        }
        #endregion

        #region Commit
        /// <summary>
        /// Used to finish the operation.
        /// </summary>
        /// <param name="savedState">A collection containing the save state of the group.</param>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            object state;

            // Every key is optional: SaveState writes only changed values, so a missing key leaves
            // that handler setting untouched. The casts expect the types SaveState stores, a Font
            // for the three font keys, and throw InvalidCastException for anything else.
            if (savedState.TryGetValue(States.TextFont.ToString(), out state))
            {
                this._handler.SelectedFont = (Font)state;
            }

            if (savedState.TryGetValue(States.DataFileFont.ToString(), out state))
            {
                this._handler.SelectedDataFont = (Font)state;
            }

            if (savedState.TryGetValue(States.WindowFont.ToString(), out state))
            {
                this._handler.SelectedWindowFont = (Font)state;
            }

            if (savedState.TryGetValue(States.Skins.ToString(), out state))
            {
                // SaveState stores the selected skin item, and AddSkins fills that list only with
                // SkinName strings.
                this._handler.SelectedSkin = (string)state;
            }
        }
        #endregion

        #region RenderGroup
        /// <summary>
        /// Renders the preferences group.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            // Uses the main form's font for the group caption only when FontSet reports one;
            // otherwise the caption keeps its own appearance.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            // These calls create the combo boxes, so they must run before the property setters
            // below, which write into those fields; they also set the order of the items in the
            // group.
            this.AddTextFont(groupControl);
            this.AddDataFileFont(groupControl);
            this.AddWindowFont(groupControl);
            this.AddSkins(groupControl);

            // Loads the handler's fonts into the combos by family name and size. The skin combo is
            // not set here because AddSkins already shows the handler's skin.
            this.SelectedFont = this._handler.SelectedFont;
            this.SelectedDataFileFont = this._handler.SelectedDataFont;
            this.SelectedWindowFont = this._handler.SelectedWindowFont;
        }
        #endregion

        #region SaveState
        /// <summary>
        /// Saves the state of the group.
        /// </summary>
        /// <param name="stateContainer">A container for storing state information.</param>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            // Removes entries from any earlier call, so afterwards the container holds only the
            // keys written below, possibly none.
            stateContainer.Clear();

            // Each font is written only when the value read back from the combos differs from the
            // handler's, so Commit touches only settings that differ.
            if (this.SelectedFont != this._handler.SelectedFont)
            {
                SaveState(stateContainer, States.TextFont, this.SelectedFont);
            }

            if (this.SelectedDataFileFont != this._handler.SelectedDataFont)
            {
                SaveState(stateContainer, States.DataFileFont, this.SelectedDataFileFont);
            }

            if (this.SelectedWindowFont != this._handler.SelectedWindowFont)
            {
                SaveState(stateContainer, States.WindowFont, this.SelectedWindowFont);
            }

            // The skin is compared as text with the handler's skin name; the stored value is the
            // selected item itself, a skin name string.
            if (this._comboSkins.SelectedItem.ToString() != this._handler.SelectedSkin)
            {
                SaveState(stateContainer, States.Skins, this._comboSkins.SelectedItem);
            }
        }
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Reads a new Font built from the text font name and size combos; if either combo has no
        /// selection or the Font cannot be built, it returns the handler's font. The setter writes
        /// the family name and size back into the two combos.
        /// </summary>
        public Font SelectedFont
        {
            get {
                    Font currentFont = null;

                    currentFont = GetFontFromNameAndSize(this._comboTextFont, this._comboTextFontSize);

                    if (currentFont == null)
                        currentFont = this._handler.SelectedFont;

                    return currentFont;
            }
            set
            {
                    this._comboTextFont.SelectedItem = value.FontFamily.Name;
                    // Size is a float, the same type that FillSizes puts in the list, for example
                    // 10F.
                    this._comboTextFontSize.SelectedItem = value.Size;
            }
         }

        /// <summary>
        /// Works like SelectedFont, but over the data file font combos and the handler's data font.
        /// </summary>
        public Font SelectedDataFileFont
        {
            get
            {
                Font currentFont = null;

                currentFont = GetFontFromNameAndSize(this._comboDataFileFont, this._comboDataFileFontSize);

                if (currentFont == null)
                    currentFont = this._handler.SelectedDataFont;

                return currentFont;
            }
            set
            {
                this._comboDataFileFont.SelectedItem = value.FontFamily.Name;
                this._comboDataFileFontSize.SelectedItem = value.Size;
            }
        }

        public Font SelectedWindowFont
        {
            get
            {
                // A missing selection or the default entry means the Windows default, reported as
                // null without falling back to the handler.
                if (this._comboWindowFont.SelectedItem == null || this._comboWindowFont.SelectedItem.ToString() == WindowsDefault) return null;

                Font currentFont = null;

                currentFont = GetFontFromNameAndSize(this._comboWindowFont, this._comboWindowFontSize);

                if (currentFont == null)
                    currentFont = this._handler.SelectedWindowFont;

                return currentFont;
            }
            set
            {
                // A null font selects index 0, the WindowsDefault entry that SetupFont adds first
                // when addDefault is true, and clears the size selection with -1.
                if (value == null)
                {
                    this._comboWindowFont.SelectedIndex = 0;
                    this._comboWindowFontSize.SelectedIndex = -1;
                }
                else
                {
                    this._comboWindowFont.SelectedItem = value.FontFamily.Name;
                    this._comboWindowFontSize.SelectedItem = value.Size;
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Adds 16 float sizes in ascending order: 8 to 12 in steps of 1 (5 entries), 14 to 28 in
        /// steps of 2 (8 entries), then 36, 48 and 72. Whole-number float counters step exactly, so
        /// the loops stop at 12 and 28.
        /// </summary>
        private static void FillSizes(ComboBoxEdit comboBox)
        {
            for (float i = 8; i <= 12; i++)
            {
                comboBox.Properties.Items.Add(i);
            }

            for (float i = 14; i <= 28; i += 2)
            {
                comboBox.Properties.Items.Add(i);
            }

            comboBox.Properties.Items.Add(36F);
            comboBox.Properties.Items.Add(48F);
            comboBox.Properties.Items.Add(72F);
        }

        #region SetupFont
        /// <summary>
        /// Sets up a font.
        /// </summary>
        /// <param name="combo">The combo.</param>
        private static void SetupFont(ComboBoxEdit combo, bool AddDefault)
        {
            // Only the family names are kept, as strings, so the collection can be disposed when
            // the loop ends.
            using (System.Drawing.Text.InstalledFontCollection collection = new InstalledFontCollection())
            {
                // Added before any family name so that it sits at index 0, which the
                // SelectedWindowFont setter relies on.
                if (AddDefault)
                    combo.Properties.Items.Add(WindowsDefault);

                // For each font family the user has installed on the system, add its name to the combobox.
                foreach (FontFamily family in collection.Families)
                {
                    combo.Properties.Items.Add(family.Name);
                }
            }
        }
        #endregion

        #region GetFontFromNameAndSize
        /// <summary>
        /// Gets the font from name and size.
        /// </summary>
        /// <param name="comboName">The combo name.</param>
        /// <param name="comboSize">Size of the combo.</param>
        private static Font GetFontFromNameAndSize(ComboBoxEdit comboName, ComboBoxEdit comboSize)
        {
            Font currentFont = null;

            // Returns null when either combo has no selection; the callers then use the handler's
            // font.
            if (comboName.SelectedItem != null && comboSize.SelectedItem != null)
            {
                try
                {
                    // The size item is turned back into a float through its text in the current
                    // culture, which is also the culture its ToString used. For example, name
                    // "Arial" and size item 12F give "12", then 12f, then an Arial 12-point Font.
                    // Any exception leaves the result null.
                    currentFont = new Font(comboName.SelectedItem.ToString(), float.Parse(comboSize.SelectedItem.ToString(), CultureInfo.CurrentCulture));
                }
                catch
                {
                }
            }
            return currentFont;
        }
        #endregion

        #region AddSkins
        /// <summary>
        /// Adds the skins.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddSkins(LayoutControlGroup groupControl)
        {
            // When RenderGroup runs again, the previous combo is released before a new one is
            // made.
            if (this._comboSkins != null)
                this._comboSkins.Dispose();

            this._comboSkins = new ComboBoxEdit();
            this._comboSkins.TabIndex = 0;
            // Disables typing, so the user can only pick one of the listed skins.
            this._comboSkins.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            // Adds one entry per skin registered with SkinManager.Default, in the order it lists
            // them.
            foreach (SkinContainer container in SkinManager.Default.Skins)
            {
                this._comboSkins.Properties.Items.Add(container.SkinName);
            }

            // Shows the handler's current skin name as the initial value.
            this._comboSkins.Text = this._handler.SelectedSkin;
            // The as cast gives null when the group's owner is not an IStyleController, and the
            // combo then has no style controller.
            this._comboSkins.StyleController = groupControl.Owner as IStyleController;

            // Places the combo in the group with a resource caption, and puts that label to its
            // left.
            var item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Label_ChooseSkin), this._comboSkins);
            item.TextLocation = Locations.Left;
        }
        #endregion

        #region AddTextFont
        /// <summary>
        /// Adds the font.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddTextFont(LayoutControlGroup groupControl)
        {
            // Releases the combos from an earlier rendering before making new ones.
            if (this._comboTextFont != null)
                this._comboTextFont.Dispose();

            if (this._comboTextFontSize != null)
                this._comboTextFontSize.Dispose();

            this._comboTextFont = new ComboBoxEdit();
            this._comboTextFontSize = new ComboBoxEdit();

            // false: the text font list has no Windows default entry.
            var comboPanel = CreateFontPanel(this._comboTextFont, this._comboTextFontSize, false);

            try
            {
                var item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Label_Font), comboPanel);
                // Once AddItem succeeds, the layout holds the panel, so the local is cleared to
                // keep the finally block from disposing it. If AddItem throws, the panel is
                // disposed there.
                comboPanel = null;
                item.TextLocation = Locations.Left;
            }
            finally
            {
                if (comboPanel != null)
                    comboPanel.Dispose();
            }
        }

        /// <summary>
        /// Same steps as AddTextFont, but for the data file font pair, with its own caption and no
        /// default entry.
        /// </summary>
        private void AddDataFileFont(LayoutControlGroup groupControl)
        {
            if (this._comboDataFileFont != null)
                this._comboDataFileFont.Dispose();

            if (this._comboDataFileFontSize != null)
                this._comboDataFileFontSize.Dispose();

            this._comboDataFileFont = new ComboBoxEdit();
            this._comboDataFileFontSize = new ComboBoxEdit();

            var comboPanel = CreateFontPanel(this._comboDataFileFont, this._comboDataFileFontSize, false);

            try
            {
                var item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Label_DataFont), comboPanel);
                comboPanel = null;
                item.TextLocation = Locations.Left;
            }
            finally
            {
                if (comboPanel != null)
                    comboPanel.Dispose();
            }
        }

        #endregion
        #region AddWindowFont
        /// <summary>
        /// Adds the window font.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddWindowFont(LayoutControlGroup groupControl)
        {
            if (this._comboWindowFont != null)
                this._comboWindowFont.Dispose();

            if (this._comboWindowFontSize != null)
                this._comboWindowFontSize.Dispose();

            this._comboWindowFont = new ComboBoxEdit();
            this._comboWindowFontSize = new ComboBoxEdit();

            // true adds the WindowsDefault entry at the top of the window font list.
            var comboPanel = CreateFontPanel(this._comboWindowFont, this._comboWindowFontSize, true);

            try
            {
                var item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Label_FormTextFont), comboPanel);
                comboPanel = null;
                item.TextLocation = Locations.Left;
            }
            finally
            {
                if (comboPanel != null)
                    comboPanel.Dispose();
            }
        }
        #endregion

        #region CreateFontPanel
        /// <summary>
        /// Disables typing in both combos, fills them with sizes and installed families, and
        /// returns a panel exactly one combo tall. The name combo fills the panel, and the size
        /// combo is fixed to the right. The caller owns the returned panel.
        /// </summary>
        private static Panel CreateFontPanel(ComboBoxEdit fontName, ComboBoxEdit fontSize, bool addDefault)
        {
            fontName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            fontSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Fill in curated point sizes.
            FillSizes(fontSize);

            SetupFont(fontName, addDefault);

            var finished = false;
            Panel comboPanel = new Panel();
            try
            {
                comboPanel.AutoSize = false;
                // Width 0 leaves the width unconstrained, while equal minimum and maximum heights
                // pin the panel to the name combo's height.
                comboPanel.MaximumSize = new Size(0, fontName.Height);
                comboPanel.MinimumSize = new Size(0, fontName.Height);

                // The size combo is docked right at 40 pixels wide.
                comboPanel.Controls.Add(fontSize);
                fontSize.Dock = DockStyle.Right;
                fontSize.Width = 40;

                comboPanel.Controls.Add(fontName);
                fontName.Dock = DockStyle.Fill;
                // WinForms docks controls from the back of the z-order forward, so bringing the
                // Fill control to the front makes it take only the space the right-docked size
                // combo leaves.
                fontName.BringToFront();
                finished = true;
            }
            finally
            {
                // The panel is disposed here only if a setup step threw; after the last step, the
                // flag lets it pass to the caller.
                if (!finished)
                    comboPanel.Dispose();
            }
            return comboPanel;
        }
        #endregion

        #endregion

        #region IDisposable Members

        #region Dispose
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or 
        /// resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether unmanaged resources should be freed.
        /// </param>
        /// <remarks>
        /// When <paramref name="disposing" /> is false, you should not reference other
        /// objects. Only unmanaged resources can be disposed of and no expected behavior
        /// is guaranteed.
        /// </remarks>
        private void Dispose(Boolean disposing)
        {
            if (!this.disposed_)
            {
                this.disposed_ = true;

                // Only the Dispose() path passes true and releases the combo boxes; the finalizer
                // passes false and touches no other objects.
                if (disposing)
                {
                    if (this._comboTextFont != null)
                    {
                        this._comboTextFont.Dispose();
                        this._comboTextFont = null;
                    }

                    if (this._comboTextFontSize != null)
                    {
                        this._comboTextFontSize.Dispose();
                        this._comboTextFontSize = null;
                    }

                    if (this._comboDataFileFont != null)
                    {
                        this._comboDataFileFont.Dispose();
                        this._comboDataFileFont = null;
                    }

                    if (this._comboDataFileFontSize != null)
                    {
                        this._comboDataFileFontSize.Dispose();
                        this._comboDataFileFontSize = null;
                    }

                    if (this._comboWindowFont != null)
                    {
                        this._comboWindowFont.Dispose();
                        this._comboWindowFont = null;
                    }

                    if (this._comboWindowFontSize != null)
                    {
                        this._comboWindowFontSize.Dispose();
                        this._comboWindowFontSize = null;
                    }

                    if (this._comboSkins != null)
                    {
                        this._comboSkins.Dispose();
                        this._comboSkins = null;
                    }
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Releases the combos, then stops the finalizer from running for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor.
        /// </summary>
        ~SkinPreferencesGroup()
        {
            // Passes false, so the finalizer only marks the instance disposed and touches no
            // managed objects.
            this.Dispose(false);
        }
        #endregion
        #endregion
    }
}
