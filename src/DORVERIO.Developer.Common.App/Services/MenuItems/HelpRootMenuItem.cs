/*
 * Root menu named "Help". Both constructors end in Init, and the overload hands its child menu
 * items to RootMenuBase first.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class HelpRootMenuItem : RootMenuBase
    {
        public HelpRootMenuItem()
        {
            Init();
        }

        public HelpRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Help";
        }
    }
}
