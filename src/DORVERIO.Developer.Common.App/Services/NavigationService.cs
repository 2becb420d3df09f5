/*
 * Owns one DevExpress BarManager attached to the main form and the three services that populate
 * it: main menu, toolbars and context menu. Callers pass definition collections to the Initialize
 * methods. Refresh then asks every service to update its elements unless the global state reports
 * loading. Dispose tears down the bar manager and each service.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.Services.ContextItems;
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.Services
{
    public class NavigationService : IDisposable
    {
        /// <summary>
        /// Created in the constructor and handed to the menu and toolbar services during their
        /// initialization.
        /// </summary>
        private BarManager _barManager;
        /// <summary>
        /// Created on the first call to InitializeMenus or InitializeToolBars and reused by the
        /// other; InitializeContextMenu does not create it.
        /// </summary>
        private NavigationSubscriptionHandler _subscriptionHander;
        private MenuService _menuService;
        private ToolBarService _toolbarService;
        private ContextService _contextService;
        #region Constructor

        public NavigationService()
        {
            // Bound to the main form instance. The close button and quick customization are off;
            // full menus and toolbar screen tips are on.
            _barManager = new BarManager();
            _barManager.Form = FormMain.Instance;
            _barManager.ShowCloseButton = false;
            _barManager.ShowFullMenus = true;
            _barManager.ShowScreenTipsInToolbars = true;
            _barManager.AllowQuickCustomization = false;

            // The services are created here but stay empty until their Initialize methods run.
            _menuService = new MenuService();
            _toolbarService = new ToolBarService();
            _contextService = new ContextService();
        }

        #endregion

        #region  Properties

        protected BarManager BarManager
        {
            get { return _barManager; }
        }

        internal MenuService MenuService
        {
            get { return _menuService; }
        }

        public ToolBarService ToolBarService
        {
            get { return _toolbarService; }
        }

        public ContextService ContextService
        {
            get { return _contextService; }
        }

        #endregion

        #region  Public Methods

        /// <summary>
        /// Builds the main menu on the shared bar manager and passes on MenuService's result.
        /// </summary>
        public bool InitializeMenus(ICollection<MenuBase> menus)
        {
            if (_subscriptionHander == null)
            {
                _subscriptionHander = new NavigationSubscriptionHandler();
            }
            return _menuService.Initialize(_barManager, menus);
        }
        /// <summary>
        /// Returns true once the toolbar service has been called, whatever the collection holds.
        /// </summary>
        public bool InitializeToolBars(ICollection<ToolBarItemBase> toolItems)
        {
            if (_subscriptionHander == null)
            {
                _subscriptionHander = new NavigationSubscriptionHandler();
            }
            _toolbarService.InitializeToolBars(_barManager, toolItems);
            return true;
        }

        public bool InitializeContextMenu(ICollection<ContextMenuElement> contextItems)
        {
            return _contextService.Initialize(contextItems);
        }

        /// <summary>
        /// After toggling, elements are updated before the look is refreshed, so the refresh sees
        /// current state.
        /// </summary>
        public void ToggleToolBar(EToolBar toolBar)
        {
            this.ToolBarService.ToggleToolBar(toolBar);
            this.ToolBarService.UpdateToolStripElements();
            this.ToolBarService.RefreshToolBarLook();
        }

        /// <summary>
        /// Skipped entirely while settings are loading; otherwise menu, toolbar and context
        /// elements are updated in that order.
        /// </summary>
        public void Refresh()
        {
            if (!StateManager.Instance.GlobalStateManager.IsLoading)
            {
                this.MenuService.UpdateMenuElements();
                this.ToolBarService.UpdateToolStripElements();
                this.ToolBarService.RefreshToolBarLook();
                this.ContextService.UpdateContextMenuElements();
            }
        }
        #endregion


        #region IDisposable members

        private bool disposed_;

        /// <summary>
        /// The flag stops repeat disposal. The bar manager goes first, then the context, menu and
        /// toolbar services, and each field is nulled afterwards.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_barManager != null)
                    {
                        _barManager.Dispose();
                        _barManager = null;
                    }
                    if (_contextService != null)
                    {
                        _contextService.Dispose();
                        _contextService = null;
                    }
                    if (_menuService != null)
                    {
                        _menuService.Dispose();
                        _menuService = null;
                    }
                    if (_toolbarService != null)
                    {
                        _toolbarService.Dispose();
                        _toolbarService = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Finalizer path only sets the disposed flag.
        /// </summary>
        ~NavigationService()
        {
            Dispose(false);
        }
    }
}
