/*
 * Plain menu entry named "Exit" that runs the exit handler when clicked and has no shortcut.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExitMenuItem : MenuBase
    {
        public ExitMenuItem()
        {
            CommandHandler = new ExitCommandHandler();                
            Name = "Exit";
        }
    }
}
