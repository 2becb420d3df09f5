/*
 * Toolbar button named FontIncrease, starting a new group, that runs a FontCommandHandler
 * constructed with true.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class FontIncreaseToolItem : ToolBarItemBase
    {
        public FontIncreaseToolItem()
        {
            CommandHandler = new FontCommandHandler(true);
            Name = "FontIncrease";
            StartNewGroup = true;
        }
    }
}
