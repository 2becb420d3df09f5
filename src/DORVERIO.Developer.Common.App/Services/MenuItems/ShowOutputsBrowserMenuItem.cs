/*
 * Check entry named "OutputExplorer" whose handler is built around the navigation bar passed in;
 * Update sets its checked and visible state from that handler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ShowOutputsBrowserMenuItem : CheckMenuBase
    {
        public ShowOutputsBrowserMenuItem(VallenoNavigationBar explorer)
        {
            CommandHandler = new ShowOutputBrowserCommandHandler(explorer);
            Name = "OutputExplorer";
        }
    }
    
}
