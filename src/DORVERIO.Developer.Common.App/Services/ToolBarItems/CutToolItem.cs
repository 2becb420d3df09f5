/*
 * Toolbar button named Cut, starting a new group, that runs a CutCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class CutToolItem : ToolBarItemBase
    {
        public CutToolItem()
        {
            CommandHandler = new CutCommandHandler();
            Name = "Cut";
            StartNewGroup = true;
        }
    }
}
