/*
 * Toolbar button named Copy that runs a CopyCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class CopyToolItem : ToolBarItemBase
    {
        public CopyToolItem()
        {
            CommandHandler = new CopyCommandHandler();
            Name = "Copy";
        }
    }
}
