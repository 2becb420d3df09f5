/*
 * Base for toolbar entries that group other entries. It builds a BarLinkContainerItem and links
 * each child's item into it. The children are the collection passed in, or an empty list from the
 * parameterless constructor.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public abstract class RootToolBase : ToolBarItemBase
    {
        ICollection<ToolBarItemBase> _toolBarItems;
        protected RootToolBase()
        {
            _toolBarItems = new List<ToolBarItemBase>();
        }
        /// <summary>
        /// Keeps the caller's collection itself, not a copy, so later changes show up in the next
        /// build; it must not be null when ToolBarItem(ToolBarService) runs.
        /// </summary>
        protected RootToolBase(ICollection<ToolBarItemBase> toolBarItems)
        {
            _toolBarItems = toolBarItems;
        }

        internal override BarItem ToolBarItem(ToolBarService toolBarService)
        {
            var barItem = BuildSubToolBarItem();

            foreach(var menuItem in _toolBarItems)
            {
                // Children build through the same overload, so nested groups register their own
                // children too; each child item is linked and then added to the service.
                var item = menuItem.ToolBarItem(toolBarService);
                barItem.ItemLinks.Add(item);
                toolBarService.AddItemToService(item);
            }

            return barItem;
        }

        /// <summary>
        /// This path links no children, so the public ToolBarItem() returns an empty container.
        /// </summary>
        protected override BarItem BuildToolBarItem()
        {
            return BuildSubToolBarItem();
        }

        protected BarLinkContainerItem BuildSubToolBarItem()
        {
            var barItem = new BarLinkContainerItem();
            var initialized = false;

            try
            {
                barItem.Name = Name;
                barItem.Caption = ResourceService.Manager.GetString(EResourceType.Button, Name);

                var barItemData = new BarItemData(CommandHandler);
                barItem.Tag = barItemData;

                // Keys.None is zero, so the container gets a shortcut only if one was set.
                if (Shortcut !=0 )
                {
                    barItem.ItemShortcut = new BarShortcut(Shortcut);
                }

                initialized = true;
            }
            finally
            {
                if (!initialized) barItem.Dispose();
            }

            return barItem;
        }
    }
}
