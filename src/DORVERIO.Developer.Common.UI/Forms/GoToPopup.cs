using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Popup asking for the line (and column) to go to in the text editor.
    /// </summary>
    public partial class GoToPopup : BaseForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GoToPopup()
        {
            InitializeComponent();
            _lblLine.Text = LabelText(ETextResource.Line, _lblLine.Text);
            _buttonOK.Text = LabelText(ETextResource.OK, _buttonOK.Text);
            _buttonCancel.Text = LabelText(ETextResource.Cancel, _buttonCancel.Text);
        }

        /// <summary>
        /// Gets or sets the line number (1 is the first line).
        /// </summary>
        public int LineNumber
        {
            get { return (int)_spinLine.Value; }
            // Clamped to the spinner's range 1 to int.MaxValue, so 0 or -5 becomes 1.
            set { _spinLine.Value = Math.Max(_spinLine.Properties.MinValue, Math.Min(_spinLine.Properties.MaxValue, value)); }
        }

        /// <summary>
        /// Gets or sets the column in the line (0 is the first column).
        /// </summary>
        public int Position
        {
            get { return (int)_spinPosition.Value; }
            // Clamped to 0 to int.MaxValue, so -3 becomes 0.
            set { _spinPosition.Value = Math.Max(_spinPosition.Properties.MinValue, Math.Min(_spinPosition.Properties.MaxValue, value)); }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The whole number is selected, so typing replaces it instead of adding digits.
            _spinLine.Select(0, _spinLine.Text.Length);
            _spinLine.Focus();
        }
    }
}
