/*
 * Toggle-style toolbar button named ShowSpaces, starting a new group, whose
 * ShowSpacesMenuCommandHandler supplies its pressed state and handles clicks.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ShowSpacesToolItem : ToolBarItemBase
    {
        public ShowSpacesToolItem()
        {
            CommandHandler = new ShowSpacesMenuCommandHandler();
            Name = "ShowSpaces";
            StartNewGroup = true;
            CanPressDown = true;
        }
    }
}
