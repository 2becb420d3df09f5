/*
 * Check entry named "Autosuggest" that has CanPressDown set; its enabled, checked and visible
 * state is read from the autosuggest handler on every Update.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class AutosuggestMenuItem : CheckMenuBase
    {
        public AutosuggestMenuItem()
        {
            CommandHandler = new AutosuggestMenuCommandHandler();
            Name = "Autosuggest";
            CanPressDown = true;
        }
    }
}
