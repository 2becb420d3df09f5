/*
 * Check item named Enable that runs its own ChangeHighlightingCommandHandler on every click.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class HighlightAllToolItem :CheckToolBarBase
    {
        public HighlightAllToolItem()
        {
            CommandHandler = new ChangeHighlightingCommandHandler();
            Name = "Enable";
        }
    }
}
