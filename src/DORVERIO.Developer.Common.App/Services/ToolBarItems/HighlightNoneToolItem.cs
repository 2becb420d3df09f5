/*
 * Check item named Disable that runs its own ChangeHighlightingCommandHandler on every click.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class HighlightNoneToolItem : CheckToolBarBase
    {
        public HighlightNoneToolItem()
        {
            CommandHandler = new ChangeHighlightingCommandHandler();
            Name = "Disable";
        }
    }
}
