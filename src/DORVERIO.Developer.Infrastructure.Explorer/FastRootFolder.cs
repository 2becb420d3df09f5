/*
 * Root of a document explorer tree tied to a local folder. It acts both as the top DiskObject and
 * as the IExplorerManager that descendants reach through Manager. Its documents live in a lazily
 * created FastDocumentManager, and the children, open, dirty and locked document lists each walk
 * that collection on every call. LocalPath comes from a "localPath" property that can only be set
 * to an existing directory, and DisplayPath returns it, so every descendant's path is built on it.
 * Renaming and deleting are turned off, temporary documents go to a separate lazily created
 * manager, and navigation refresh and context come from the optional navigation service.
 */
using DORVERIO.Developer.Common;

using System;
using System.Collections.Generic;
using System.IO;
using DORVERIO.Developer.Infrastructure.Common;
using System.Windows.Forms;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    public class FastRootFolder : DiskObject, IExplorerManager
    {
        #region Members

        private INavigationService _navigationService;

        #endregion

        #region Constructors

        public override bool IsFolder
        {
            get { return true; }
        }

        /// <summary>
        /// Here the local path also serves as the node's name; the other constructor takes a
        /// separate name.
        /// </summary>
        public FastRootFolder(INavigationService navigationService, string localPath)
            : base(localPath)
        {
            Init(navigationService, localPath);
        }

        public FastRootFolder(INavigationService navigationService, string localPath, string name)
            : base(name)
        {
            Init(navigationService, localPath);
        }

        private void Init(INavigationService navigationService, string localPath)
        {
            _navigationService = navigationService;
            // These properties are added once, when the object is built; the LocalPath getter
            // reads "localPath" from this bag.
            Properties.Add("isOpen", false);
            Properties.Add("isExpanded", false);
            Properties.Add("localPath", localPath);
        }



        #endregion

        #region Properties

        public override bool IsRoot
        {
            get { return true; }
        }

        public override bool IsVisible
        {
            get { return false; }
        }

        public override string DisplayPath
        {
            // Descendant DisplayPaths are built on this, so they show full local paths.
            get { return LocalPath; }
        }

        public bool ShowTabsOverride
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public bool CanShareWith(IExplorerManager manager)
        {
            bool result = false;

            // Sharing is allowed only with another FastRootFolder or a DatabaseManager; any other
            // manager, null included, gives false.
            if (manager is FastRootFolder)
            {
                result = true;
            }
            else if (manager is DatabaseManager)
            {
                result = true;
            }

            return result;
        }
        #endregion

        #region LocalPath

        public override string LocalPath
        {
            get
            {
                // Returns null when the indexer yields no property.
                if (Properties["localPath"] != null)
                {
                    return (string)Properties["localPath"].Value;
                }
                return null;
            }
            set
            {
                // A directory that does not exist raises RootFolderPathError and leaves the stored
                // path unchanged; Directory.Exists also returns false for null or empty values.
                if (!Directory.Exists(value))
                {
                    WorkManager.Instance.RaiseError(ErrorType.Error, this, "RootFolderPathError", null, value);
                    return;
                }
                Properties["localPath"].Value = value;
            }
        }

        #endregion


        #region LoadDocument

        public IExplorerView LoadDocument(string path, string name, bool publish)
        {
            return DocumentManager.LoadDocument(path, name, publish);
        }
        #endregion

        #region NodeFromPath

        public IExplorerNode NodeFromPath(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            IExplorerNode result = null;

            // The lower-case path is used for both the lookup and any load, so a newly loaded
            // document gets the lower-case path and name.
            path = path.ToLowerInvariant();

            if (DocumentManager.Contains(path))
            {
                result = DocumentManager[path];
            }
            else
            {
                result = DocumentManager.LoadDocument(path, System.IO.Path.GetFileName(path), true);
            }

            return result;
        }

        #endregion

        #region SelectableObject

        public IExplorer SelectableObject(IExplorer objectToSelect)
        {
            return objectToSelect;
        }

        #endregion

        #region IExplorerManager Members


        public bool SortAlphabetically
        {
            get { return false; }
        }

        public bool ShowExtraInfoPanel
        {
            get { return false; }
        }

        public bool ShowLines
        {
            get { return false; }
        }

        public ICollection<Control> ExtraControls
        {
            get { return null; }
        }

        #endregion

        #region CreateTemporaryDocument

        public IDocument CreateTemporaryDocument(bool canCloseFromMenu, string name, string suffix)
        {
            if (_temporaryDocuments == null)
            {
                // Created on first use and reused afterwards.
                _temporaryDocuments = new FastTemporaryDocumentManager(this);
            }
            return _temporaryDocuments.CreateTemporaryDocument(canCloseFromMenu, name, suffix);
        }

        private FastTemporaryDocumentManager _temporaryDocuments;
        #endregion


        /// <summary>
        /// Editing-Type of the control manager
        /// </summary>
        public EControlManagerType ControlManagerType
        {
            get
            {
                return EControlManagerType.Document;
            }
        }

        /// <summary>
        /// Title of the control manager
        /// </summary>
        public string GroupCaption
        {
            get
            {
                return Name;
            }
        }

        public bool Contains(string name)
        {
            return DocumentManager.Contains(name);
        }

        public override ICollection<IExplorerView> DirtyDocuments
        {
            get
            {
                List<IExplorerView> dirtyDocuments = new List<IExplorerView>();
                // foreach casts every element to Document, so the document manager must hold only
                // Documents.
                foreach (Document document in DocumentManager)
                {
                    if (document.IsDirty)
                    {
                        dirtyDocuments.Add(document);
                    }
                }
                return dirtyDocuments;
            }
        }

        #region DocumentManager


        public virtual FastDocumentManager DocumentManager
        {
            get
            {
                if (_documentManager == null)
                {
                    // Created on first access and then shared by every member that reads
                    // DocumentManager.
                    _documentManager = new FastDocumentManager(this);
                }
                return _documentManager;
            }
        }

        private FastDocumentManager _documentManager;

        internal virtual FastDocumentManager AllDocuments
        {
            // Returns the same collection as DocumentManager; HasDocuments and LockedList read
            // through this virtual member.
            get { return DocumentManager; }
        }
        #endregion

        public override bool HasDocuments 
        { 
            get { return AllDocuments.Count > 0; }
        }


        public ICollection<Document> OpenDocuments
        {
            get
            {
                List<Document> result = new List<Document>();
                foreach (Document next in DocumentManager)
                {
                    if (next.IsOpen)
                    {
                        result.Add(next);
                    }
                }
                return result;
            }
        }

        public override bool Exists(string path)
        {
            // DoesExist calls this with LocalPath, so the root exists when its folder is an
            // existing directory.
            return Directory.Exists(path);
        }


        public override ICollection<string> LockedList
        {
            get
            {
                List<string> result = new List<string>();
                foreach (Document document in AllDocuments)
                {
                    if (document.IsLocked)
                    {
                        result.Add(document.Name);
                    }
                }
                return result;
            }
        }

        public override bool CanRename
        {
            get { return false; }
        }

        public override bool CanDelete
        {
            get { return false; }
        }

        protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            // Returns true without the base handling, so a name change on the root never re-keys a
            // parent collection's index.
            bool continueNodeSpecificCommit = true;

            return continueNodeSpecificCommit;
        }

        #region Children
        public IList<IExplorerNode> Children
        {
            get
            {
                List<IExplorerNode> result = new List<IExplorerNode>();
                foreach (Document document in DocumentManager)
                {
                    result.Add(document);
                }
                return result;
            }
        }

        #endregion

        #region CreateUniqueName

        public string CreateUniqueName(string namePrefix, string nameSuffix)
        {
            string result = String.Empty;

            // Tries the plain name first, then counts up from 2: with Doc.sql and Doc2.sql taken,
            // prefix Doc and suffix .sql give Doc3.sql. The loop ends only when
            // DocumentManager.Contains reports a free name.
            if (Contains(namePrefix + nameSuffix))
            {
                bool nameNotFound = false;
                int counter = 2;
                while (!nameNotFound)
                {
                    result = namePrefix + counter + nameSuffix;
                    nameNotFound = !Contains(result);
                    counter++;
                }
            }
            else
            {
                result = namePrefix + nameSuffix;
            }

            return result;
        }

        #endregion

        #region RefreshNavigation

        public void RefreshNavigation()
        {
            // Does nothing when the folder was built without a navigation service.
            if (_navigationService != null)
            {
                _navigationService.Refresh();
            }
        }

        #endregion

        #region SetFocus

        public void SetFocus()
        {
        }

        #endregion

        #region ContextService

        public IContextService ContextService
        {
            get { return (_navigationService == null ? null : _navigationService.ContextService); }
        }

        #endregion

        #region ShortDisplayName

        public string ShortDisplayName
        {
            get { return Name; }
        }

        #endregion

        #region SubscribeTo

        public override bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool result = false;

            switch (subscribeType)
            {
                case EPublicationType.ChildAdded:
                    // Child events come from the document manager, since the documents are this
                    // root's children.
                    DocumentManager.Publications.ObjectAddedPublication.Subscribe(subscriber);
                    result = true;
                    break;

                case EPublicationType.ChildRemoved:
                    DocumentManager.Publications.ObjectRemovedPublication.Subscribe(subscriber);
                    result = true;
                    break;

                // Any other type, such as PropertyChanged, falls back to DiskObject's handling;
                // UnsubscribeFrom mirrors this.
                default:
                    result = base.SubscribeTo(subscriber, subscribeType);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unsubscribe from an explorerNode
        /// </summary>
        public override bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool result = false;

            switch (subscribeType)
            {
                case EPublicationType.ChildAdded:
                    DocumentManager.Publications.ObjectAddedPublication.Unsubscribe(subscriber);
                    result = true;
                    break;

                case EPublicationType.ChildRemoved:
                    DocumentManager.Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
                    result = true;
                    break;

                default:
                    result = base.UnsubscribeFrom(subscriber, subscribeType);
                    break;
            }

            return result;

            #endregion

        }

        public override IDiskObject Item
        {
            get { return CommonDiskFolder; }
        }

        public IDiskObject CommonDiskFolder
        {
            // Asks the file manager for a folder instance on every access, using the current
            // LocalPath.
            get { return Data.Disk.FileManager.FolderInstance(LocalPath); }
        }

    }

}
