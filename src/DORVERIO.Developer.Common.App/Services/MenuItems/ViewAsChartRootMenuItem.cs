/*
 * Parent menu entry named ViewAsChart that groups the child items passed in, or none; neither
 * constructor sets a command handler.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ViewAsChartRootMenuItem : RootMenuBase
    {
        public ViewAsChartRootMenuItem()
        {
            Init();
        }

        public ViewAsChartRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        void Init()
        {
            Name = "ViewAsChart";
        }
    }
}
