using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Asks the user to confirm a change, for this item or for all items: Yes, Yes to all, No, No to all.
    /// </summary>
    public partial class ConfirmationDialog : BaseForm
    {
        /// <summary>
        /// Stays Unknown until a button calls Answer; closing by the title bar or Escape leaves it
        /// there.
        /// </summary>
        private EConfirmResult _result = EConfirmResult.Unknown;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caption">Title of the dialog.</param>
        /// <param name="message">The question to confirm.</param>
        public ConfirmationDialog(string caption, string message)
        {
            InitializeComponent();
            // Null caption or message is shown as empty text rather than passed to the controls.
            Text = caption ?? String.Empty;
            _labelMessage.Text = message ?? String.Empty;
        }

        /// <summary>
        /// Gets the user's answer; closing the dialog otherwise counts as No.
        /// </summary>
        public EConfirmResult Result
        {
            get { return _result == EConfirmResult.Unknown ? EConfirmResult.No : _result; }
        }

        private void _buttonYes_Click(object sender, EventArgs e) { Answer(EConfirmResult.Yes); }

        private void _buttonYesToAll_Click(object sender, EventArgs e) { Answer(EConfirmResult.YesToAll); }

        private void _buttonNo_Click(object sender, EventArgs e) { Answer(EConfirmResult.No); }

        private void _buttonNoToAll_Click(object sender, EventArgs e) { Answer(EConfirmResult.NoToAll); }

        private void Answer(EConfirmResult result)
        {
            _result = result;
            // Callers reading only DialogResult see Yes or No and lose the "to all" part; Result
            // keeps it.
            DialogResult = result == EConfirmResult.Yes || result == EConfirmResult.YesToAll ? DialogResult.Yes : DialogResult.No;
            // _result is set before Close so Result is already right when the dialog returns.
            Close();
        }
    }
}
