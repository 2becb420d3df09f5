using GlobalSettings.PluginManager;

using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Implements the plugin manager Form command.
    /// </summary>
    public class RunPluginManagerHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            // Shown modally, so the command returns only after the plugin manager is closed.
            PluginManagerForm pm = new PluginManagerForm();
            pm.ShowDialog();
        }
    } // End Class
}
