using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Lists the errors or warnings that came up while work was prepared or committed.
    /// </summary>
    public partial class ErrorListDialog : BaseForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caption">Title of the dialog.</param>
        /// <param name="description">Text above the list.</param>
        /// <param name="errors">The messages to list.</param>
        public ErrorListDialog(string caption, string description, List<string> errors)
        {
            InitializeComponent();
            Text = caption ?? String.Empty;
            _labelDescription.Text = description ?? String.Empty;
            // A null list shows an empty dialog.
            if (errors != null)
            {
                foreach (string error in errors)
                {
                    _listErrors.Items.Add(error);
                }
            }
            // Resource text replaces the designer text only where the resources have one.
            _buttonCopy.Text = LabelText(ETextResource.Copy, _buttonCopy.Text);
            _buttonClose.Text = LabelText(ETextResource.Close, _buttonClose.Text);
        }

        private void _buttonCopy_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            foreach (object item in _listErrors.Items)
            {
                // Convert.ToString gives an empty line for a null item.
                lines.Add(Convert.ToString(item));
            }
            // Clipboard.SetText throws on an empty string, so an empty list leaves the clipboard
            // untouched.
            if (lines.Count > 0)
            {
                Clipboard.SetText(String.Join(Environment.NewLine, lines.ToArray()));
            }
        }
    }
}
