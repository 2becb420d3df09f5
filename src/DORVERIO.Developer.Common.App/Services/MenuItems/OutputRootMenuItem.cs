/*
 * Root menu named "Output". Both constructors end in Init, and the overload first passes its child
 * menu items to RootMenuBase.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class OutputRootMenuItem : RootMenuBase
    {
        public OutputRootMenuItem()
        {
            Init();
        }

        public OutputRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Output";
        }
    }
}
