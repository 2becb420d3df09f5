/*
 * Menu entry named "FontDecrease" whose font handler is built with false, the flag that
 * FontIncreaseMenuItem sets to true.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class FontDecreaseMenuItem : MenuBase
    {
        public FontDecreaseMenuItem()
        {
            CommandHandler = new FontCommandHandler(false);
            Name = "FontDecrease";
        }
    }
}
