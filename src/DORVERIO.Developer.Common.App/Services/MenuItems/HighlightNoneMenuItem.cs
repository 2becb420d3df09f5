/*
 * Check entry named "Disable" that is bound to the highlighting-change handler; it sets neither
 * CanPressDown nor a group break.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class HighlightNoneMenuItem : CheckMenuBase
    {
        public HighlightNoneMenuItem()
        {
            CommandHandler = new ChangeHighlightingCommandHandler();
            Name = "Disable";
        }
    }
}
