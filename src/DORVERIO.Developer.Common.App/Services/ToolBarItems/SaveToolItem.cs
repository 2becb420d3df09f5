/*
 * Toolbar button named Save that runs a SaveCommandHandler when clicked.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class SaveToolItem : ToolBarItemBase
    {
        public SaveToolItem()
        {
            CommandHandler = new SaveCommandHandler();
            Name = "Save";
        }
    }
}
