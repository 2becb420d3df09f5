/*
 * Root menu named "View". Either constructor ends in Init, and the overload hands its child menu
 * items to RootMenuBase first.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ViewRootMenuItem : RootMenuBase
    {
        public ViewRootMenuItem()
        {
            Init();
        }

        public ViewRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "View"; 
        }
    }
}
