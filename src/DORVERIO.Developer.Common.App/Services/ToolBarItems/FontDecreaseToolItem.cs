/*
 * Toolbar button named FontDecrease that runs a FontCommandHandler constructed with false.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class FontDecreaseToolItem : ToolBarItemBase
    {
        public FontDecreaseToolItem()
        {
            CommandHandler = new FontCommandHandler(false);
            Name = "FontDecrease";
        }
    }
}
