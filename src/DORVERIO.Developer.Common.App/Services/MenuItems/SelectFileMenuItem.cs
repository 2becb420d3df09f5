/*
 * Lists the open explorer views and selects the one that is clicked. When a manager is given, only
 * that manager's open items appear; without one, every open item does. Update builds the strings
 * in the order OpenItems returns, which lets a click index map straight back to a view, provided
 * the open items have not changed since.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class SelectFileMenuItem : ListMenuBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used, which widens OpenItems to all open
        /// items.
        /// </summary>
        private readonly IExplorerManager _manager;

        public SelectFileMenuItem()
        {
            Init();
        }

        public SelectFileMenuItem(IExplorerManager manager)
        {
            _manager = manager;
            Init();
        }

        private void Init()
        {
            CommandHandler = new SelectObjectCommandHandler();
            Name = "files";
            StartNewGroup = true;
        }

        protected override void BarItemListItemClick(object sender, ListItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
     
            IApplicationStateManager _manager = StateManager.Instance.ApplicationStateManager;
            if (_manager != null && _manager.ExplorerState.SelectedManager != _manager.ExplorerManager)
            {
                _manager.ExplorerState.SetSelectedObject(sender, _manager.ExplorerManager, true);
            }

            BarItem barItem = e.Item;
            // The handler is read from the item's Tag, the BarItemData set in
            // ListMenuBase.BuildMenuItem.
            BarItemData barData = (BarItemData) barItem.Tag;
            if (barData.CommandHandler != null)
            {
                IList<IExplorerView> views = OpenItems();
                // The open items may have changed since the list was drawn, so an index past the
                // end is ignored.
                if(views.Count > e.Index)
                {
                    barData.CommandHandler.Execute(views[e.Index]);
                }
            }
        }

        public override bool Update()
        {
            bool updated = false;
            BarListItem listItem = BarItem as BarListItem;
            if (listItem != null)
            {
                listItem.Strings.Clear();
                foreach (IExplorerView d in OpenItems())
                {
                    if (d.IsDirty)
                    {
                        // Dirty views get a marker, so a dirty view named "Report" shows as
                        // "Report *".
                        listItem.Strings.Insert(listItem.Strings.Count, d.Name + " *");
                    }
                    else
                    {
                        listItem.Strings.Insert(listItem.Strings.Count, d.Name);
                    }
                }
                // Starts a group before the first link of the list when it has any.
                if (listItem.Links.Count > 0)
                {
                    listItem.Links[0].BeginGroup = true;
                }

                listItem.Enabled = StateManager.Instance.GlobalStateManager.DisableUI == false;
                updated = true;
            }
            return updated;
        }

        private IList<IExplorerView> OpenItems()
        {
            IList<IExplorerView> items = null;
            if (_manager != null)
            {
                items = StateManager.Instance.ApplicationStateManager.ExplorerState.OpenItemsForManager(_manager);
            }
            else
            {
                items = StateManager.Instance.ApplicationStateManager.ExplorerState.OpenItems;
            }

            return items;
        }
    }
}
