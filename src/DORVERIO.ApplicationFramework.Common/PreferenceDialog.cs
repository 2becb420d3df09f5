using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace DORVERIO.ApplicationFramework.Common
{
    /// <summary>
    /// XtraForm based dialog displaying the preference pages of an IPreferencePageManager.
    /// </summary>
    public partial class PreferenceDialog : XtraForm
    {
        #region Private Members

        Bitmap listBoxBackgroundImage_ = new Bitmap(1, 1);

        /// <summary>
        /// List of all groups that have been rendered.
        /// </summary>
        IDictionary<Guid, LayoutControlGroup> createdGroups_ = new Dictionary<Guid, LayoutControlGroup>();

        /// <summary>
        /// The page currently being worked with by the user.
        /// </summary>
        IPreferencePage activePage_ = null;

        /// <summary>
        /// List of all page states that have been saved.
        /// </summary>
        IDictionary<Guid, IDictionary<string, object>> savedStates_ = new Dictionary<Guid, IDictionary<string, object>>();

        /// <summary>
        /// Empty space item added at the end of the displayed page; it is removed again
        /// when another page is selected.
        /// </summary>
        EmptySpaceItem emptySpaceItem_ = null;


        /// <summary>
        /// Container used to store the contents of any page categories being placed into the category box.
        /// </summary>
        private class PageCategory
        {
            private IPreferencePage page_;

            public IPreferencePage Page
            {
                get { return page_; }
            }

            public PageCategory(IPreferencePage page)
            {
                page_ = page;
            }

            /// <summary>
            /// A list box shows an item through ToString, so a PageCategory appears under its
            /// page's Name.
            /// </summary>
            public override string ToString()
            {
                return page_.Name;
            }
        }

        /// <summary>
        /// The preference page manager associated with this dialog (at creation).
        /// </summary>
        IPreferencePageManager pageManager_ = null;

        #endregion //Private Members 

        private PreferenceDialog()
            : this(null)
        { }

        public PreferenceDialog(IPreferencePageManager pageManager)
        {
            InitializeComponent();

            pageManager_ = pageManager;

            if (pageManager_ != null)
            {
                this.Text = pageManager_.Caption;
                this.buttonOK_.Text = pageManager_.OkButtonCaption;
                this.buttonCancel_.Text = pageManager_.CancelButtonCaption;
            }
        }

        private void PreferenceDialog_Load(object sender, EventArgs e)
        {            
            // Set the listBox background image according to skin.
            SetListBoxBackGroundForSkin(DevExpress.Skins.SkinManager.Default.Skins[DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName]);

            // Clear all options...
            listBoxCategories_.Items.Clear();
            // Without a manager the category list stays empty.
            if (pageManager_ == null)
                return;

            // ...and add all visible ones back in.
            foreach (IPreferencePage page in pageManager_.Pages)
                if (page.MayBeShown)
                    listBoxCategories_.Items.Add(page);
        }

        private void SetListBoxBackGroundForSkin(SkinContainer skinContainer)
        {
            // EndUpdate is in the finally block, so the early return after a skin image is found
            // still ends the update.
            listBoxCategories_.BeginUpdate();
            try
            {
                Skin skin = skinContainer.CommonSkin;
                if (skin != null)
                {
                    foreach (var element in skin.GetElements())
                    {
                        // The first "Form" element that has an image wins. The return skips the
                        // plain colour fallback below.
                        if (element.ElementName == "Form" && element.Image != null)
                        {
                            // Apply image to skin list box background image...
                            listBoxCategories_.BackgroundImage = element.Image.Image;

                            // ...and background image layout
                            switch (element.Image.Stretch)
                            {
                                case SkinImageStretch.Tile:
                                    listBoxCategories_.BackgroundImageLayout = ImageLayout.Tile;
                                    break;
                                case SkinImageStretch.NoResize:
                                    listBoxCategories_.BackgroundImageLayout = ImageLayout.None;
                                    break;
                                case SkinImageStretch.Stretch:
                                    listBoxCategories_.BackgroundImageLayout = ImageLayout.Stretch;
                                    break;
                            }

                            return;
                        }
                    }
                }
                // Fallback: the 1x1 bitmap gets the skin's Control colour and is tiled, which
                // gives a solid background.
                listBoxBackgroundImage_.SetPixel(0, 0, skinContainer.CommonSkin.Colors["Control"]);
                listBoxCategories_.BackgroundImage = listBoxBackgroundImage_;
                listBoxCategories_.BackgroundImageLayout = ImageLayout.Tile;                    
            }
            finally
            {
                listBoxCategories_.EndUpdate();
            }
            
        }

        private void listBoxCategories__SelectedValueChanged(object sender, EventArgs e)
        {            
            // Save off the state of groups on active page.
            SaveActivePageState();

            if (activePage_ != null)
            {
                // Remove all previous groups from LayoutControl...
                foreach (IPreferenceGroup group in activePage_.Groups)
                    if (createdGroups_.ContainsKey(group.Id))
                        createdGroups_[group.Id].HideToCustomization();

                // ...and remove dangling EmptySpaceItem too.
                if (emptySpaceItem_ != null)
                {
                    // The item is removed and disposed so that the assertion in ShowPage holds,
                    // leaving one empty item per shown page.
                    layoutControlGroupPage_.Remove(emptySpaceItem_);
                    emptySpaceItem_.Dispose();
                    emptySpaceItem_ = null;
                }
            }

            // Show page...
            if (listBoxCategories_.SelectedItem != null)
                ShowPage(listBoxCategories_.SelectedItem as IPreferencePage);
        }

        private void SaveActivePageState()
        {
            if (activePage_ != null)
                foreach (IPreferenceGroup group in activePage_.Groups)
                    group.SaveState(FindPropertyBagForGroup(group));
        }

        /// <summary>
        /// Display a specific page's contents.
        /// </summary>
        /// <param name="page"> The page to display.</param>
        private void ShowPage(IPreferencePage page)
        {
            // activePage_ is set first, so the next selection change hides and saves this page.
            activePage_ = page;
            layoutControl_.BeginUpdate();
            try
            {
                // Synchronize the group name with the name of the page.
                layoutControlGroupPage_.Text = page.Caption;
                layoutControlGroupPage_.CaptionImage = page.CaptionImage;

                // Show the current groups...
                foreach (IPreferenceGroup group in page.Groups)
                    if (group.MayBeShown)
                        ShowGroup(group);

                // As it turns out, having empty space in the LayoutControl looks better.
                Debug.Assert(emptySpaceItem_ == null);
                emptySpaceItem_ = new EmptySpaceItem(layoutControlGroupPage_);
                layoutControlGroupPage_.AddItem(emptySpaceItem_);
            }
            finally
            {
                layoutControl_.EndUpdate();
            }
        }

        /// <summary>
        /// Add a group as declared in a plugin to the page currently being viewed.
        /// </summary>
        /// <param name="group"> The group to add.</param>
        private void ShowGroup(IPreferenceGroup group)
        {
            // Have to find group in "created" hash...
            if (!createdGroups_.ContainsKey(group.Id))
            {
                // Have to swap the default font with the preferred for the dialog:
                var renderedGroup = layoutControlGroupPage_.AddGroup(group.Caption);
                // The group is stored as soon as it is created, so a later visit restores it
                // instead of adding a second one.
                createdGroups_.Add(group.Id, renderedGroup);
                renderedGroup.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                renderedGroup.AppearanceGroup.Options.UseFont = true;
                renderedGroup.ExpandOnDoubleClick = true;
                renderedGroup.ExpandButtonVisible = true;
                renderedGroup.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
                renderedGroup.Size = new Size(renderedGroup.Width, 55);
                // RenderGroup runs once per group Id for the life of the dialog. Later visits to
                // the page restore the hidden group instead.
                group.RenderGroup(renderedGroup);
            }
            else
                createdGroups_[group.Id].RestoreFromCustomization(layoutControlGroupPage_);
        }

        /// <summary>
        /// Find a property bag for the specified preference group.
        /// </summary>
        /// <param name="group"> The group to find a bag for.</param>
        /// <returns> A property bag associated with the specified preference group.</returns>
        IDictionary<string, object> FindPropertyBagForGroup(IPreferenceGroup group)
        {
            if (!savedStates_.ContainsKey(group.Id))
                savedStates_.Add(group.Id, new Dictionary<string, object>());
            // A bag is created on first use and reused from then on, keyed by group Id.
            return savedStates_[group.Id];
        }

        private void PreferenceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel skips both the check and the commit, so nothing the user entered is applied.
            if (DialogResult == DialogResult.Cancel)
                return;

            // Save off the currently visible page...
            SaveActivePageState();

            // Verify that all pages may be stored...
            bool noErrorsInPages = true;
            IPreferencePage firstErrorPage = null;
            IDictionary<string, IEnumerable<string>> errors = new Dictionary<string, IEnumerable<string>>();
            foreach (IPreferencePage page in pageManager_.Pages)
            {
                // Gather a list of validation errors to display (if any).
                IList<string> theseErrors = new List<string>();

                foreach (IPreferenceGroup group in page.Groups)
                {
                    IEnumerable<string> messages = null;
                    // A group that never saved state is checked against an empty bag, so CanCommit
                    // sees no values for it.
                    IDictionary<string, object> bag = savedStates_.ContainsKey(group.Id) ? savedStates_[group.Id] : new Dictionary<string, object>();
                    if (!group.CanCommit(bag, out messages))
                    {
                        noErrorsInPages = false;
                        if (firstErrorPage == null)
                            firstErrorPage = page;

                        foreach (string message in messages)
                            theseErrors.Add(message);
                    }
                }

                if (theseErrors.Count > 0)
                    errors.Add(page.Caption, theseErrors);
            }

            // Set the default close state.
            e.Cancel = !noErrorsInPages;

            if (noErrorsInPages)
                return;
            
            DisplayConfigurationErrors(errors, firstErrorPage);
        }

        /// <summary>
        /// Displays configuration errors caused by one or more IPreferenceGroups 
        /// refusing to Commit.
        /// </summary>
        /// <param name="errors"> List of errors to display.</param>
        /// <param name="firstError"> Page where the first error was found (selected after the modal dialog closes).</param>
        private void DisplayConfigurationErrors(IDictionary<string, IEnumerable<string>> errors, IPreferencePage firstError)
        {
            // Display an informative dialog...
            PreferenceErrorsDialog dialog = new PreferenceErrorsDialog(pageManager_, errors);
            dialog.ShowDialog(this);

            // ...and select the page where the first error was found.
            this.listBoxCategories_.SelectedItem = firstError;
        }

        private void PreferenceDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This point is only reached when FormClosing did not cancel the close, so every group
            // has passed CanCommit.
            if (DialogResult == DialogResult.Cancel)
                return;

            // Iterate over all pages/groups again...
            foreach (IPreferencePage page in pageManager_.Pages)
                foreach (IPreferenceGroup group in page.Groups)
                    if (savedStates_.ContainsKey(group.Id))
                        group.Commit(FindPropertyBagForGroup(group));
        }
    }
}
