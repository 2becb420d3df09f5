/*
 * Mirrors the set of explorer managers as groups in a VallenoNavigationBar and keeps
 * ExplorerState's manager list in step with later additions and removals. The constructor adds a
 * group for each startup manager and subscribes to it and, for explorer managers, to its top-level
 * children; managers that arrive or leave afterwards come through OnEvent, which updates both the
 * bar and ExplorerState. Selecting an object in ExplorerState switches the bar to the selected
 * manager's group.
 */
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;

using DORVERIO.Developer.Infrastructure.Common.Notification;

using System;
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    /// <summary> Navigation bar subscription handler. </summary>
    public class VallenoNavigationBarSubscriptionHandler : SubscriptionHandlerBase
    {
        #region Protected Properties

        private VallenoNavigationBar _navigationBar;
        /// <summary> Gets or sets the navigation bar. </summary>
        /// <value> The navigation bar. </value>
        protected VallenoNavigationBar NavigationBar
        {
            get { return _navigationBar; }
            set { _navigationBar = value; }
        }

        #endregion

        #region Constructor(s)

        /// <summary> Constructor. </summary>
        /// <param name="navigationBar">    [in,out] The navigation bar. </param>
        /// <param name="startupManagers">  [in,out] The startup managers. </param>
        /// <exception cref="ArgumentNullException"> Thrown when one or more required arguments are
        ///  null. </exception>
        public VallenoNavigationBarSubscriptionHandler(VallenoNavigationBar navigationBar, ICollection<IControlManager> startupManagers)
        {
            // Assigned before InitializeNavigationBar, which calls AddGroup on it. Only
            // startupManagers is null-checked, so a null bar first fails at AddGroup.
            _navigationBar = navigationBar;

            InitializeNavigationBar(startupManagers);

            // The selection handler is hooked only after the startup groups exist.
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToObjectSelected(Instance_OnObjectSelected);
        }

        #endregion

        #region Methods

        /// <summary> Initializes the navigation bar. </summary>
        /// <exception cref="ArgumentNullException"> Thrown when one or more required arguments are null. </exception>
        /// <param name="startupManagers">  [in,out] The startup managers. </param>
        public void InitializeNavigationBar(ICollection<IControlManager> startupManagers)
        {
            // This method is public; each call adds a group and subscriptions for every manager
            // passed, including managers that were already added.
            if (startupManagers == null) throw new System.ArgumentNullException("startupManagers");

            foreach (IControlManager manager in startupManagers)
            {
                NavigationBar.AddGroup(manager);

                manager.SubscribeTo(this, EPublicationType.ObjectAdded);
                manager.SubscribeTo(this, EPublicationType.ObjectRemoved);
                manager.SubscribeTo(this, EPublicationType.All);

                // Only explorer managers have their children subscribed; other control managers
                // get a group and their own subscriptions only.
                if (manager is IExplorerManager)
                {
                    foreach (IExplorerNode node in (manager as IExplorerManager).Children)
                    {
                        node.SubscribeTo(this, EPublicationType.ObjectAdded);
                        node.SubscribeTo(this, EPublicationType.ObjectRemoved);
                        node.SubscribeTo(this, EPublicationType.All);
                    }
                }
            }
        }

        #endregion

        #region SubscriptionHandlerBase Members

        /// <summary> Called when event(s) occur. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            if (events == null) throw new System.ArgumentNullException("events");

            foreach (IPublicationEvent publicationEvent in events)
            {
                if (publicationEvent is ObjectAddedPublicationEvent)
                {
                    IExplorerManager manager = (publicationEvent as ObjectAddedPublicationEvent).NewValue as IExplorerManager;
                    if (manager != null)
                    {
                        NavigationBar.AddGroup(manager);
                        // Managers arriving here are added to ExplorerState as well as to the bar,
                        // whereas startup managers are added only to the bar.
                        StateManager.Instance.ApplicationStateManager.ExplorerState.AddManager(manager);
                    }
                }
                else if (publicationEvent is ObjectRemovedPublicationEvent)
                {
                    IExplorerManager manager = (publicationEvent as ObjectRemovedPublicationEvent).OldValue as IExplorerManager;
                    if (manager != null)
                    {
                        NavigationBar.RemoveGroup(manager);
                        // Removal mirrors addition: the group leaves the bar and the manager
                        // leaves ExplorerState.
                        StateManager.Instance.ApplicationStateManager.ExplorerState.RemoveManager(manager);
                    }
                }
                else if (publicationEvent is PropertyChangedPublicationEvent)
                {
                    IExplorerManager manager = publicationEvent.Source as IExplorerManager;
                    // A localPath change on a manager refreshes its group; the same property on
                    // any other source is ignored.
                    if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "localPath" && manager != null)
                    {
                        NavigationBar.UpdateGroup(manager);
                    }
                }
            }
            
            // Always returns false.
            return false;
        }

        #endregion

        #region Event Handlers

        private void Instance_OnObjectSelected(object sender, EventArgs e)
        {
            // The check is on SelectedObject, but the group chosen is SelectedManager's.
            if (StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject != null)
            {
                NavigationBar.SelectGroup(StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager);
            }
        }

        #endregion
    }
}
