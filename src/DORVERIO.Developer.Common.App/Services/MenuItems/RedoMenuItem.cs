/*
 * Menu entry named "Redo" on Ctrl+Y that runs the redo handler on click; its name keys the caption
 * lookup.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class RedoMenuItem : MenuBase
    {
        public RedoMenuItem()
        {
            CommandHandler = new RedoCommandHandler();
            Name = "Redo";
            Shortcut = Keys.Y | Keys.Control;           

        }
    }
}
