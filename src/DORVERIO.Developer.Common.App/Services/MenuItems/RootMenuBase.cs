/*
 * Builds a ribbon submenu whose entries come from a collection of child menu items. MenuItem
 * creates the submenu, asks each child for its own bar item, links it in order and registers each
 * pair with the MenuService. Update later sets the submenu's enabled state and visibility from its
 * command handler and the global UI-disable flag.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public abstract class RootMenuBase : MenuBase
    {
        /// <summary>
        /// Child entries, linked in enumeration order; the default constructor leaves this empty,
        /// giving a submenu with no links.
        /// </summary>
        private ICollection<MenuBase> _menuItems;

        protected RootMenuBase()
        {
            _menuItems = new List<MenuBase>();
        }

        protected RootMenuBase(ICollection<MenuBase> menuItems)
        {
            // Held by reference; a null collection makes MenuItem throw when it iterates.
            _menuItems = menuItems;
        }

        internal override BarItem MenuItem(MenuService menuService)
        {
            BarSubItem barItem = BuildSubmenuItem();

            foreach (var menuItem in _menuItems)
            {
                BarItem subBarItem = menuItem.MenuItem(menuService);
                // The child's StartNewGroup flag decides whether its link begins a new group.
                LinkPersistInfo linkPersistInfo = new LinkPersistInfo(subBarItem, menuItem.StartNewGroup);
                barItem.LinksPersistInfo.Add(linkPersistInfo);
                menuService.AddItemToService(menuItem, subBarItem);
            }
            return barItem;
        }
        protected override BarItem BuildMenuItem()
        {
            return BuildSubmenuItem();
        }

        /// <summary>
        /// Builds the ribbon subitem
        /// </summary>
        protected BarSubItem BuildSubmenuItem()
        {
            var barSubItem = new BarSubItem();
            // If any step below throws, such as the caption lookup, the finally block disposes the
            // half-built item; on success the caller owns it.
            var success = false;
            try
            {
                barSubItem.Name = Name;
                barSubItem.Caption = ResourceService.Manager.GetString(EResourceType.Menu, Name);

                var barItemData = new BarItemData(CommandHandler);
                barSubItem.Tag = barItemData;
                barSubItem.ItemClick += BarItemItemClick;

                if (Shortcut != System.Windows.Forms.Keys.None)
                {
                    barSubItem.ItemShortcut = new BarShortcut(Shortcut);
                }
                success = true;
            }
            finally
            {
                if (!success)
                    barSubItem.Dispose();
            }

            return barSubItem;
        }

        public override bool Update()
        {
            bool ret = false;
            // Returns false without changes when no BarSubItem is attached or no handler is set.
            var subitems = BarItem as BarSubItem;
            if ((subitems != null) && (CommandHandler != null))
            {
                // Enabled only if the UI is not globally disabled and the handler reports enabled.
                subitems.Enabled = !StateManager.Instance.GlobalStateManager.DisableUI && CommandHandler.GetIsEnabled(subitems);
                if (CommandHandler.GetIsVisible(subitems))
                {
                    subitems.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    subitems.Visibility = BarItemVisibility.Never;
                }
                ret = true;
            }
            return ret;
        }
    }
}
