/*
 * Base for list-style entries. BuildMenuItem makes a BarListItem whose Tag is the handler data and
 * wires ListItemClick instead of ItemClick. It sets no caption and no shortcut, and the default
 * click handler does nothing until a subclass overrides it.
 */
using System;

using DevExpress.XtraBars;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public abstract class ListMenuBase : MenuBase
    {
        protected override BarItem BuildMenuItem()
        {
            BarListItem item = new BarListItem();

            bool fInError = false;

            try
            {
                item.Name = Name;
                
                BarItemData barData = new BarItemData(CommandHandler);
                item.Tag = barData;
                item.ListItemClick += BarItemListItemClick;
                fInError = true;
            }
            finally
            {
                if (!fInError) ( (IDisposable) ( item ) ).Dispose();
            }
            return item;
        }

        protected virtual void BarItemListItemClick(object sender, ListItemClickEventArgs e)
        {
            
        }        

    }
}
