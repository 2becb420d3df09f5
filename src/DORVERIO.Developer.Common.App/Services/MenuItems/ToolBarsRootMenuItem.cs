/*
 * Root menu named "ToolBars". Both constructors, with or without a child collection passed to
 * RootMenuBase, end in Init, which sets the name.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ToolBarsRootMenuItem : RootMenuBase
    {
        public ToolBarsRootMenuItem()
        {
            Init();
        }

        public ToolBarsRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "ToolBars";
        }
    }
}
