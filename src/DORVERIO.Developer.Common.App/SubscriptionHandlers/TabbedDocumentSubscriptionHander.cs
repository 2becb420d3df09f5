/*
 * Keeps a DocumentTabView's tabs in step with explorer managers and open documents. The
 * constructor registers each manager with the tab view, subscribes to it and its top-level
 * children, and hooks ExplorerState events that add, remove and select tabs. OnEvent renames tabs
 * when a view's properties change, closes all documents when a non-view source closes or changes
 * localPath, removes managers or views, registers newly added managers, and can veto a pending
 * removal by returning true. Tabs are added only through the selected-open-document event, which
 * also subscribes to that document.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;

using DORVERIO.Developer.Infrastructure.Common.Notification;
using DORVERIO.Developer.Infrastructure.Explorer;

using System;
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    /// <summary> Tabbed document subscription hander. </summary>
    public class TabbedDocumentSubscriptionHander : SubscriptionHandlerBase
    {
        #region Private Properties

        /// <summary>
        /// Set once in the constructor and used by every method without a null check.
        /// </summary>
        private DocumentTabView _documentTabView;

        #endregion

        #region Constructor(s)

        /// <summary> Constructor. </summary>
        /// <param name="documentTabView">  [in,out] The document tab view. </param>
        /// <param name="availableManagers">[in,out] Manager for available. </param>
        public TabbedDocumentSubscriptionHander(DocumentTabView documentTabView, ICollection<IExplorerManager> availableManagers)
        {
            // Only the manager collection is checked; a null tab view fails at the first
            // AddManager, or at the first event if the collection is empty.
            if (availableManagers == null) throw new System.ArgumentNullException("availableManagers");

            _documentTabView = documentTabView;

            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToSelectedOpenDocumentChanged(Instance_OnOpenDocumentChanged);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCloseDocument(Instance_OnCloseDocument);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToObjectSelected(Instance_OnObjectSelected);

            // Only each manager's direct children are subscribed here; deeper descendants are not.
            foreach (IExplorerManager manager in availableManagers)
            {
                _documentTabView.AddManager(manager);

                manager.SubscribeTo(this, EPublicationType.ObjectAdded);
                manager.SubscribeTo(this, EPublicationType.ObjectRemoved);
                manager.SubscribeTo(this, EPublicationType.All);

                foreach (IExplorerNode node in manager.Children)
                {
                    node.SubscribeTo(this, EPublicationType.ObjectAdded);
                    node.SubscribeTo(this, EPublicationType.ObjectRemoved);
                    node.SubscribeTo(this, EPublicationType.All);
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs later through BeginInvoke with the view as sender; a sender that is not a view is
        /// ignored.
        /// </summary>
        private void AsyncCleanView(object sender, EventArgs e)
        {
            IExplorerView view = sender as IExplorerView;
            if (view != null) view.MakeClean();
        }

        #region SubscriptionHandlerBase Members

        /// <summary> Called when event(s) occur. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            if (events == null) throw new System.ArgumentNullException("events");

            foreach (IPublicationEvent publicationEvent in events)
            {
                if (publicationEvent is PropertyChangedPublicationEvent)
                {
                    IExplorer source = publicationEvent.Source as IExplorer;
                    IExplorerView view = source as IExplorerView;
                    if (view != null)
                    {
                        if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "name")
                        {
                            // "name" takes the new name from the event, while "save" and "dirty"
                            // re-read source.Name so the tab text reflects the current name.
                            _documentTabView.UpdateViewName(view, (publicationEvent as PropertyChangedPublicationEvent).NewPropertyValue as string);
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "save")
                        {
                            _documentTabView.UpdateViewName(view, source.Name);
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "dirty")
                        {
                            _documentTabView.UpdateViewName(view, source.Name);
                        }
                    }
                    else
                    {
                        if (source != null)
                        {
                            // Because && binds tighter than ||, this reads as (isOpen and now
                            // false) or (localPath and changed); an isOpen change to true
                            // therefore matches neither part. The bool cast runs only when the
                            // name is isOpen, and string != compares by value, so an unchanged
                            // path closes nothing.
                            if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "isOpen" &&
                                ((bool)(publicationEvent as PropertyChangedPublicationEvent).NewPropertyValue == false) ||
                                ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "localPath" &&
                                (string)(publicationEvent as PropertyChangedPublicationEvent).NewPropertyValue !=
                                (string)(publicationEvent as PropertyChangedPublicationEvent).OldPropertyValue))
                            {
                                CloseAllDocumentsCommandHandler closeAllCommandHandler = new CloseAllDocumentsCommandHandler();
                                // The source object is passed as the only argument to close all
                                // its documents.
                                closeAllCommandHandler.Execute(new object[] { publicationEvent.Source });
                            }
                        }
                    }
                }
                else if (publicationEvent is ObjectRemovedPublicationEvent)
                {
                    // A removed manager drops its group from the tab view; otherwise a removed
                    // view drops its tab, and any other removed object is ignored.
                    IExplorerManager manager = (publicationEvent as ObjectRemovedPublicationEvent).OldValue as IExplorerManager;
                    if (manager != null)
                    {
                        _documentTabView.RemoveManager(manager);
                    }
                    else
                    {
                        IExplorerView view = (publicationEvent as ObjectRemovedPublicationEvent).OldValue as IExplorerView;
                        if (view != null)
                        {
                            _documentTabView.RemoveView(view);
                        }
                    }
                }
                else if (publicationEvent is ObjectAddedPublicationEvent)
                {
                    IExplorerManager manager = (publicationEvent as ObjectAddedPublicationEvent).NewValue as IExplorerManager;
                    if (manager != null)
                    {
                        _documentTabView.AddManager(manager);
                        manager.SubscribeTo(this, EPublicationType.ObjectAdded);
                        manager.SubscribeTo(this, EPublicationType.ObjectRemoved);
                        manager.SubscribeTo(this, EPublicationType.All);

                        foreach (IExplorerNode node in manager.Children)
                        {
                            // Children of a manager added later are subscribed with All only,
                            // unlike those seen in the constructor, which get all three types.
                            node.SubscribeTo(this, EPublicationType.All);
                        }
                    }
                }
                else if (publicationEvent is ObjectRemovingPublicationEvent)
                {
                    IExplorerView view = (publicationEvent as ObjectRemovingPublicationEvent).OldValue as IExplorerView;
                    // When the tab view refuses to close the view, the removal is vetoed by
                    // returning true, and any remaining events in the array are not processed.
                    if (!_documentTabView.CanCloseView(view))
                    {
                        // We cannot close the view due to the result of the change being rejected or not saving.
                        if (view.IsDirty)
                        {
                            if (view is TemporaryDocument)
                            {
                                // clean it up...
                                _documentTabView.ClearView(view);
                                _documentTabView.Refresh();
                                // A dirty TemporaryDocument is cleared from its tab at once, but
                                // MakeClean is queued to run later on the control's thread rather
                                // than called here.
                                _documentTabView.BeginInvoke(new EventHandler(AsyncCleanView), view, null);
                            }
                        }

                        return true;
                    }
                }
            }
             
            // False means no removal was vetoed in this batch.
            return false;
        }

        # endregion

        #region Event Handlers

        /// <summary> Instance on open document changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnOpenDocumentChanged(object sender, EventArgs e)
        {
            IExplorerView document = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView;
            if (document != null)
            {
                // The document is subscribed only when AddView returns true.
                if (_documentTabView.AddView(document, StateManager.Instance.NavigationService.ContextService.ContextMenu))
                {
                    document.SubscribeTo(this, EPublicationType.All);
                    document.SubscribeTo(this, EPublicationType.ObjectRemoved);
                }
            }
        }

        /// <summary> Instance on close document. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnCloseDocument(object sender, EventArgs e)
        {
            // The closed document is passed to RemoveView without a null check.
            _documentTabView.RemoveView(StateManager.Instance.ApplicationStateManager.ExplorerState.CloseDocument);
        }

        /// <summary> Instance on object selected. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnObjectSelected(object sender, EventArgs e)
        {
            _documentTabView.Select(StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject);
        }
        #endregion
    }
}
