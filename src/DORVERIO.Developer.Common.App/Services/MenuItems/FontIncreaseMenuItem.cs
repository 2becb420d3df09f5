/*
 * Menu entry named "FontIncrease" that starts a new group; its font handler gets true, the
 * opposite of the false in FontDecreaseMenuItem.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class FontIncreaseMenuItem : MenuBase
    {
        public FontIncreaseMenuItem()
        {
            CommandHandler = new FontCommandHandler(true);
            Name = "FontIncrease";
            StartNewGroup = true;
        }
    }
}
