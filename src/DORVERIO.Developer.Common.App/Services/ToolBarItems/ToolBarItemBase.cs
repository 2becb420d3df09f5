/*
 * Base for toolbar entries. Subclasses set Name, CommandHandler, Shortcut and the group and toggle
 * flags in their constructors, and BuildToolBarItem turns these into a DevExpress large button
 * whose click runs the handler. The handler travels in the item's Tag inside a BarItemData, which
 * the click handler reads back. Both ToolBarItem overloads build a new item on every call.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GlobalSettings;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public abstract class ToolBarItemBase
    {
        bool _startNewGroup;
        bool _canPressDown;

        /// <summary>
        /// The service is ignored here; RootToolBase overrides this to register its children with
        /// it.
        /// </summary>
        internal virtual BarItem ToolBarItem(ToolBarService toolBarService)
        {
            return BuildToolBarItem();
        }

        public virtual BarItem ToolBarItem()
        {
            return BuildToolBarItem();
        }

        public bool StartNewGroup
        {
            get { return _startNewGroup; }
            protected set { _startNewGroup = value; }
        }

        public bool CanPressDown
        {
            get { return _canPressDown; }
            protected set { _canPressDown = value; }
        }

        protected string Name { get; set; }

        protected ICommandHandler CommandHandler { get; set; }

        protected Keys Shortcut { get; set; }

        protected virtual BarItem BuildToolBarItem()
        {
            var barItem = new BarLargeButtonItem();
            var initialized = false;

            try
            {
                // The global ToolBarText setting chooses between a caption under the glyph and the
                // standard style.
                if (GlobalStateManager.ToolBarText)
                {
                    barItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barItem.CaptionAlignment = BarItemCaptionAlignment.Bottom;
                }
                else
                {
                    barItem.PaintStyle = BarItemPaintStyle.Standard;
                }
                
                barItem.Name = Name;
                barItem.Hint = ResourceService.Manager.GetString(EResourceType.Button, Name);
                barItem.Caption = ResourceService.Manager.GetString(EResourceType.Button, Name);

                var barItemData = new BarItemData(CommandHandler);
                barItem.Tag = barItemData;

                // Toggle buttons take their first pressed state from the handler, so CanPressDown
                // needs a non-null CommandHandler.
                if (CanPressDown)
                {
                    barItem.ButtonStyle = BarButtonStyle.Check;
                    barItem.Down = barItemData.CommandHandler.GetIsDown(barItem);
                }

                if (Shortcut != 0)
                {
                    barItem.ItemShortcut = new BarShortcut(Shortcut);
                }

                barItem.ItemClick += BarButtonItemItemClick;
                initialized = true;
            }
            finally
            {
                // If any step above throws, the half-built item is disposed and the exception
                // still propagates.
                if (!initialized) barItem.Dispose();
            }

            return barItem;
        }

        protected virtual void BarButtonItemItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            // Reads back the BarItemData set in BuildToolBarItem; a null handler makes the click
            // do nothing.
            var barItemData = (BarItemData)e.Item.Tag;
            if (barItemData.CommandHandler != null)
            {
                barItemData.CommandHandler.Execute();
            }
        }
    }
}
