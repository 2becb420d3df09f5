/*
 * Menu entry named "Close" with Ctrl+E as its shortcut; clicks run the close command handler, and
 * the name keys its caption.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class CloseMenuItem : MenuBase
    {
        public CloseMenuItem()
        {
            CommandHandler = new CloseCommandHandler();            
            Name = "Close";
            Shortcut = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
        }
    }
}
