/*
 * Plain menu entry named "About" whose clicks run the about command handler; the name also keys
 * its caption.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class AboutMenuItem : MenuBase
    {
        public AboutMenuItem() 
        {
            CommandHandler = new AboutCommandHandler();
            Name = "About";
        }
    }
}
