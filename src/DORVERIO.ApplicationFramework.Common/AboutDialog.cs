/*
 * Builds an About form from one ISupplyAboutInformation. The constructor copies the supplier's
 * texts into the labels, fills the assembly list from LoadAssemblies and lines the supplier's
 * extra buttons up along the bottom. The same info_ and assemblies_ are read again later.
 * Selecting a row shows that assembly's details and file location, and Copy puts the header texts
 * plus one tab-separated line per assembly on the clipboard after the supplier has had a chance to
 * add to it. The supplier is also called back once the form has been shown.
 */
namespace DORVERIO.ApplicationFramework.Common
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// About box: shows the product, version, copyright and licence the application supplies, and its assemblies.
    /// </summary>
    public partial class AboutDialog : XtraForm
    {
        readonly ISupplyAboutInformation info_;
        readonly IList<IAssemblyInformation> assemblies_;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">The application's about information.</param>
        public AboutDialog(ISupplyAboutInformation info)
        {
            // Checked before InitializeComponent, so a null supplier fails before any control is
            // built.
            if (info == null) throw new ArgumentNullException("info");
            InitializeComponent();
            info_ = info;

            Text = "About " + info.ProductName;
            if (info.ApplicationIcon != null) Icon = info.ApplicationIcon;
            pictureBoxIcon.Image = info.ApplicationIconImage;
            labelControlProduct.Text = info.ProductName;
            labelControlVersion.Text = info.FormattedVersionAndBuild;
            labelControlCopyright.Text = info.CopyrightInformation;
            labelControlLicensee.Text = info.Licensee;
            labelControlLicense.Text = info.LicenseInformation;
            // A null or empty caption leaves the designer's OK text in place.
            if (!String.IsNullOrEmpty(info.OKButtonCaption)) simpleButtonOK.Text = info.OKButtonCaption;

            assemblies_ = LoadAssemblies(info);
            foreach (IAssemblyInformation assembly in assemblies_)
            {
                // Tag keeps the assembly object itself, so the selection handler reads it back
                // directly instead of matching rows by name.
                var item = new ListViewItem(new[] { assembly.Name, assembly.Version }) { Tag = assembly };
                listViewAssemblies.Items.Add(item);
            }

            // The application's own buttons go left of Copy, right to left.
            int right = simpleButtonCopy.Left - 6;
            if (info.ExtraButtons != null)
            {
                foreach (SimpleButton button in info.ExtraButtons)
                {
                    button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    button.Top = simpleButtonCopy.Top;
                    // For example, with Copy at Left 400 and a 75-wide button, the button is
                    // placed at Left 319 and the next one must end at 313.
                    button.Left = right - button.Width;
                    right = button.Left - 6;
                    Controls.Add(button);
                }
            }
        }

        /// <summary>
        /// The list of assemblies may fail to load (an assembly that is not there); the dialog then shows what it has.
        /// </summary>
        static IList<IAssemblyInformation> LoadAssemblies(ISupplyAboutInformation info)
        {
            try
            {
                // A null list becomes an empty one, so the constructor loop and the Copy handler
                // need no null check.
                return info.ApplicationAssemblyInformation ?? new List<IAssemblyInformation>();
            }
            catch (Exception)
            {
                return new List<IAssemblyInformation>();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Called after base.OnShown, so the supplier receives the form once it has been
            // displayed.
            info_.OnDialogShown(this);
        }

        void listViewAssemblies_SelectedIndexChanged(object sender, EventArgs e)
        {
            var assembly = listViewAssemblies.SelectedItems.Count > 0 ? listViewAssemblies.SelectedItems[0].Tag as IAssemblyInformation : null;
            // Empty when nothing is selected; otherwise the details and the file location go on
            // two lines.
            memoEditDetails.Text = assembly == null ? String.Empty : assembly.Details + Environment.NewLine + assembly.FileLocation;
        }

        void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            var text = new StringBuilder();
            text.AppendLine(info_.ProductName);
            text.AppendLine(info_.FormattedVersionAndBuild);
            text.AppendLine(info_.CopyrightInformation);
            text.AppendLine(info_.Licensee);
            text.AppendLine(info_.LicenseInformation);
            text.AppendLine();
            foreach (IAssemblyInformation assembly in assemblies_)
            {
                text.AppendLine(assembly.Name + "\t" + assembly.Version + "\t" + assembly.FileLocation);
            }
            // The supplier can append to the builder before it is turned into clipboard text.
            info_.AddExtraInformationToClipboard(text);
            Clipboard.SetText(text.ToString());
        }
    }
}
