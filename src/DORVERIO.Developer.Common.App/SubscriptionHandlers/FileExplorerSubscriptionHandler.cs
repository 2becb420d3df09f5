/*
 * Keeps a FileExplorer tree control in step with its explorer manager's folders and documents by
 * subscribing to their publications and turning each published event into a tree edit. The
 * constructor hooks two ExplorerState events, walks the manager's children once (adding documents
 * directly and recursing into existing folders), and subscribes to the manager itself last.
 * OnEvent applies all edits of one call between BeginUpdate and EndUpdate, then reselects the
 * state's selected object. Once the control is disposed, events no longer edit the tree; instead
 * the handler unsubscribes from the objects those events carry.
 */
using DORVERIO.Developer.Common.App.Services;

using DORVERIO.Developer.Infrastructure.Common.Notification;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.File.UI.FileExplorers;

using System;
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    /// <summary> Explorer subscription handler. </summary>
    public class FileExplorerSubscriptionHandler : SubscriptionHandlerBase
    {
        #region Protected Properties

        /// <summary>
        /// Every method dereferences this without a null check, so it must be set before the
        /// constructor's PopulateInitialNodes reads Explorer.Manager.
        /// </summary>
        private FileExplorer _explorer;
        /// <summary> Gets or sets the explorer. </summary>
        /// <value> The explorer. </value>
        protected FileExplorer Explorer
        {
            get { return _explorer; }
            set { _explorer = value; }
        }

        #endregion

        #region Constructor(s)

        /// <summary> Constructor. </summary>
        public FileExplorerSubscriptionHandler(FileExplorer explorer)
        {
            // Assigned first because both the state handlers and PopulateInitialNodes read
            // Explorer.
            Explorer = explorer;

            // Of the two ExplorerState handlers, only the selected-document one removes itself
            // after disposal; the copy handler checks IsDisposed on each call instead.
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToSelectedOpenDocumentChanged(Instance_OnSelectedOpenDocumentChanged);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCopyObjectChanged(Instance_OnCopyObjectChanged);

            PopulateInitialNodes();
        }

        #endregion

        #region SubscriptionHandlerBase Members

        /// <summary> Called when event(s) occur. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            // Only the array is checked; a null element matches none of the type tests below and
            // is skipped.
            if (events == null) throw new System.ArgumentNullException("events");

            // After disposal the tree is left alone, and each arriving event's object is
            // unsubscribed so that source stops publishing here.
            if (Explorer.IsDisposed)
            {
                UnsubscribeFromEvents(events);
            }
            else
            {
                Explorer.BeginUpdate();
                foreach (IPublicationEvent publicationEvent in events)
                {
                    if (publicationEvent is ObjectAddedPublicationEvent)
                    {
                        // An added value that is not an IExplorerNode becomes null, goes to
                        // LoadNodesFromFolder and is ignored there.
                        InternalNodeAddedHandler(((ObjectAddedPublicationEvent)publicationEvent).NewValue as IExplorerNode);
                    }
                    else if (publicationEvent is ObjectRemovedPublicationEvent)
                    {
                        // The removed node leaves the tree, and a removed view is also dropped
                        // from ExplorerState's open items.
                        IExplorerNode node = ((ObjectRemovedPublicationEvent)publicationEvent).OldValue as IExplorerNode;
                        if (node != null)
                        {
                            Explorer.Remove(node);

                            IExplorerView view = node as IExplorerView;
                            if (view != null)
                            {
                                StateManager.Instance.ApplicationStateManager.ExplorerState.RemoveOpenItem(view);
                            }
                        }
                    }
                    else if (publicationEvent is PropertyChangedPublicationEvent)
                    {
                        // Node is null when the source is not an IExplorerNode; every branch below
                        // except "name" requires a non-null node.
                        IExplorerNode node = publicationEvent.Source as IExplorerNode;
                        // when save as is called, we need to update the name of the file as well as the file location.
                        if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "name")
                        {
                            // A new value that is not a string reaches Update as null.
                            Explorer.Update(node, (publicationEvent as PropertyChangedPublicationEvent).NewPropertyValue as string);
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "isOpen" && node != null)
                        {
                            // Opening adds the node and, because it is now open, walks its
                            // children; closing removes the node from the tree.
                            if (node.IsOpen)
                            {
                                LoadNodesFromFolder(node);
                            }
                            else
                            {
                                Explorer.Remove(node);
                            }
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "localPath" && publicationEvent.Source.Equals(Explorer.Manager))
                        {
                            // Only a localPath change on the manager itself rebuilds the whole
                            // tree from the manager's current children; the same property on any
                            // other source matches no branch and is ignored.
                            Explorer.Clear();
                            PopulateInitialNodes();
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "isExpanded" && node != null)
                        {
                            Explorer.ExpandNode(node);
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "refresh" && node != null)
                        {
                            Explorer.RefreshNode(node);
                        }
                        else if ((publicationEvent as PropertyChangedPublicationEvent).PropertyName == "loaded" && node != null)
                        {
                            // "loaded" is handled the same way as "refresh": the node is
                            // refreshed.
                            Explorer.RefreshNode(node);
                        }
                    }
                }
                Explorer.EndUpdate();
                // Selection is reapplied once per batch, after EndUpdate, from
                // ExplorerState.SelectedObject rather than from any event.
                Explorer.Select(StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject);
            }
            // Returns false on both the disposed and the normal path.
            return false;
        }

        # endregion

        #region Private Methods

        /// <summary> Unsubscribe from events. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        private void UnsubscribeFromEvents(IPublicationEvent[] events)
        {
            // The object to detach is NewValue for added events, OldValue for removed events and
            // Source for property changes; other event types leave it null and are skipped.
            foreach (IPublicationEvent publicationEvent in events)
            {
                ISubscribeable subscribeable = null;
                if (publicationEvent is ObjectAddedPublicationEvent)
                {
                    subscribeable = ((ObjectAddedPublicationEvent)publicationEvent).NewValue as ISubscribeable;
                }
                else if (publicationEvent is ObjectRemovedPublicationEvent)
                {
                    subscribeable = ((ObjectRemovedPublicationEvent)publicationEvent).OldValue as ISubscribeable;
                }
                else if (publicationEvent is PropertyChangedPublicationEvent)
                {
                    subscribeable = ((PropertyChangedPublicationEvent)publicationEvent).Source as ISubscribeable;
                }

                if (subscribeable != null)
                {
                    subscribeable.UnsubscribeFrom(this, EPublicationType.ObjectAdded);
                    subscribeable.UnsubscribeFrom(this, EPublicationType.ObjectRemoved);
                    // All three publication types are dropped, matching the three used when
                    // subscribing.
                    subscribeable.UnsubscribeFrom(this, EPublicationType.All);
                }
            }
        }

        /// <summary> Populates the initial nodes. </summary>
        private void PopulateInitialNodes()
        {
            // A Folder whose DoesExist is false is treated like a document and is added only if it
            // is an IExplorerView; a child that is neither an existing Folder nor a view is
            // skipped entirely.
            foreach (IExplorerNode iNode in Explorer.Manager.Children)
            {
                Folder folder = iNode as Folder;
                if (folder == null || !folder.DoesExist)
                {
                    IExplorerView view = iNode as IExplorerView;
                    if (view != null)
                    {
                        InternalAddDocument(view);
                    }
                }
                else
                {
                    // The folder is subscribed here and then again inside LoadNodesFromFolder
                    // through InternalAddFolder.
                    folder.SubscribeTo(this, EPublicationType.ObjectAdded);
                    folder.SubscribeTo(this, EPublicationType.ObjectRemoved);
                    folder.SubscribeTo(this, EPublicationType.All);
                    LoadNodesFromFolder(folder);
                }
            }
            
            // The manager is subscribed after its children are loaded, so its later added and
            // removed events reach OnEvent.
            Explorer.Manager.SubscribeTo(this, EPublicationType.ObjectAdded);
            Explorer.Manager.SubscribeTo(this, EPublicationType.ObjectRemoved);
            Explorer.Manager.SubscribeTo(this, EPublicationType.All);
        }
        
        /// <summary> Internal node added handler. </summary>
        /// <param name="node"> [in,out] If non-null, the node. </param>
        private void InternalNodeAddedHandler(IExplorerNode node)
        {
            // Views are added as documents, and any other node goes through folder loading, which
            // expands its children only if it is open.
            IExplorerView view = node as IExplorerView;
            if (view != null)
            {
                InternalAddDocument(view);
            }
            else
            {
                LoadNodesFromFolder(node);
            }
        }

        /// <summary> Loads the nodes from folder. </summary>
        /// <param name="folder"> [in,out] Pathname of the folder. </param>
        private void LoadNodesFromFolder(IExplorerNode folder)
        {
            if (folder != null)
            {
                // InternalAddFolder always adds and subscribes the node but reports whether it was
                // open, so a closed folder with five children becomes one tree node; its children
                // are added only when an isOpen change to true arrives.
                if (InternalAddFolder(folder))
                {
                    foreach (IExplorerNode childNode in folder.Children)
                    {
                        IExplorerView view = childNode as IExplorerView;
                        if (view != null)
                        {
                            InternalAddDocument(view);
                        }
                        else
                        {
                            // Recursion goes as deep as the nesting of open folders.
                            LoadNodesFromFolder(childNode);
                        }
                    }
                }
            }
        }

        /// <summary> Internal add folder. </summary>
        /// <param name="folder"> [in,out] Pathname of the folder. </param>
        private bool InternalAddFolder(IExplorerNode folder)
        {
           // The value returned is IsOpen as read before the node is added and subscribed.
           bool wasOpen = folder.IsOpen;
            
            Explorer.Add(folder, folder.Parent);

            // For this Folder type, child changes are observed on its LoadedFolders and
            // LoadedDocuments collections along with its own property changes; other nodes are
            // subscribed directly with the three publication types.
            Infrastructure.Explorer.Folder localFolder = folder as Infrastructure.Explorer.Folder;

            if (localFolder != null)
            {
                localFolder.Publications.PropertyChangedPublication.Subscribe(this);
                localFolder.LoadedFolders.Publications.ObjectAddedPublication.Subscribe(this);
                localFolder.LoadedFolders.Publications.ObjectRemovedPublication.Subscribe(this);
                localFolder.LoadedDocuments.Publications.ObjectAddedPublication.Subscribe(this);
                localFolder.LoadedDocuments.Publications.ObjectRemovedPublication.Subscribe(this);
            }
            else
            {
                folder.SubscribeTo(this, EPublicationType.ObjectAdded);
                folder.SubscribeTo(this, EPublicationType.ObjectRemoved);
                folder.SubscribeTo(this, EPublicationType.All);
            }

            return wasOpen;
        }

        /// <summary> Internal add document. </summary>
        /// <param name="document"> [in,out] The document. </param>
        private void InternalAddDocument(IExplorerView document)
        {
            Explorer.Add(document, document.Parent);
            // Documents are subscribed with All only, not with ObjectAdded or ObjectRemoved
            // separately.
            document.SubscribeTo(this, EPublicationType.All);
        }

        #endregion

        #region Event Handlers

        /// <summary> Instance on selected open document changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnSelectedOpenDocumentChanged(object sender, EventArgs e)
        {
            // After disposal the handler unregisters itself instead of touching the control.
            if (Explorer.IsDisposed)
            {
                StateManager.Instance.ApplicationStateManager.ExplorerState.RemoveFromSelectedOpenDocumentChanged(Instance_OnSelectedOpenDocumentChanged);
            }
            else
            {
                // The manager maps the current open view to a selectable object; when it returns
                // null, the tree selection stays as it was.
                IExplorer item = Explorer.Manager.SelectableObject(StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView);
                if (item != null)
                {
                    Explorer.Select(item);
                }
            }
        }

        private void Instance_OnCopyObjectChanged(object sender, EventArgs e)
        {
            if (!Explorer.IsDisposed)
            {
                // Only the explorer whose manager is ExplorerState's SelectedManager reacts.
                if (Explorer.Manager != null && Explorer.Manager == StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager)
                {
                    if (StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy == null)
                    {
                        // A null ObjectToCopy clears any cut marking.
                        Explorer.RemoveCutState();
                    }
                    else if (StateManager.Instance.ApplicationStateManager.ExplorerState.Cut)
                    {
                        // A non-null copy with Cut false changes nothing here, so an earlier cut
                        // marking stays until ObjectToCopy becomes null.
                        Explorer.SetCutState(StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy);
                    }
                }
            }
        }

        #endregion
    }
}
