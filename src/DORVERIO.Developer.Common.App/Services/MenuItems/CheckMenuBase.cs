/*
 * Builds check-style bar items and keeps their enabled, checked and visible state in step with a
 * command handler. BuildMenuItem creates a BarCheckItem whose Tag is a BarItemData carrying the
 * handler, and clicks come back through BarItemItemClick, which chooses the argument passed to
 * Execute. Update can be called again and again once MenuItem has stored the item, and it returns
 * false while BarItem holds no BarCheckItem.
 */
using System;

using DevExpress.XtraBars;

using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public abstract class CheckMenuBase : MenuBase
    {
        private bool _canPressDown;

        public bool CanPressDown
        {
            get { return _canPressDown; }
            protected set { _canPressDown = value; }
        }

        protected override BarItem BuildMenuItem()
        {
            BarCheckItem item = new BarCheckItem();
            // The flag turns true only after every setup step finishes, so an exception partway
            // through disposes the half-built item before it propagates.
            bool fInError = false;

            try
            {
                item.Name = Name;
                item.Caption = ResourceService.Manager.GetString(EResourceType.Menus, Name);

                BarItemData barData = new BarItemData(CommandHandler);
                item.Tag = barData;
                item.ItemClick += BarItemItemClick;
                fInError = true;
            }
            finally
            {
                if (!fInError) ( (IDisposable)(item) ).Dispose();
            }
            return item;
        }

        protected override void BarItemItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            BarItem barItem = e.Item;
            // Relies on Tag holding the BarItemData that BuildMenuItem set.
            BarItemData barData = (BarItemData) e.Item.Tag;

            
            if (barData.CommandHandler == null) return;
            // There are three dispatch paths: items found among the DocumentToBarCheckItem values
            // run Execute(null), tab-header location items pass their name, and all others call
            // Execute with no argument.
            if (DocumentToBarCheckItem.ContainsValue(barItem))
            {
                barData.CommandHandler.Execute(null);
            }
            else if (barData.CommandHandler is DocumentViewTabHeaderLocationCommandHandler)
            {
                // The item name is the location choice, so a "Bottom" item calls
                // Execute("Bottom").
                barData.CommandHandler.Execute(barItem.Name);
            }
            else
                barData.CommandHandler.Execute();
        }

        public override bool Update()
        {
            bool updated = false;
            BarCheckItem barItem = BarItem as BarCheckItem;
            if (CommandHandler != null && barItem != null)
            {
                // The item is disabled whenever the global DisableUI flag is set, whatever the
                // handler reports.
                barItem.Enabled = (StateManager.Instance.GlobalStateManager.DisableUI == false && CommandHandler.GetIsEnabled(barItem));
                barItem.Checked = CommandHandler.GetIsDown(barItem);
                if (CommandHandler.GetIsVisible(barItem))
                {
                    barItem.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    barItem.Visibility = BarItemVisibility.Never;
                }

                if (CommandHandler.GetIsChecked(barItem))
                {
                    barItem.Checked = true;
                }
                else
                {
                    barItem.Checked = false;
                }

                updated = true;
            }
            return updated;
        }        
    }
}
