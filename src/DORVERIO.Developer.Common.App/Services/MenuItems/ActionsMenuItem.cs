/*
 * Menu entry named Actions whose command handler is a NotImplementedYetCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ActionsMenuItem : MenuBase
    {
        public ActionsMenuItem()
        {
            CommandHandler = new NotImplementedYetCommandHandler();
            Name = "Actions";
        }
    }
}
