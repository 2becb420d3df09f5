using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// The menu item to Preferences event
    /// </summary>
    public class PreferencesMenuItem : MenuBase
    {
        public PreferencesMenuItem()
        {
            CommandHandler = new OptionsPreferencesHandler();
            Name = "Preferences";
            // In a root menu, a separator is drawn before this item.
            StartNewGroup = true;
        }
    }
}
