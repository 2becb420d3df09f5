/*
 * Shows the welcome page form modally, owned by the main form. The command reports itself as
 * visible at all times.
 */
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Implements the 'WelcomePage' command.
    /// </summary>
    public class WelcomePageCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            System.Windows.Forms.Form form = StateManager.Instance.getWelcomePage2() ;
            form.ShowDialog(FormMain.Instance);
        }

        public override bool GetIsVisible(object source)
        {
            return true;
        }
    }
}
