/*
 * Root menu named "Tools". Both constructors end in Init, and the overload first hands its child
 * menu items to RootMenuBase.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ToolsRootMenuItem : RootMenuBase
    {
        public ToolsRootMenuItem()
        {
            Init();  
        }

        public ToolsRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Tools";
        }
    }
}
