/*
 * Menu entry named "Find" on Ctrl+F that starts a new group and runs the find handler on click;
 * its name keys the caption.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class FindMenuItem : MenuBase
    {
        public FindMenuItem()
        {
            CommandHandler = new FindCommandHandler();
            Name = "Find";
            Shortcut = Keys.F | Keys.Control;
            StartNewGroup = true;
        }
    }
}
