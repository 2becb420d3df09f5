/*
 * Builds and shows the context menu from elements that the application supplies for the control
 * being clicked. Initialize stores an element list, hooks the menu's Popup event and refreshes the
 * active document tabs. Every popup, whether raised by the menu itself or through ExecutePopup,
 * goes through InitPopup. InitPopup rebuilds the menu items and asks each element's command
 * handler for its checked, enabled and visible state. While the GlobalStateManager's DisableUI
 * flag is set, the menu comes up with no items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services.ContextItems;
using DORVERIO.Developer.Common.UI.Forms;

using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.Services
{
    public class ContextService : IContextService, IDisposable
    {
        #region Declarations

        private bool disposed_;

        private ContextMenu _contextMenu = new ContextMenu();

        private ICollection<ContextMenuElement> _contextMenuElements = new List<ContextMenuElement>();

        #endregion Declarations

        #region Properties

        public ContextMenu ContextMenu
        {
            get
            {
                return _contextMenu;
            }
        }

        #endregion Properties

        #region Internal methods

        /// <summary>
        /// Must run before the menu pops up, because the Popup handler is attached here. The tab
        /// refresh passes the global font, space and line number settings to every tab of the
        /// active view, if there is one.
        /// </summary>
        internal bool Initialize(ICollection<ContextMenuElement> contextItems)
        {
            _contextMenuElements = contextItems;
            ContextMenu.Popup += new EventHandler(ContextMenu_Popup);

            UpdateContextMenuElements();

            DocumentTabView tabView = FormMain.Instance.ActiveDocTabView;
            if (tabView != null)
            {
                tabView.RefreshAllTabs(StateManager.Instance.GlobalStateManager.SelectedFont, StateManager.Instance.GlobalStateManager.ShowSpaces, StateManager.Instance.GlobalStateManager.LineNumbers, new object[]
                                                                                                                                                                             {
                                                                                                                                                                                 GlobalStateManager.DataFileFont
                                                                                                                                                                             });
            }

            return true;
        }


        /// <summary>
        /// Returns true only when at least one rebuilt element that has a command handler is
        /// visible. While DisableUI is set, the lists stay empty and the result is false.
        /// </summary>
        private bool InitPopup(object sender)
        {
            _contextMenu.MenuItems.Clear();
            _contextMenuElements.Clear();

            if (!StateManager.Instance.GlobalStateManager.DisableUI)
            {
                // The Popup event passes the ContextMenu itself, so its SourceControl is the
                // control that was clicked; ExecutePopup passes the control directly.
                var menu = sender as ContextMenu;
                if (menu != null)
                    _contextMenuElements = StateManager.Instance.Application.GetContextItems(menu.SourceControl);
                else
                {
                    _contextMenuElements = StateManager.Instance.Application.GetContextItems(sender as Control);
                }
            }

            foreach (MenuItem elem in _contextMenuElements)
            {
                _contextMenu.MenuItems.Add(elem);
            }

            return UpdateContextMenuElements();
        }

        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            InitPopup(sender);
        }

        /// <summary>
        /// position is in screen coordinates and is converted to the sender's client coordinates.
        /// Nothing is shown when no element is visible.
        /// </summary>
        public void ExecutePopup(object sender, System.Drawing.Point position)
        {
            if (InitPopup(sender))
            {
                Control sendingControl = sender as Control;

                _contextMenu.Show(sendingControl /* uses the sender as both owner and parent*/,
                                  sendingControl.PointToClient(position));
            }
        }


        /// <summary>
        /// Elements without a command handler keep their current states and do not count toward the
        /// result. Example: if two elements have handlers and only one reports visible, the method
        /// returns true.
        /// </summary>
        internal bool UpdateContextMenuElements()
        {
            bool visibility = false;
            foreach (ContextMenuElement elem in _contextMenuElements)
            {
                if (elem.CommandHandler != null)
                {
                    elem.Checked = elem.CommandHandler.GetIsChecked(elem);
                    elem.Enabled = elem.CommandHandler.GetIsEnabled(elem);
                    elem.Visible = elem.CommandHandler.GetIsVisible(elem);

                    if (elem.Visible == true)
                        visibility = true;
                }
            }
            return visibility;
        }


        #endregion Internal methods

        #region IDisposable Members

        /// <summary>
        /// disposed_ is set first, so later calls do nothing. The finalizer passes false and leaves
        /// the menu untouched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    // Dispose managed resources.
                    if (_contextMenu != null)
                    {
                        _contextMenu.Dispose();
                        _contextMenu = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ContextService()
        {
            Dispose(false);
        }

        #endregion
    }
}
