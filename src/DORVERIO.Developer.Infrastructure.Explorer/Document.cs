using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Access to a system document
    /// </summary>
    public class Document : DiskObject, IDocument
    {        
        /// <summary>
        /// Encoding.Default applies until a successful Read or an encoding-taking Save replaces it.
        /// Save(content) always writes with this value.
        /// </summary>
        private Encoding _textEncoding = Encoding.Default;
        private bool _isOpen = false;
        private bool _isReadOnly = false;
        #region Constructors
        /// <summary>
        /// Intializes a new object with the specified name.
        /// </summary>
        /// <param name="fileName">
        /// The name of the file.  It can be relative to the workspace folder
        /// or a complete path.
        /// </param>
        internal Document(string fileName)
            : base(fileName)
        {            
            // "save" and "dirty" are added by every constructor; IsDirty casts "dirty" to bool, so
            // it must exist.
            Properties.Add("save", false);
            Properties.Add("dirty", false);
        }

        /// <summary>
        /// Intializes a new object with the specified name.
        /// </summary>
        /// <param name="fileName">
        /// The name of the file.  It can be relative to the workspace folder
        /// or a complete path.
        /// </param>
        internal Document(string fileName, Encoding textEncoding)
            : base(fileName)
        {
            _textEncoding = textEncoding;
            Properties.Add("save", false);
            Properties.Add("dirty", false);
        }

        /// <summary>
        /// Initializes a new object with the specified name.  This will copy
        /// the document and make it an access to the new document name.
        /// </summary>
        /// <param name="document">
        /// The document to create a new document from.
        /// </param>
        /// <param name="newName">
        /// The name of the file.  It can be relative to the workspace folder
        /// or a complete path.
        /// </param>
        internal Document(IDocument document, string newName)
            : base(newName)
        {
            // The source is kept until the Add commit, which copies from it. The path is captured
            // now, at construction.
            _sourceDocument = document;
            _sourcePath = document.LocalPath;
            Properties.Add("save", false);
            Properties.Add("dirty", false);
        }

        /// <summary>
        /// Initializes a new object with the specified name.  This will copy
        /// the document and make it an access to the new document name.
        /// </summary>
        /// <param name="sourceFilePath">
        /// The system path to the document to base on.
        /// </param>
        /// <param name="newFileName">
        /// The name of the file.  It can be relative to the workspace folder
        /// or a complete path.
        /// </param>
        internal Document(string sourceFilePath, string newFileName)
            : base(newFileName)
        {
            _sourcePath = sourceFilePath;
            Properties.Add("save", false);
            Properties.Add("dirty", false);
        }
        #endregion

        public virtual bool IsOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        public virtual bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        #region Base class overrides

        public override bool IsDocument
        {
            get { return true; }
        }

        public virtual bool IsTemporary
        {
            get { return false; }
        }

        public override bool HasDocuments
        {
            get { return true; }
        }

        public virtual bool CanRestore
        {
            get
            {
                // Every file type except Undoable can be restored.
                return (FileTypeManager.GetFileTypeFromFileName(Name) != FileType.Undoable);
            }
        }

        /// <summary>
        /// Watchers on the parent folder are suspended while this commit touches the file. At the
        /// end they are re-enabled only if DisableWatchers reported that this call suspended them.
        /// </summary>
        protected override bool OnCommit(CommitState commitType, 
            ICollection<PropertyItem> changedProperties)
        {
            Logger.Instance.Debug("Committing: " + commitType + " / " + DisplayPath);
            bool disableWatchers = false;
            
            if (ParentFolder != null)
                disableWatchers = ParentFolder.DisableWatchers();
            
            bool success = true;
            // Runs first so a rename is re-indexed in the parent. Its return value is ignored, and
            // it throws on null changedProperties in PostCommitWithRollback.
            base.OnCommit(commitType, changedProperties);
            switch (commitType)
            {                
                case CommitState.Add:
                    try
                    {
                        // An existing source wins. An open source document is re-opened and its
                        // contents are saved; otherwise the file is copied over the destination.
                        // Without a source, an empty file is created only if none exists, so an
                        // existing destination is left untouched.
                        if (System.IO.File.Exists(_sourcePath))
                        {                         
                            if ((_sourceDocument != null) && (_sourceDocument.IsOpen))
                                Save(_sourceDocument.Open());
                            else
                            {
                                // Overwrite the documents at the destination.
                                System.IO.File.Copy(_sourcePath, LocalPath, true);
                            }
                        }
                        else if (!System.IO.File.Exists(LocalPath))
                        {
                            Save(string.Empty);
                        }
                    }                    
                    catch (PathTooLongException e)
                    {
                        success = false;
                        WorkManager.Instance.RaiseError(ErrorType.Critical, 
                            this, "PathTooLongError", e, Name);
                        Logger.Instance.Debug("ERROR Add: " + LocalPath);
                        Logger.Instance.Debug(e);
                    }
                    catch (IOException e)
                    {
                        WorkManager.Instance.RaiseError(ErrorType.Warning,
                            this, "DocumentAddWarning", e, DisplayPath);
                        Logger.Instance.Debug("ERROR Add: " + LocalPath);
                        Logger.Instance.Debug(e);
                    }
                    catch (Exception e)
                    {
                        success = false;
                        WorkManager.Instance.RaiseError(ErrorType.Error,
                            this, "DocumentAddCritical", e, DisplayPath);
                        Logger.Instance.Debug("ERROR Add: " + LocalPath);
                        Logger.Instance.Debug(e);
                    }
                    break;

                case CommitState.Update:
                    if (changedProperties == null)
                        throw new ArgumentNullException("changedProperties");
                    foreach (PropertyItem updatedProperty in changedProperties)
                    {
                        if (updatedProperty.Name == "name")
                        {
                            // A failed rename on disk makes the whole commit report false.
                            if (Item.Rename(updatedProperty.NewValue.ToString()))                            
                                LocalPath = System.IO.Path.Combine(ParentCollection.LocalPath, updatedProperty.NewValue.ToString());                            
                            else
                                success = false;                            
                        }
                    }
                    break;

                case CommitState.Delete:
                    // Close unlocks DiskFile before the file is deleted.
                    Close();
                    success = Item.Delete();                    
                    break;
            }

            // After any commit an open document stays flagged open. A document built from a source
            // document is closed, which unlocks it and clears dirty.
            if (IsOpen)
                InternalOpen();
            else if (_sourceDocument != null)
            {
                Close();
            }
            
            if (disableWatchers && ParentFolder != null)
                ParentFolder.EnableWatchers();
                        
            return success;
        }

        #endregion

        #region IExplorerNode Members

        public void OpenNode()
        {
            // Leave as blank
        }

        #endregion

        #region File System Methods

        /// <summary>
        /// Loads a file from the file system and reads it
        /// into memory.
        /// </summary>
        /// <returns>
        /// The contents of the file.
        /// </returns>
        protected string Read()
        {         
            // ReadWrite sharing lets the read succeed while this program holds the file. The open
            // flag and encoding change only on success, but contents are returned either way.
            Encoding encoding;
            string contents;
            
            // 11/22/07: Set Read attribute allows it to be read by another program
            // (it doesn't mean that it is read-only).
            // Also, the FileShare attribute is changed to ReadWrite since it 
            // may be locked by us at the top-level if we allow it open.
            bool success = DiskFile.Read(FileMode.Open, FileAccess.Read, 
                FileShare.ReadWrite, out encoding, out contents);

            if (success)
            {
                _isOpen = true;
                _textEncoding = encoding;
            }
            return contents;
        }

        public override bool CanCopyTo(IBaseObject obj)
        {
            // CopyTo casts its target to Folder, so callers must check this first; any other type
            // throws InvalidCastException there.
            return (obj is Folder);
        }

        /// <summary>
        /// Copies this file to the specified destination object.
        /// </summary>
        /// <param name="obj">
        /// The new location of the file.
        /// </param>
        /// <param name="cut">
        /// If set to true, it will move the file to the new location, which
        /// also deletes the original file (cut and paste).
        /// </param>
        /// <returns>
        /// Returns the new file that was copied.
        /// </returns>
        public override DiskObject CopyTo(DiskObject obj, bool cut)
        {
            return CopyTo(obj, cut, Name);
        }

        public DiskObject CopyTo(DiskObject obj, bool cut, string name)
        {
            Document document = null;

            if (obj != null)
            {
                Folder folder = (Folder)obj;
                WorkManager.Instance.Prepare("job.copyToDocument", true);
                // A locked file can never be cut. It can still be copied if it is readable.
                if (IsLocked && (cut || !CanBeRead))
                    WorkManager.Instance.RaiseError(ErrorType.Critical, this, 
                        "FileLockedByAnotherUser", null, DisplayPath);                
                else
                {
                    string newName = Name;
                    if (Name != name)
                        newName = name;

                    // Determine if there is another document at that location
                    Document otherDocument = folder.LoadedDocuments[newName];
                    if (otherDocument != null)
                    {
                        // A new name replaces whatever already holds that name in the target
                        // folder.
                        if (Name != name)
                        {
                            otherDocument.Delete();
                            document = folder.LoadedDocuments.CreateDocument
                                (this, newName);
                        }
                        // Figure out if this is the same directory as where we are 
                        // copying it to - in which case we create a Copy Of 
                        else if (ParentCollection == folder.LoadedDocuments)
                        {
                            // Same name and same folder: take "Copy of X", then "Copy of X 1" up
                            // to "Copy of X 99". After 99 the loop stops at 100. If "Copy of X
                            // 100" is also taken, an error is raised and nothing is created.
                            string copyName = "Copy of " + Name;

                            if (folder.LoadedDocuments[copyName] != null)
                            {
                                int increment = 0;
                                do
                                {
                                    increment++;
                                    if (increment >= 100)
                                        break;
                                } while (folder.LoadedDocuments[copyName + " " + increment] != null);
                                copyName = copyName + " " + increment;
                                if (folder.LoadedDocuments[copyName] != null)
                                    WorkManager.Instance.RaiseError(ErrorType.Critical,
                                        this, "CopyToNameError", null, Name);
                            }
                            if (folder.LoadedDocuments[copyName] == null)                            
                                document = folder.LoadedDocuments.CreateDocument(copyName, LocalPath);                             
                        }
                        else
                        {
                            // Same name in another folder: the existing document is replaced.
                            otherDocument.Delete();
                            document = folder.LoadedDocuments.CreateDocument(this);
                        }
                    }
                    else
                        document = folder.LoadedDocuments.CreateDocument(this, newName);

                    // The original is deleted only when a copy was actually created.
                    if (document != null && cut)
                        Delete();                                                
                }                   

                // When the work commit fails and the new document never reached a commit state,
                // null is returned.
                if (!WorkManager.Instance.Commit() &&
                    (document != null && document.CurrentCommitState == CommitState.None))
                    document = null;
            }
            return document;
        }

        /// <summary>
        /// Marks the file as dirty (needs to be saved).
        /// </summary>
        public void MakeDirty()
        {            
            IsDirty = true;
        }

        /// <summary>
        /// Marks this as clean (up-to-date).  The file will then be considered up to
        /// date with what is stored on the system file.
        /// </summary>
        public void MakeClean()
        {            
            IsDirty = false;            
        }
        #endregion

        public override bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public string ShortDisplayName
        {
            get { return Name; }
        }

        public bool Contains(string name)
        {
            return false;
        }

        public IList<IExplorerNode> Children
        {
            get { return new List<IExplorerNode>(); }
        }

        public DateTime LastModified
        {
            get
            {
                if (DoesExist)
                    return System.IO.File.GetLastWriteTime(LocalPath);
                // A missing file reports DateTime.MinValue instead of throwing.
                return DateTime.MinValue;
            }
        }
        public bool MustRefreshOnNextSelect
        {
            get { return false; }
            set { }
        }
        public bool IsDirty
        {
            get
            {
                return (bool)Properties["dirty"].CurrentValue;
            }
            protected set
            {
                // Only a real change opens a work unit, so setting the same value commits nothing.
                if (IsDirty != value)
                {
                    WorkManager.Instance.Prepare("job.documentDirtyState", false);
                    Properties["dirty"].Value = value;
                    WorkManager.Instance.Commit();                    
                }
            }
        }        
                
        public override bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool success = false;
            switch (subscribeType)
            {
                case EPublicationType.ObjectRemoving:
                    // We need to use the parent's publications as our own when
                    // we remove ourselves, since we are the ones that publish the
                    // removal of the children, not ourselves.
                    ParentBaseCollection.Publications.ObjectRemovingPublication.Subscribe(subscriber);
                    success = true;
                    break;
                default:
                    success = base.SubscribeTo(subscriber, subscribeType);
                    break;
            }
            return success;
        }

        public override bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool success = false;
            switch (subscribeType)
            {
                case EPublicationType.ObjectRemoving:
                    // We need to use the parent's publications as our own when
                    // we remove ourselves, since we are the ones that publish the
                    // removal of the children, not ourselves.
                    ParentBaseCollection.Publications.ObjectRemovingPublication.Unsubscribe(subscriber);
                    success = true;
                    break;
                default:
                    success = base.UnsubscribeFrom(subscriber, subscribeType);
                    break;
            }
            return success;
        }

        /// <summary>
        /// The parent document manager.
        /// </summary>
        public DocumentManager ParentDocumentManager
        {
            get { return ParentCollection as DocumentManager; }
        }

        /// <summary>
        /// The parent base collection.
        /// </summary>
        public BaseCollection ParentBaseCollection
        {
            get { return ParentCollection; }
        }

        /// <summary>
        /// The folder that holds this document.
        /// </summary>
        private Folder ParentFolder
        {
            get { return Parent as Folder; }
        }

        public override IDiskObject Item
        {
            get
            {
                return DiskFile;
            }
        }

        /// <summary>
        /// The disk file.
        /// </summary>
        public IDiskFile DiskFile
        {
            get
            {
                // Looked up afresh from the current LocalPath on every access.
                return DORVERIO.Developer.Infrastructure.Data.Disk.FileManager.FileInstance(LocalPath);
            }
        }

        /// <summary>
        /// Opens the document with a default file mode (see File.Open) allowing
        /// the access from Read() and other file I/O type calls
        /// in this object after the file has been loaded.  Opening
        /// will read the file.
        /// </summary>
        /// <returns>The contents of the document that was opened.</returns>
        public virtual string Open()
        {
            // Read sets the flag and encoding; InternalOpen only logs and sets the flag again.
            string newOpen = Read();
            InternalOpen();
            return newOpen;
        }

        /// <summary>
        /// Internally open the document.
        /// </summary>
        private void InternalOpen()
        {
            if (!IsReadOnly)
            {
                // The log line is written only for writable documents outside a Running work
                // state.
                if (WorkManager.Instance.WorkState != WorkState.Running)
                {
                    Logger.Instance.Info(
                        "Opening file '{0}' - locking with read access available",
                        Name);
                }
            }
            _isOpen = true;
        }
        /// <summary>
        /// Closes the file.
        /// </summary>
        /// <returns>
        /// True once the file has been closed.
        /// </returns>
        public virtual bool Close()
        {
            Logger.Instance.Info("Closing file: {0}", Name);
            _isOpen = false;
            // Unsaved changes are dropped from the dirty state without being written.
            IsDirty = false;
            DiskFile.Unlock();
            return true;
        }

        public virtual bool CanCloseFromMenu
        {
            get { return true; }
        }

        /// <summary>
        /// Saves the specified content to the system file associated with this
        /// object.
        /// </summary>
        /// <param name="content">
        /// Saves the contents to the file.
        /// </param>
        /// <param name="textEncoding">
        /// The encoding used to write the file.
        /// </param>
        public virtual void Save(string content, Encoding textEncoding)
        {            
            // The encoding is stored even if the write then fails, and later saves use it.
            _textEncoding = textEncoding;
            Save(content);
        }

        public virtual void Save(char[] content, Encoding textEncoding)
        {
            _textEncoding = textEncoding;
            Save(content);
        }

        /// <summary>
        /// Saves the specified content to the system file associated with this
        /// object.
        /// </summary>
        /// <param name="content">Saves the contents to the file.</param>
        public virtual void Save(string content)
        {            
            // Dirty is cleared only when the write reports success.
            if (DiskFile.Write(content, _textEncoding))
                IsDirty = false;
        }

        public virtual void Save(char[] content)
        {
            if (DiskFile.Write(content, _textEncoding))
                IsDirty = false;
        }

        public override bool IsLocked
        {
            // Tests whether the file is locked or not, which helps us to determine
            // if the file is also being used (when the user calls IsLocked).
            get
            {
                // Despite its name, "open" ends up meaning locked. A lock held through DiskFile
                // returns true straight away. Otherwise, an exclusive-write open that succeeds, or
                // a missing file, gives false, and any exception gives true.
                bool open = !DiskFile.IsLocked;
                if (open)
                {
                    // Try / Catch to see if the file is in use by another user
                    try
                    {
                        if (DoesExist)
                        {
                            FileStream fs = System.IO.File.Open(LocalPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                            fs.Close();
                        }
                        open = false;
                    }
                    catch { }
                }
                return open;
                    
            }
        }

        // a file that the user may not write can still be copied
        private bool CanBeRead
        {
            get
            {
                try
                {
                    // A missing file or any other open failure counts as unreadable.
                    System.IO.File.Open(LocalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite).Close();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public override ICollection<IExplorerView> DirtyDocuments
        {
            get
            {
                List<IExplorerView> explorerViews = new List<IExplorerView>();
                if (IsDirty)
                    explorerViews.Add(this);
                return explorerViews;
            }
        }

        public override ICollection<string> LockedList
        {
            get
            {
                List<string> lockedList = new List<string>();
                // Reported by DisplayPath, not LocalPath.
                if (IsLocked)
                    lockedList.Add(DisplayPath);
                return lockedList;
            }
        }

        public System.Text.Encoding TextEncoding
        {
            get { return _textEncoding; }
        }

        private IDocument _sourceDocument = null;

        private string _sourcePath = null;
    }
}
