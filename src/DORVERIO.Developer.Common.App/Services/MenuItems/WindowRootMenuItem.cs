/*
 * Root menu named "Window". Both constructors end in Init, so the name is set whether or not child
 * menu items go to RootMenuBase.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class WindowRootMenuItem : RootMenuBase
    {
        public WindowRootMenuItem()
        {
            Init();  
        }

        public WindowRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Window";
        }
    }
}
