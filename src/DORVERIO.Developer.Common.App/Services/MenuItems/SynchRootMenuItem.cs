/*
 * Root menu named "Synch". Both constructors end in Init, and the overload hands its child menu
 * items to RootMenuBase first.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class SynchRootMenuItem : RootMenuBase
    {
        public SynchRootMenuItem()
        {
            Init();  
        }

        public SynchRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Synch";
        }
    }
}
