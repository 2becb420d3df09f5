/*
 * Menu entry named "Undo" on Ctrl+Z that runs the undo handler when clicked; its name keys the
 * caption lookup.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class UndoMenuItem : MenuBase
    {
        public UndoMenuItem()
        {
            CommandHandler = new UndoCommandHandler();
            Name = "Undo";
            Shortcut = Keys.Z | Keys.Control;            
        }
    }
}
