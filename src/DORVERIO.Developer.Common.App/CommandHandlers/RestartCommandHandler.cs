using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that handles restarting the application.
    /// </summary>
    public class RestartCommandHandler : CommandHandlerBase
    {
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // The flag is set before Close, so it is already true while the main form is closing.
            StateManager.Instance.GlobalStateManager.IsRestarting = true;
            FormMain.Instance.Close();
        }

        #endregion
    }
}
