/*
 * Menu entry named "Cut" on Ctrl+X that starts a new group; clicks run the cut handler and the
 * name keys the caption.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class CutMenuItem : MenuBase
    {
        public CutMenuItem()
        {
            CommandHandler = new CutCommandHandler();
            Name = "Cut";
            StartNewGroup = true;
            Shortcut = Keys.X | Keys.Control;
        }
    }
}
