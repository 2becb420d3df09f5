/*
 * Common base for menu entries. It holds a name, a command handler and an optional shortcut, turns
 * them into a bar item, and later refreshes that item from the handler. MenuItem builds a fresh
 * item through the overridable BuildMenuItem and stores it in BarItem, which Update reads, so
 * Update returns false until MenuItem has run or while no handler is set. Clicks find the handler
 * again through the BarItemData placed in the item's Tag.
 */
using System.Collections;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    using System;
    using System.Windows.Forms;

    using DevExpress.LookAndFeel;
    using DevExpress.XtraBars;

    using GlobalSettings;

    using DORVERIO.Developer.Common.App.CommandHandlers;
    using DORVERIO.Developer.Common.UI;


    public abstract class MenuBase
    {
        /// <summary>
        /// Lookup whose values CheckMenuBase tests to decide that a clicked check item should run
        /// Execute with a null argument.
        /// </summary>
        private readonly Hashtable _documentToBarCheckItem = new Hashtable();

        private BarItem _barItem;

        private bool _startNewGroup;
        
        /// <summary>
        /// Each call builds a new bar item and replaces the stored one, so Update works only on the
        /// latest item.
        /// </summary>
        internal virtual BarItem MenuItem(MenuService menuService)
        {
            BarItem = BuildMenuItem();
            return BarItem;
        }
        public virtual BarItem MenuItem()
        {
            BarItem = BuildMenuItem();
            return BarItem;
        }

        protected string Name { get; set; }
        protected ICommandHandler CommandHandler { get; set; }

        public bool StartNewGroup
        {
            get { return _startNewGroup; }
            protected set { _startNewGroup = value; }
        }

        protected Keys Shortcut { get; set; }

        protected BarItem BarItem
        {
            get { return _barItem; }
            set { _barItem = value; }
        }

        protected Hashtable DocumentToBarCheckItem
        {
            get { return _documentToBarCheckItem; }
        }

        protected virtual BarItem BuildMenuItem()
        {
            BarButtonItem barItem = new BarButtonItem();
            bool fInError = false;

            try
            {
                barItem.Name = Name;
                // Name must be set before building, because it is both the item name and the key
                // for the menu caption resource.
                barItem.Caption = ResourceService.Manager.GetString(EResourceType.Menus, Name);

                BarItemData barData = new BarItemData(CommandHandler);
                barItem.Tag = barData;
                barItem.ItemClick += BarItemItemClick;

                // Keys.None, the default, means no shortcut is attached.
                if (Shortcut != Keys.None)
                {
                    barItem.ItemShortcut = new BarShortcut(Shortcut);
                }

                fInError = true;
            }
            finally
            {
                if (!fInError) ( (IDisposable)( barItem ) ).Dispose();
            }
            return barItem;
        }

        protected virtual void BarItemItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
            
            // A Tag that is not a BarItemData, or a data object without a handler, makes the click
            // do nothing.
            BarItemData barData = e.Item.Tag as BarItemData;
            if (barData != null)
            {
                if (barData.CommandHandler != null)
                {
                    barData.CommandHandler.Execute();
                }
            }
        }

        public virtual bool Update()
        {
            bool updated = false;

            if (CommandHandler != null && BarItem != null)
            {
                // The item is enabled only when the global DisableUI flag is off and the handler
                // agrees.
                BarItem.Enabled = StateManager.Instance.GlobalStateManager.DisableUI == false && CommandHandler.GetIsEnabled(BarItem);
                 
                if (CommandHandler.GetIsVisible(BarItem))
                {
                    BarItem.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    BarItem.Visibility = BarItemVisibility.Never;
                }

                updated = true;
            }
            return updated;
        }
    }
}
