/*
 * Menu entry named "GoToVariable" that starts a new group and runs the go-to-variable handler on
 * click, with no shortcut.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class GoToVariableMenuItem : MenuBase
    {
        public GoToVariableMenuItem()
        {
            CommandHandler = new GoToVariableCommandHandler();
            Name = "GoToVariable";
            StartNewGroup = true;
        }
    }
}
