/*
 * Toggle-style toolbar button named AutoComplete that runs a CodeCompletionMenuCommandHandler,
 * which also supplies its pressed state when the button is built.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class AutoCompletionToolItem : ToolBarItemBase
    {
        public AutoCompletionToolItem()
        {
            CommandHandler = new CodeCompletionMenuCommandHandler();
            Name = "AutoComplete";
            CanPressDown = true;
        }
    }
}
