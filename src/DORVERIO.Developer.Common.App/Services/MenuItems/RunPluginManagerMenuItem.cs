/*
 * Menu entry named "RunPluginManager" that starts a new group and runs its plugin manager handler
 * on click, with no shortcut.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class RunPluginManagerMenuItem : MenuBase
    {
        public RunPluginManagerMenuItem()
        {
            CommandHandler = new RunPluginManagerHandler();            
            Name = "RunPluginManager";
            StartNewGroup = true;
        }
    }
}
