/*
 * Menu entry that starts a new group and whose click runs its connector command handler, with a
 * caption looked up by its name.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class RunSPSSConnectorMenuItem : MenuBase
    {
        public RunSPSSConnectorMenuItem()
        {
            CommandHandler = new RunSPSSConnectorHandler();
            Name = "RunSPSSConnector";
            StartNewGroup = true;
        }
    }
}
