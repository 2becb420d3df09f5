/*
 * Toolbar button named Redo that runs a RedoCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class RedoToolItem : ToolBarItemBase
    {
        public RedoToolItem()
        {
            CommandHandler = new RedoCommandHandler();
            Name = "Redo";
        }
    }
}
