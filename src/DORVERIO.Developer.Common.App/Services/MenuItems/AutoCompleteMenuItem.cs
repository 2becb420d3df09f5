/*
 * Check entry named "AutoComplete" that is bound to the code completion handler and has
 * CanPressDown set; Update refreshes its checked state from that handler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class AutoCompleteMenuItem : CheckMenuBase
    {
        public AutoCompleteMenuItem()
        {
            CommandHandler = new CodeCompletionMenuCommandHandler();
            Name = "AutoComplete";
            CanPressDown = true;
        }
    }
}
