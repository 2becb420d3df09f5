/*
 * Menu entry named "Replace" and bound to Ctrl+H that runs the replace handler when clicked; its
 * name keys the caption.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ReplaceMenuItem : MenuBase
    {
        public ReplaceMenuItem()
        {
            CommandHandler = new ReplaceCommandHandler();
            Name = "Replace";
            Shortcut = Keys.H | Keys.Control;
        }
    }
}
