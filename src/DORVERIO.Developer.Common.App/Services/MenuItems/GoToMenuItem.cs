/*
 * Menu entry named "GoTo" that starts a new group and runs the go-to handler when clicked.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class GoToMenuItem : MenuBase
    {
        public GoToMenuItem()
        {
            CommandHandler = new GoToCommandHandler();
            Name = "GoTo";
            StartNewGroup = true;
        }
    }
}
