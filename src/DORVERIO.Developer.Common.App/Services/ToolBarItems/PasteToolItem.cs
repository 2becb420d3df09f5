/*
 * Toolbar button named Paste that runs a PasteCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class PasteToolItem : ToolBarItemBase
    {
        public PasteToolItem()
        {
            CommandHandler = new PasteCommandHandler();
            Name = "Paste";
        }
    }
}
