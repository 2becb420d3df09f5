/*
 * Toggle-style toolbar button named ShowLineNumbers whose ShowLineNumbersMenuCommandHandler
 * supplies its pressed state and handles clicks.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ShowLineNumbersToolItem : ToolBarItemBase
    {
        public ShowLineNumbersToolItem()
        {
            CommandHandler = new ShowLineNumbersMenuCommandHandler();
            Name = "ShowLineNumbers";
            CanPressDown = true;
        }
    }
}
