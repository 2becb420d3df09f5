/*
 * Toolbar button named Print, starting a new group, that runs a PrintCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class PrintToolItem : ToolBarItemBase
    {
        public PrintToolItem()
        {
            CommandHandler = new PrintCommandHandler();
            Name = "Print";
            StartNewGroup = true;
        }
    }
}
