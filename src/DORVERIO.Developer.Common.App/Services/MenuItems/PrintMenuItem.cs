/*
 * Menu entry named "Print" on Ctrl+P that starts a new group; clicks run the print handler, and
 * the name keys the caption.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using System.Windows.Forms;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class PrintMenuItem : MenuBase
    {
        public PrintMenuItem()
        {
            CommandHandler = new PrintCommandHandler();
            Name = "Print";
            StartNewGroup = true;
            Shortcut = Keys.P | Keys.Control;            
        }
    }
}
