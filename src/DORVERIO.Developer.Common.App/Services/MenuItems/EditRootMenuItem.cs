/*
 * Root menu named "Edit". The overload with child items hands its collection to RootMenuBase
 * first, and then Init sets the same name.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class EditRootMenuItem : RootMenuBase
    {
        public EditRootMenuItem()
        {
            Init();
        }

        public EditRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "Edit";
        }
    }
}
