/*
 * Passes navigation bar requests from the UI to command handlers. Initialize sets up a
 * subscription handler for the bar and its startup managers. Selection, creation and show/hide
 * each go through one of four command handlers that the instance creates once and reuses on every
 * call.
 */
using System;
using System.Windows.Forms.Layout;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.SubscriptionHandlers;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:VallenoNavigationBarHandler"/> proxies calls from UI controls to the <see cref="VallenoNavigationBarSubscriptionHandler"/>
    /// and sends command to appropriate <see cref="V:CommandHandler"/>.
    /// </summary>
    public class VallenoNavigationBarHandler : IVallenoNavigationBarHandler
    {
        /// <summary>
        /// <see cref="M:Initialize(VallenoNavigationBar, ICollection{IControlManager})"/>
        /// </summary>
        /// <param name="parent"><see cref="T:VallenoNavigationBar"/></param>
        /// <param name="startupManagers"><see cref="T:IExplorerManager"/>s</param>
        public void Initialize(VallenoNavigationBar parent, ICollection<IControlManager> startupManagers)
        {
            // The subscription handler is created and not stored; this method keeps no reference
            // to it.
            new VallenoNavigationBarSubscriptionHandler(parent, startupManagers);
        }

        /// <summary>
        /// <see cref="M:SelectObject(VallenoNavigationBar, IExplorerManager)"/>
        /// </summary>
        /// <param name="parent"><see cref="T:VallenoNavigationBar"/></param>
        /// <param name="manager"><see cref="T:IExplorerManager"/></param>
        public void SelectObject(VallenoNavigationBar parent, IControlManager manager)
        {
            // Only explorer managers can be selected; any other manager type is ignored.
            IExplorerManager explorerManager = manager as IExplorerManager;
            if (explorerManager != null)
            {
                // This is a reference comparison; the select command runs only when the manager is
                // not the one already selected, so clicking the current selection again does
                // nothing.
                if (manager != StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager)
                {
                    _selectObjectCommandHandler.Execute(manager);
                }
            }

        }

        /// <summary>
        /// <see cref="M:NewNavigationBar(VallenoNavigationBar, IExplorerManager)"/>
        /// </summary>
        /// <param name="parent"><see cref="T:VallenoNavigationBar"/></param>
        /// <param name="manager"><see cref="T:IExplorerManager"/></param>
        public void NewNavigationBar(VallenoNavigationBar parent, IControlManager manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");

            // File managers get an explorer and Status managers get a file list; any other type is
            // ignored.
            switch (manager.ControlManagerType)
            {
                case EControlManagerType.File:
                    _newVallenoExplorer.Execute(manager, parent);
                    break;

                case EControlManagerType.Status:
                    _newVallenoFileList.Execute(manager, parent);
                    break;
            }
        }

        /// <summary>
        /// <see cref="M:ShowNavigationBar(VallenoNavigationBar, bool)"/>
        /// </summary>
        /// <param name="parent"><see cref="T:VallenoNavigationBar"/></param>
        /// <param name="show"><see cref="T:bool"/></param>
        public void ShowNavigationBar(VallenoNavigationBar parent, bool show)
        {
            // The bar is set on the shared handler right before Execute, so each call acts on the
            // bar passed in.
            _showVallenoExplorer.VallenoNavigationBar =  parent;
            _showVallenoExplorer.Execute(show);
        }

        /// <summary>
        /// These handlers are created with the instance and reused on every call, so any state they
        /// keep carries over between calls.
        /// </summary>
        private readonly SelectObjectCommandHandler _selectObjectCommandHandler = new SelectObjectCommandHandler();
        private readonly ShowVallenoExplorerCommandHandler _showVallenoExplorer = new ShowVallenoExplorerCommandHandler();
        private readonly NewVallenoExplorerCommandHandler _newVallenoExplorer = new NewVallenoExplorerCommandHandler();
        private readonly NewVallenoFileListCommandHandler _newVallenoFileList = new NewVallenoFileListCommandHandler();

    }
}
