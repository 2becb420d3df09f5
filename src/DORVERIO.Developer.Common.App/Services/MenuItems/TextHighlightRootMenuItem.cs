/*
 * Root menu named "HighlightText". Either constructor ends in Init, and the overload first passes
 * its child menu items to RootMenuBase, so the name is the same either way.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class TextHighlightRootMenuItem : RootMenuBase
    {
        public TextHighlightRootMenuItem()
        {
            Init();
        }

        public TextHighlightRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "HighlightText";
        }
    }
}
