/*
 * Menu entry named "Paste" and bound to Ctrl+V that runs the paste handler on click; its name is
 * the caption resource key.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class PasteMenuItem : MenuBase
    {
        public PasteMenuItem()
        {
            CommandHandler = new PasteCommandHandler();
            Name = "Paste";
            Shortcut = Keys.V | Keys.Control;            
        }
    }
}
