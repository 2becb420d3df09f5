/*
 * Menu entry named "Save" on Ctrl+S that starts a new group and runs the save handler on click;
 * its name keys the caption.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class SaveMenuItem : MenuBase
    {
        public SaveMenuItem()
        {
            CommandHandler = new SaveCommandHandler();
            Name = "Save";
            StartNewGroup = true;
            Shortcut = Keys.S | Keys.Control;
        }
    }
}
