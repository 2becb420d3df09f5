/*
 * Menu entry named "Copy" and bound to Ctrl+C that runs the copy handler on click; the name is
 * also the key for its caption resource.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class CopyMenuItem : MenuBase
    {
        public CopyMenuItem()
        {
            CommandHandler = new CopyCommandHandler();            
            Name = "Copy";
            Shortcut = Keys.C | Keys.Control;
        }
    }
}
