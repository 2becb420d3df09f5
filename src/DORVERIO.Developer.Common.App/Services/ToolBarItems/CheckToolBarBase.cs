/*
 * Base for toolbar entries shown as DevExpress check items that run their handler on every click.
 * Unlike ToolBarItemBase, it sets no hint, paint style, shortcut or initial pressed state. Execute
 * takes no argument, so the handler is not given the new check state.
 */
using System;
using System.Text;
using DevExpress.XtraBars;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public abstract class CheckToolBarBase : ToolBarItemBase
    {
        protected override BarItem BuildToolBarItem()
        {
            var barItem = new BarCheckItem();
            var initialized = false;

            try
            {
                barItem.Name = Name;
                barItem.Caption = ResourceService.Manager.GetString(EResourceType.Button, Name);

                var barItemData = new BarItemData(CommandHandler);
                barItem.Tag = barItemData;

                barItem.ItemClick += BarButtonItemItemClick;
                initialized = true;
            }
            finally
            {
                // Disposes the item only if a step above threw; on success the caller owns it.
                if(!initialized) barItem.Dispose();
            }

            return barItem;
        }

        protected override void BarButtonItemItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            var barItemData = (BarItemData) e.Item.Tag;
            if (barItemData.CommandHandler != null)
            {
                barItemData.CommandHandler.Execute();
            }
        }
    }
}
