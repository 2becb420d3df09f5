/*
 * Menu entry named "User Guide", spaces included, bound to F2, which runs a
 * UserGuideCommandHandler.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class UserGuideMenuItem : MenuBase
    {
        public UserGuideMenuItem()
        {
            CommandHandler = new UserGuideCommandHandler();
            Name = "User Guide";
            Shortcut = Keys.F2;
        }
    }
}
