/*
 * Plain menu entry named "Help" that runs the help command handler on click and has no shortcut.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class HelpMenuItem : MenuBase
    {
        public HelpMenuItem()
        {
            CommandHandler = new HelpCommandHandler();
            Name = "Help";
        }
    }
}
