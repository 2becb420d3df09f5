/*
 * Plain menu entry named "PrintSetup" with no shortcut that sends its clicks to its command
 * handler and looks up its caption by that name.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class PrintSetupMenuItem : MenuBase
    {
        public PrintSetupMenuItem() 
        {
            CommandHandler = new NotImplementedYetCommandHandler();
            Name = "PrintSetup";            
        }
    }
}
