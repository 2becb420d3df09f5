/*
 * Parent menu entry named Actions that is either empty or holds the given child items; neither
 * constructor sets a command handler.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ActionsRootMenuItem : RootMenuBase
    {
        public ActionsRootMenuItem()
        {
            Init();
        }

        public ActionsRootMenuItem(ICollection<MenuBase> menuItems)
            : base(menuItems)
        {
            Init();
        }

        void Init()
        {
            Name = "Actions";
        }
    }
}
