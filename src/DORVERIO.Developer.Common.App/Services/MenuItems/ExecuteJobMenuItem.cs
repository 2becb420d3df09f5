/*
 * Menu entry bound to F5 that runs an ExecuteJobCommandHandler built around the DiamondJobManager
 * passed in by the caller, so each instance is tied to that one manager.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExecuteJobMenuItem : MenuBase
    {
        public ExecuteJobMenuItem(DiamondJobManager jobManager)
        {
            CommandHandler = new ExecuteJobCommandHandler(jobManager);
            Name = "ExecuteJob";
            Shortcut = Keys.F5;
        }
    }
}
