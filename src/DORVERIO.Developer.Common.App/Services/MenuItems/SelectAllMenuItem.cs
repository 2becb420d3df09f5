/*
 * Menu entry named "SelectAll" and bound to Ctrl+A that runs the select-all handler on click; its
 * name keys the caption.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class SelectAllMenuItem : MenuBase
    {
        public SelectAllMenuItem()
        {
            CommandHandler = new SelectAllCommandHandler();
            Name = "SelectAll";
            Shortcut = Keys.A | Keys.Control;
        }
    }
}
