namespace DORVERIO.ApplicationFramework.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    
    /// <summary>
    /// Dialog popped up to indicate validation errors in a <see cref="PreferenceDialog"/>.
    /// </summary>
    public partial class PreferenceErrorsDialog : XtraForm
    {
        /// <summary>
        /// Indicates whether the errors are expanded or hidden from view.
        /// </summary>
        bool detailsShowing_ = false;

        /// <summary>
        /// Default constructor not intended for use.
        /// </summary>
        PreferenceErrorsDialog()
            : this(null, null)
        { }

        /// <summary>
        /// Main application constructor.
        /// </summary>
        /// <param name="pageManager">Pages being displayed in the <see cref="PreferenceDialog"/>.</param>
        /// <param name="errors">Errors to display in the error dialog.</param>
        internal PreferenceErrorsDialog(IPreferencePageManager pageManager, IDictionary<string, IEnumerable<string>> errors)
        {
            // When errors is null, only the designer layout is built and pageManager is never
            // read, so the parameterless constructor can pass two nulls.
            InitializeComponent();

            // Exit if there are no errors to show.
            if (errors == null)
                return;

            // Set the labels on the informative controls.
            this.Text = pageManager.ErrorCaption;
            this.labelControlErrors.Text = pageManager.ErrorMessage;

            // Subtract out the height of the details region so the "default view" will work out to the right display size.
            this.Height -= layoutControlErrors.Height;

            // Set up buttons.
            this.simpleButtonDetails.Text = pageManager.DetailsButtonCaption;
            this.simpleButtonOK.Text = pageManager.OkButtonCaption;

            // Details are hidden initially.
            this.layoutControlErrors.Visible = false;

            // Each key becomes one group caption and each of its strings one label; a key with an
            // empty sequence still adds an empty group.
            foreach (KeyValuePair<string, IEnumerable<string>> err in errors)
                AddErrorGroup(err.Key, err.Value);
        }

        /// <summary>
        /// Add an error group (bucket where all errors of a specific page will go).
        /// </summary>
        /// <param name="caption">Caption of the group.</param>
        /// <param name="errors">All errors in the enumeration.</param>
        private void AddErrorGroup(string caption, IEnumerable<string> errors)
        {
            var group = this.layoutControlGroup1.AddGroup(caption);
            group.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            group.AppearanceGroup.Options.UseFont = true;
            // Groups cannot be collapsed, so every error stays visible once details are shown.
            group.ExpandOnDoubleClick = false;
            group.ExpandButtonVisible = false;
            // Each group is set to 55 high and keeps its current width.
            group.Size = new Size(group.Width, 55);
            BaseLayoutItem controlAdded = null;
            foreach (var error in errors)
            {
                LabelControl label = new LabelControl();
                label.Text = error;
                controlAdded = group.AddItem(new LayoutControlItem(this.layoutControlErrors, label));
                controlAdded.TextVisible = false;
            }
        }

        /// <summary>
        /// Resize the dialog according to the details being displayed/hidden.
        /// </summary>
        private void simpleButtonDetails_Click(object sender, EventArgs e)
        {
            // Height moves by the errors region height, undoing or redoing the constructor's
            // subtraction: the region is 100 high, so the form starts 100 shorter and each show
            // adds those 100 back.
            this.detailsShowing_ = !this.detailsShowing_;
            if (this.detailsShowing_)
            {
                this.Height += this.layoutControlErrors.Height;
                this.layoutControlErrors.Visible = true;
                simpleButtonDetails.Image = Properties.Resources.HideDetail;
            }
            else
            {
                this.Height -= this.layoutControlErrors.Height;
                this.layoutControlErrors.Visible = false;
                simpleButtonDetails.Image = Properties.Resources.ShowDetail;
            }
        }
    }
}
