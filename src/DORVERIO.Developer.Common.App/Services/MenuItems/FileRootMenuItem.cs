/*
 * Root menu named "File". Either constructor ends in Init, and the overload first passes its child
 * menu items to RootMenuBase.
 */
using System.Collections.Generic;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class FileRootMenuItem : RootMenuBase
    {
        public FileRootMenuItem()
        {
            Init();
        }

        public FileRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        private void Init()
        { 
           Name = "File";
        }
    }
}
