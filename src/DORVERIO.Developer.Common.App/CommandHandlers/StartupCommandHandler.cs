using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref = "CommandHandlerBase" /> that handles resetting the main form location and size.
    /// </summary>
    public class StartupCommandHandler : CommandHandlerBase
    {
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            //Set the size and position
            var mainForm = FormMain.Instance;
            // Manual placement makes the form use the Location set below instead of a
            // system-chosen position.
            mainForm.StartPosition = FormStartPosition.Manual;
            mainForm.Location = GlobalStateManager.DefaultLocation;
            // The form is maximized, with the default location and size as its window bounds.
            mainForm.WindowState = FormWindowState.Maximized;
            mainForm.Size = GlobalStateManager.DefaultWindowSize;
        }

        #endregion
    }
}
