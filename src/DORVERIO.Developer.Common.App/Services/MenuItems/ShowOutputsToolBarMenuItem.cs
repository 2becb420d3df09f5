/*
 * Check entry named "Output" whose toolbar handler is built for EToolBar.Outputs; its checked
 * state is refreshed from that handler on Update.
 */
namespace DORVERIO.Developer.Common.App.Services.MenuItems
{    
    using DORVERIO.Developer.Common.App.CommandHandlers;

    public class ShowOutputsToolBarMenuItem : CheckMenuBase
    {
        public ShowOutputsToolBarMenuItem()
        {
            CommandHandler = new ShowToolBarMenuCommandHandler(EToolBar.Outputs);
            Name = "Output";
        }
    }
}
