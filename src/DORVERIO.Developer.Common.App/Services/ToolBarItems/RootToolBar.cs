/*
 * Top-level toolbar definition. It holds the items for one EToolBar group and creates an empty
 * DevExpress Bar named after the enum member. Placing items on that bar is left to the caller,
 * through BarItems.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using GlobalSettings;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class RootToolBar : RootToolBase
    {
        EToolBar _toolBar;
        /// <summary>
        /// The same collection reference the base class iterates, exposed through BarItems.
        /// </summary>
        ICollection<ToolBarItemBase> _menuItems;

        public RootToolBar(ICollection<ToolBarItemBase> menuItems, EToolBar toolBar)
            : base(menuItems)
        {
            _toolBar = toolBar;
            _menuItems = menuItems;
            // Enum.GetName returns null for a value that is not a defined member, which would
            // leave the bar without a name.
            Name = Enum.GetName(typeof(EToolBar), toolBar);
        }

        public EToolBar ToolBarGroup
        {
            get { return _toolBar; }
        }

        /// <summary>
        /// Each call creates a new Bar, with no items on it.
        /// </summary>
        public Bar ToolBar()
        {
            var returnValue = new Bar();
            var initialized = false;
            try
            {
                returnValue.BarName = Name;
                returnValue.Text = Name;
                // The bar is docked at the top, first row, first column, and can only dock at the
                // top; closing and customization are turned off.
                returnValue.DockRow = 1;
                returnValue.DockCol = 0;
                returnValue.DockStyle = BarDockStyle.Top;
                returnValue.CanDockStyle = BarCanDockStyle.Top;
                returnValue.OptionsBar.DisableClose = true;
                returnValue.OptionsBar.DisableCustomization = true;
                returnValue.OptionsBar.AllowQuickCustomization = false;
                returnValue.Visible = true;
                initialized = true;
            }
            finally
            {
                // Disposes the Bar only if one of the setters threw.
                if (!initialized)
                    returnValue.Dispose();
            }

            return returnValue;
        }

        public ICollection<ToolBarItemBase> BarItems
        {
            get { return _menuItems; }
        }
    }
}
