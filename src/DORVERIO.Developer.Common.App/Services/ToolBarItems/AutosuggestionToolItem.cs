/*
 * Toggle-style toolbar button named Autosuggest, starting a new group, whose
 * AutosuggestMenuCommandHandler supplies its pressed state and handles clicks.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class AutosuggestionToolItem : ToolBarItemBase
    {
        public AutosuggestionToolItem()
        {
            CommandHandler = new AutosuggestMenuCommandHandler();
            Name = "Autosuggest";
            StartNewGroup = true;
            CanPressDown = true;
        }
    }
}
