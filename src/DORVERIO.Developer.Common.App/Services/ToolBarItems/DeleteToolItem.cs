/*
 * Toolbar button named Delete that runs a DeleteCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class DeleteToolItem : ToolBarItemBase
    {
        public DeleteToolItem()
        {
            CommandHandler = new DeleteCommandHandler();
            Name = "Delete";
        }
    }
}
