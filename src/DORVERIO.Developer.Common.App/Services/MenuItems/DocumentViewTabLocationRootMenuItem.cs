/*
 * Root menu named "documentViewTabLocation". Both constructors, with or without a child collection
 * passed to RootMenuBase, end in Init, so the name is set either way.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class DocumentViewTabLocationRootMenuItem : RootMenuBase
    {
        public DocumentViewTabLocationRootMenuItem()
        {
            Init();
        }

        public DocumentViewTabLocationRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        {
            Name = "documentViewTabLocation"; 
        }
    }
}
