/*
 * Menu entry named Typologies that runs a TypologiesCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class TypologiesMenuItem : MenuBase
    {
        public TypologiesMenuItem()
        {
            CommandHandler = new TypologiesCommandHandler();
            Name = "Typologies";
        }
    }
}
