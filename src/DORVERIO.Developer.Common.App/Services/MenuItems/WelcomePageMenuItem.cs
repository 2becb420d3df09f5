/*
 * Menu entry named "Welcome page", with the space, bound to F9, which runs a
 * WelcomePageCommandHandler.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class WelcomePageMenuItem : MenuBase
    {
        public WelcomePageMenuItem()
        {
            CommandHandler = new WelcomePageCommandHandler();
            Name = "Welcome page";
            Shortcut = Keys.F9;
        }
    }
}
