/*
 * Toolbar button named Undo, starting a new group, that runs an UndoCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class UndoToolItem : ToolBarItemBase
    {
        public UndoToolItem()
        {
            CommandHandler = new UndoCommandHandler();
            Name = "Undo";
            StartNewGroup = true;
        }
    }
}
