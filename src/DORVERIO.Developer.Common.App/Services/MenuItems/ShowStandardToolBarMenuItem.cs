/*
 * Check entry named "Standard" whose toolbar handler targets EToolBar.Standard; Update reads its
 * enabled, checked and visible state from that handler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ShowStandardToolBarMenuItem : CheckMenuBase
    {
        public ShowStandardToolBarMenuItem()
        {
            CommandHandler = new ShowToolBarMenuCommandHandler(EToolBar.Standard);
            Name = "Standard";            
        }
    }
}
