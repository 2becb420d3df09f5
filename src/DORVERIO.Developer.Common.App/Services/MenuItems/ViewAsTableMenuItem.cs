/*
 * Plain menu entry named "ViewAsTable" with no shortcut that runs the view-as-table handler when
 * clicked.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ViewAsTableMenuItem : MenuBase
    {
        public ViewAsTableMenuItem()
        {
            CommandHandler = new ViewAsTableCommandHandler();
            Name = "ViewAsTable";
        }
    }
}
