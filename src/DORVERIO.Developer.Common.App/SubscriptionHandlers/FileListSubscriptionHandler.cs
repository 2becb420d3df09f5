/*
 * Keeps a FileList control in step with an explorer node tree by subscribing to publications and
 * applying each batch of events to the list. The constructor hooks the explorer state's copy,
 * default-location and close-document events. It also subscribes to added, removed and
 * property-changed publications from the list's manager. OnEvent then adds subscriptions for new
 * folders and documents as they appear, so events from deeper nodes reach this same handler. Once
 * the list is disposed, the next batch unsubscribes its sources and is otherwise ignored.
 */
using System;

using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;

using DORVERIO.Developer.Common.App.Services;

using DORVERIO.ApplicationFramework.Common;

using DORVERIO.File.UI.FileExplorers;


namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    public class FileListSubscriptionHandler : SubscriptionHandlerBase
    {
        private FileList _fileList;

        /// <summary>
        /// The list is assigned before subscribing, because the subscriptions read
        /// FileList.Manager; the list must therefore already have a manager.
        /// </summary>
        public FileListSubscriptionHandler(FileList fileList)
        {
            FileList = fileList;
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCopyObjectChanged(Instance_OnCopyObjectChanged);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToDefaultFileLocationChanged(Instance_OnDefaultFileLocationChanged);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCloseDocument(Instance_OnCloseDocument);

            // Subscribe to events from the file manager. Instead of subscribing to
            // each and every explorer node, we just subscribe to the relevant events.
            FileList.Manager.SubscribeTo(this, EPublicationType.NodeAdded);
            FileList.Manager.SubscribeTo(this, EPublicationType.PropertyChanged);
            FileList.Manager.SubscribeTo(this, EPublicationType.NodeRemoved);
        }


        protected FileList FileList
        {
            get
            {
                return _fileList;
            }
            set
            {
                _fileList = value;
            }
        }

        #region OnEvent

        /// <summary>
        /// Events are applied inside BeginUpdate/EndUpdate, one by one in array order. Each event
        /// is tested as added, then removed, then property-changed, and the first match handles it.
        /// The method always returns false.
        /// </summary>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            if (events == null)
                throw new ArgumentNullException("events");

            // Each event's Subscribe source drops this handler for all three publication types, so
            // the handler is removed from the sources that sent this batch.
            if (_fileList.IsDisposed)
            {
                // Clean up if we are closing.
                UnsubscribeFromEvents(events);
                return false;
            }

            FileList.BeginUpdate();

            foreach (var e in events)
            {
                // An added node is not inserted into the list here; only subscriptions are added,
                // for removal on documents and as a folder on every other node.
                var added = e as ObjectAddedPublicationEvent;
                if (added != null)
                {
                    InternalNodeAddedHandler(added.NewValue as IExplorerNode);
                    continue;
                }

                var removed = e as ObjectRemovedPublicationEvent;
                if (removed != null)
                {
                    var node = removed.OldValue as IExplorerNode;
                    if (node != null)
                    {
                        FileList.Remove(node);
                    }

                    continue;
                }

                // This is when a node in the nodemanager is changed. In this case we just want to 
                // handle changes to root nodes and folder nodes.
                var changed = e as PropertyChangedPublicationEvent;
                if (changed != null)
                {
                    // source is null when the publisher is not an IExplorerNode. The isOpen,
                    // isExpanded and refresh branches require a node.
                    var source = e.Source as IExplorerNode;

                    // Property names are compared case-sensitively, so a publisher must use
                    // exactly these lower camel case names.
                    if (changed.PropertyName == "name")
                    {
                        FileList.Update(source, changed.NewPropertyValue as string);
                        continue;
                    }
                    // Opening a folder subscribes to its contents; closing it removes the folder
                    // from the list.
                    if (changed.PropertyName == "isOpen" && source != null)
                    {
                        // Open the folder.
                        if (source.IsOpen)
                        {
                            LoadNodesFromFolder(source);
                        }
                        else
                        {
                            FileList.Remove(source);
                        }

                        continue;
                    }
                    // Only a localPath change published by the list's own manager clears the list.
                    // The same property on any other node falls through the later checks and is
                    // ignored.
                    if (changed.PropertyName == "localPath" && e.Source.Equals(FileList.Manager))
                    {
                        FileList.Clear();
                        continue;
                    }
                    if (changed.PropertyName == "isExpanded" && source != null)
                    {
                        FileList.ExpandNode(source);
                        continue;
                    }
                    if (changed.PropertyName == "refresh" && source != null)
                    {
                        FileList.RefreshNode(source);
                    }
                }
            }

            // EndUpdate runs before the selection is restored, so Select works on the list after
            // the whole batch. The selection follows the explorer state's SelectedObject after
            // every batch.
            FileList.EndUpdate();

            // Attemp to reselect the previously selected object (if there were any)
            FileList.Select(StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject);

            return false;
        }

        #endregion OnEvent

        #region Private functions

        /// <summary>
        /// Works only from the sources named in the given batch; events without a Subscribe source
        /// are skipped.
        /// </summary>
        private void UnsubscribeFromEvents(IPublicationEvent[] events)
        {
            foreach (var e in events)
            {
                if (e.Subscribe != null)
                {
                    e.Subscribe.UnsubscribeFrom(this, EPublicationType.NodeAdded);
                    e.Subscribe.UnsubscribeFrom(this, EPublicationType.PropertyChanged);
                    e.Subscribe.UnsubscribeFrom(this, EPublicationType.NodeRemoved);
                }
            }
        }

        /// <summary>
        /// Views are treated as documents and every other node as a folder, including a null node,
        /// which LoadNodesFromFolder ignores.
        /// </summary>
        private void InternalNodeAddedHandler(IExplorerNode node)
        {
            var view = node as IExplorerView;
            if (view != null)
            {
                InternalAddDocument(view);
            }
            else
            {
                LoadNodesFromFolder(node);
            }
        }

        private void LoadNodesFromFolder(IExplorerNode folder)
        {
            if (folder != null)
            {
                InternalAddFolder(folder);
            }
        }

        /// <summary>
        /// Folder instances subscribe directly to their own property changes and to the add and
        /// remove publications of their loaded-folder and loaded-document collections. Other nodes
        /// use SubscribeTo for the same three publication types. Returns IsOpen as it was read
        /// before subscribing.
        /// </summary>
        private bool InternalAddFolder(IExplorerNode folder)
        {
            bool result = folder.IsOpen;

            // Add the folder to the data grid.
            var f = folder as Folder;
            if (f != null)
            {
                f.Publications.PropertyChangedPublication.Subscribe(this);

                f.LoadedFolders.Publications.ObjectAddedPublication.Subscribe(this);
                f.LoadedFolders.Publications.ObjectRemovedPublication.Subscribe(this);

                f.LoadedDocuments.Publications.ObjectAddedPublication.Subscribe(this);
                f.LoadedDocuments.Publications.ObjectRemovedPublication.Subscribe(this);
            }
            else
            {
                folder.SubscribeTo(this, EPublicationType.NodeAdded);
                folder.SubscribeTo(this, EPublicationType.PropertyChanged);
                folder.SubscribeTo(this, EPublicationType.NodeRemoved);
            }

            return result;
        }

        /// <summary>
        /// Documents are watched only for removal, not for property changes.
        /// </summary>
        private void InternalAddDocument(IExplorerView document)
        {
            document.SubscribeTo(this, EPublicationType.NodeRemoved);
        }

        #endregion Private functions

        #region Instance events

        /// <summary>
        /// Removes the document named by ExplorerState.CloseDocument from the manager's
        /// DocumentManager. This happens only when the manager is a FastRootFolder and the object
        /// is a Document that it contains.
        /// </summary>
        private void Instance_OnCloseDocument(object sender, EventArgs e)
        {
            if (!_fileList.IsDisposed)
            {
                if (FileList.Manager != null)
                {
                    var fastRootFolder = FileList.Manager as FastRootFolder;
                    if (fastRootFolder != null)
                    {
                        var tempObject = StateManager.Instance.ApplicationStateManager.ExplorerState.CloseDocument as Document;
                        if (tempObject != null)
                        {
                            if (fastRootFolder.DocumentManager.Contains(tempObject))
                            {
                                fastRootFolder.DocumentManager.Remove(tempObject);
                            }
                        }
                    }
                }
            }
        }

        private void Instance_OnDefaultFileLocationChanged(object sender, EventArgs e)
        {
            if (!_fileList.IsDisposed)
            {
                var fastRootFolder = FileList.Manager as FastRootFolder;
                if (fastRootFolder != null)
                {
                    // The list reloads only when its CurrentPath differs from the root folder's
                    // LocalPath, so repeated notifications for the same location change nothing.
                    if (FileList.CurrentPath != fastRootFolder.LocalPath)
                    {
                        FileList.CurrentPath = fastRootFolder.LocalPath;
                        FileList.LoadFileList();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when this list shows the explorer's selected manager. With no object to copy,
        /// the paste marker is cleared. A cut marks the list's selected node name as Cut. A plain
        /// copy leaves the marker as it was.
        /// </summary>
        private void Instance_OnCopyObjectChanged(object sender, EventArgs e)
        {
            if (!_fileList.IsDisposed)
            {
                if (FileList.Manager != null)
                {
                    // Do we have a manager loaded now that is manageed by the file explorer?
                    if (FileList.Manager == StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager)
                    {
                        if (StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy == null)
                        {
                            FileList.SetObjectToPaste("", EPasteStyle.None);
                        }
                        else
                        {
                            if (StateManager.Instance.ApplicationStateManager.ExplorerState.Cut)
                            {
                                FileList.SetObjectToPaste(FileList.SelectedNode.Name, EPasteStyle.Cut);
                            }
                        }
                    }
                }
            }
        }

        #endregion Instance events
    }
}
