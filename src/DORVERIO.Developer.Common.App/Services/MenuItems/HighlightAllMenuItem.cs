using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// The menu to the Highlight All event
    /// </summary>
    public class HighlightAllMenuItem : CheckMenuBase
    {
        public HighlightAllMenuItem()
        {
            // A check item; clicks go to the handler that changes highlighting.
            CommandHandler = new ChangeHighlightingCommandHandler();
            Name = "Enable";
        }
    }
}
