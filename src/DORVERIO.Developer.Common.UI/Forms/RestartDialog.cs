using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Tells the user that changed preferences take effect after a restart and asks whether to restart now.
    /// </summary>
    public partial class RestartDialog : BaseForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RestartDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets whether the user chose to restart the program now.
        /// </summary>
        public bool Restart
        {
            // Yes comes only from the "Restart now" button. Later, Esc or closing the window gives
            // false.
            get { return DialogResult == DialogResult.Yes; }
        }
    }
}
