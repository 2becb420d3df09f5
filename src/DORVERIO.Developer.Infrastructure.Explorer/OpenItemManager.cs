using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Helpers;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Defines a manager that manages open items across multiple object explorers.
    /// </summary>
    public class OpenItemManager : BaseCollection, IExplorerManager
    {
        #region Members
        private readonly bool _shareOpenItems;
        private readonly bool _showExtraInfoPanel = true;
        private readonly ICollection<IExplorerManager> _visibleManagers;
        private readonly ICollection<IExplorerManager> _invisibleManagers;
        /// <summary>
        /// Maps each open view to the OpenItem wrapping it. AddOpenItem fills this only after the
        /// insert succeeds.
        /// </summary>
        private Dictionary<IExplorerView, OpenItem> _viewToItems = new Dictionary<IExplorerView, OpenItem>();
        /// <summary>
        /// Groups open views under the shareable manager they resolve to. OnInsert and OnRemove
        /// keep this in step with the collection.
        /// </summary>
        private Dictionary<IExplorerManager, List<IExplorerView>> _managerToViews = new Dictionary<IExplorerManager, List<IExplorerView>>();
        private string _name;
        private INavigationService _navigationService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new open item manager.
        /// </summary>
        public OpenItemManager(INavigationService navigationService, ICollection<IExplorerManager> visibleManagers, bool shareOpenItems, ICollection<IExplorerManager> invisibleManagers, string name)
        {
            _navigationService = navigationService;
            _visibleManagers = visibleManagers;
            _shareOpenItems = shareOpenItems;
            _invisibleManagers = invisibleManagers;
            _name = name;
        }
        #endregion

        /// <summary>
        /// Returns all open views.
        /// </summary>
        public ICollection<IExplorerView> AllOpenItems
        {
            // Returns a copy, so callers may change it freely. The order follows dictionary
            // enumeration, which is not guaranteed.
            get
            {
                List<IExplorerView> views = new List<IExplorerView>();
                foreach (IExplorerView view in _viewToItems.Keys)
                {
                    views.Add(view);
                }

                return views;
            }
        }

        #region Overridden
        protected override void OnInsert(int index, object value)
        {
            var viewReference = value as OpenItem;
            if (viewReference != null)
            {
                IExplorerView view = viewReference.Item;
                // Views whose manager resolves to nothing are still inserted but are grouped under
                // no manager.
                IExplorerManager manager = ManagerForView(view);
                if (manager != null)
                {
                    List<IExplorerView> views = new List<IExplorerView>();
                    if (_managerToViews.ContainsKey(manager))
                    {
                        // Reuses the existing list, so views of every manager sharing one
                        // shareable manager end up in the same list.
                        views = _managerToViews[manager];
                    }
                    else
                    {
                        _managerToViews.Add(manager, views);
                    }

                    views.Add(view);
                }
            }

            base.OnInsert(index, value);
        }

        protected override void OnRemove(int index, object value)
        {
            var viewReference = value as OpenItem;
            if (viewReference != null)
            {
                // Clears the view lookup first, so Contains and SelectableObject stop seeing the
                // item even if the grouping step below throws.
                _viewToItems.Remove(viewReference.Item);

                var managerForView = ManagerForView(viewReference.Item);
                if (managerForView != null)
                {
                    // The indexer throws KeyNotFoundException unless OnInsert registered this
                    // manager. It relies on the view resolving to the same manager now as when it
                    // was inserted.
                    List<IExplorerView> views = _managerToViews[managerForView];
                    if (views.Contains(viewReference.Item))
                        views.Remove(viewReference.Item);

                    if (views.Count <= 0)
                        _managerToViews.Remove(viewReference.Item.Manager);
                }
            }

            base.OnRemove(index, value);
        }
        #endregion

        #region Manager Helpers
        /// <summary>
        /// Returns null for a null view or for a view with no shareable manager.
        /// </summary>
        private IExplorerManager ManagerForView(IExplorerView view)
		{
            IExplorerManager manager = null;
            if (view != null)
            {
                manager = ShareableManager(view.Manager);
            }

            return manager;
        }

        /// <summary>
        /// An exact member of either list wins first. Only when sharing is enabled is a partner
        /// searched for, visible managers before invisible ones. The first CanShareWith match in
        /// collection order is used. The invisible list may be null; the visible list is assumed
        /// non-null.
        /// </summary>
        private IExplorerManager ShareableManager(IExplorerManager viewManager)
        {
            IExplorerManager manager = null;
            if (viewManager != null)
            {
                if (_visibleManagers.Contains(viewManager) || (_invisibleManagers != null && _invisibleManagers.Contains(viewManager)))
                {
                    manager = viewManager;
                }
                else if (_shareOpenItems)
                {
                    foreach (var shareableReference in _visibleManagers)
                    {
                        if (shareableReference.CanShareWith(viewManager))
                        {
                            manager = shareableReference;
                            break;
                        }
                    }

                    if (manager == null && _invisibleManagers != null)
                    {
                        foreach (var shareableReference in _invisibleManagers)
                        {
                            if (shareableReference.CanShareWith(viewManager))
                            {
                                manager = shareableReference;
                                break;
                            }
                        }
                    }
                }
            }

            return manager;
		}
		#endregion

		#region IOpenItemProvider Members
		/// <summary>
		/// Add an open view reference.
		/// </summary>
		/// <param name="openItemReference">A form to add.</param>
		public void AddOpenItem(IExplorerView openItemReference)
		{
			// Views with no shareable manager are never added, and neither are views already open.
			var manager = ManagerForView(openItemReference);
			OpenItem item = null;
			if (manager != null)
			{
				if (!_viewToItems.ContainsKey(openItemReference))
				{
					WorkManager.Instance.Prepare("job.OpenItemAdd", false);
					try
					{
						// item tracks the wrapper until it is owned by the collection. It is
						// cleared after the insert, so the finally block disposes it only when
						// InternalAddObject throws.
						var newItem = new OpenItem(openItemReference);
						item = newItem;

						// Passes true when the resolved manager is not in the visible list.
						InternalAddObject(newItem, !_visibleManagers.Contains(manager));
						item = null;
						// Added after the insert, so a failed insert leaves no dangling entry. A
						// duplicate key would throw here, which the ContainsKey check above
						// prevents.
						_viewToItems.Add(openItemReference, newItem);
					}
					finally
					{
						if (item != null)
							item.Dispose();
					}

					// Outside the try block, so Commit is skipped when the insert throws.
					WorkManager.Instance.Commit();
				}
			}
		}

		/// <summary>
		/// Remove an open view reference.
		/// </summary>
		/// <param name="openItemReference">A form to remove.</param>
		public void RemoveOpenItem(IExplorerView openItemReference)
		{
			if (openItemReference != null && _viewToItems.ContainsKey(openItemReference))
			{
				WorkManager.Instance.Prepare("job.OpenItemRemove", false);
				// Removing through the collection runs OnRemove, which clears both lookup maps.
				InternalRemoveObject(_viewToItems[openItemReference]);
				WorkManager.Instance.Commit();
			}
		}

        private List<IExplorerView> OpenItemsForManager(IExplorerManager manager)
        {
            if (manager != null && _managerToViews.ContainsKey(manager))
            {
                // Returns a copy, so sorting in OpenItems never reorders the stored list.
                return new List<IExplorerView>(_managerToViews[manager].ToArray());
            }

            return new List<IExplorerView>();
        }
		
		/// <summary>
		/// Returns a list of open items for a given shared restriction.
		/// </summary>
        /// <param name="activeManager">The currently active manager to get the open items.</param>
		/// <returns>A list of open items.</returns>
		public IList<IExplorerView> OpenItems(IExplorerManager activeManager)                                          
		{
			if (activeManager == null) throw new System.ArgumentNullException("activeManager");
			
			List<IExplorerView> list = OpenItemsForManager(ShareableManager(activeManager));

			// The active manager's flag decides sorting, not this manager's own
			// SortAlphabetically.
			if (activeManager.SortAlphabetically)
			{
				ExplorerNameComparer oic = new ExplorerNameComparer();
				list.Sort(oic);
			}
			
			return list;
		}

		/// <summary>
		/// Determines whether a document is already open.
		/// </summary>
		/// <param name="doc">The document to check for.</param>
		/// <returns>The document tab view if it is already open; otherwise null.</returns>
		public IDocument IsDocumentOpen(IBaseObject doc)
		{
			if (doc == null) throw new System.ArgumentNullException("doc");
			
			// Linear scan that returns the first document whose DisplayPath matches with ordinal
			// string equality.
			foreach(IExplorerView view in _viewToItems.Keys)
			{
				if (view is IDocument && view.DisplayPath == doc.DisplayPath)
				{
					return view as IDocument;
				}
			}

			return null;
		}

		// End interface
		#endregion

		/// <summary>
		/// Determines whether an item is open and on the clipboard
		/// </summary>
		/// <param name="item">The object to check</param>
		/// <returns>true if the item is open and on this clipboard</returns>
		public bool Contains(IExplorerView item)
		{
			return _viewToItems.ContainsKey(item);
		}

		/// <summary>
		/// Returns the correct object to be selected.
		/// </summary>
		/// <param name="objectToSelect">The object you want to select.</param>
		/// <returns>If a view in this view manager, the corresponding open item; 
		/// otherwise the original object.</returns>
		public IExplorer SelectableObject(IExplorer objectToSelect)
		{
            // Input that is not an IExplorerView yields null, not the original object.
            IExplorerView view = objectToSelect as IExplorerView;
		    if (view != null && _viewToItems.ContainsKey(view))
			{
                // Tracked views are swapped for their OpenItem wrapper.
                view = _viewToItems[view];
			}

			return view;
		}

		/// <summary>
		/// Returns true if doc tabs should be shown in the document host.
		/// </summary>
		public bool ShowTabsOverride
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the display information.
		/// </summary>
		public string Name
		{
		    get { return _name; }
		}

		/// <summary>
		/// Returns a list of children.
		/// </summary>
		public IList<IExplorerNode> Children
		{
			// Returns a new empty list on every call, so adding to it has no effect.
			get { return new List<IExplorerNode>(); }
		}

		/// <summary>
		/// Returns the node represented by the given local path.
		/// </summary>
		/// <param name="path">The path to be checked for existance.</param>
		/// <returns>Returns a given subnode if the path maps to a node; otherwise, null.</returns>
		public IExplorerNode NodeFromPath(string path)
		{
			return null;
		}

		/// <summary>
		/// Returns true if nodes are to be sorted alphabetically.
		/// </summary>
		public bool SortAlphabetically
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the info panel should be shown for this explorer.
		/// </summary>
		public bool ShowExtraInfoPanel
		{
			get { return _showExtraInfoPanel; }
		}

		/// <summary>
		/// Returns true if the explorer shows lines.
		/// </summary>
		public bool ShowLines
		{
			get { return false; }
		}

		/// <summary>
		/// Returns extra controls to be shown below the control.
		/// </summary>
		public ICollection<System.Windows.Forms.Control> ExtraControls
		{
			get { return null; }
		}

        /// <summary>
        /// Refreshes the navigation service.
        /// </summary>
        public void RefreshNavigation()
        {
            if (_navigationService != null)
            {
                _navigationService.Refresh();
            }
        }

		/// <summary>
		/// Sets focus to this explorer.
		/// </summary>
		public void SetFocus()
		{
		}

        /// <summary>
        /// Returns the context service for this explorer.
        /// </summary>
        public IContextService ContextService
        {
            get { return null; }
        }

        /// <summary>
        /// Subscribes to an explorer manager's publications.
        /// </summary>
        /// <param name="subscriber">Subscriber to add.</param>
        /// <param name="subscribeType">The subscribe type.</param>
        /// <returns>True on success; false otherwise.</returns>
        public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool success = false;
            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    Publications.ObjectAddedPublication.Subscribe(subscriber);
                    success = true;
                    break;

                case EPublicationType.ObjectRemoved:
                    Publications.ObjectRemovedPublication.Subscribe(subscriber);
                    success = true;
                    break;

                // Reports success without registering the subscriber anywhere.
                case EPublicationType.Cleared:
                    success = true;
                    break;
            }

            return success;
        }

        /// <summary>
        /// Unsubscribes from an explorer manager's publications.
        /// </summary>
        /// <param name="subscriber">Subscriber to unsubscribe.</param>
        /// <param name="subscribeType">The subscribe type.</param>
        /// <returns>True on success; false otherwise.</returns>
        public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool success = false;
            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    Publications.ObjectAddedPublication.Unsubscribe(subscriber);
                    success = true;
                    break;

                case EPublicationType.ObjectRemoved:
                    Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
                    success = true;
                    break;

                // Returns false here, although SubscribeTo reports true for the same type.
                case EPublicationType.Cleared:
                    break;
            }

            return success;
        }

        /// <summary>
        /// Returns whether this control manager can auto lose focus when another control is clicked and focused.
        /// </summary>
        public virtual bool CanAutoLoseFocus
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the current commit state for this instance.
        /// </summary>
        public CommitState CurrentCommitState
        {
            get { return default(CommitState); }
            set { }
        }

		/// <summary>
		/// Determines whether this manager can share open items with the specified manager.
		/// </summary>
		/// <param name="manager">The manager to check against.</param>
		/// <returns>True if both managers can share open items; false otherwise.</returns>
		public bool CanShareWith(IExplorerManager manager)
		{
			// OpenItemManagers should never share themselves, regardless...
			return false;
		}

        /// <summary>
        /// Returns the control manager type.
        /// </summary>
        public EControlManagerType ControlManagerType
        {
            get { return EControlManagerType.Single; }
        }

        /// <summary>
        /// Gets the group caption name.
        /// </summary>
        public string GroupCaption
        {
            get { return Name; }
        }

        public IBaseCollection ParentCollection
        {
            get { return null; }
            set { /* ignore */ }
        }

        public bool CommitChanges()
        {
            return true;
        }

        public void UndoChanges()
        {
            // unused
        }
    }
}
