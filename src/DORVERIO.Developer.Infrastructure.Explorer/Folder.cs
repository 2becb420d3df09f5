using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
	/// <summary>
	/// This object represents a folder on disk.
	/// </summary>
	/// <remarks>Every other explorer object inherits from this class except for <see cref="OpenItem"/></remarks>
	public class Folder : DiskObject, IExplorerNode, IExplorer, IDisposable
	{
		#region Constructor(s)
		/// <summary>Constructor to define a folder object on disk with the given <paramref name="name"/></summary>
		public Folder(string name)
			: base(name)
		{
			//Define an open property to track in the grid
			Properties.Add("isOpen", false);
			//Define an expanded property to track in the tree
			Properties.Add("isExpanded", false);
		}
		#endregion

		/// <summary>
		/// Created on first use and reused afterwards; disposed in Dispose.
		/// </summary>
		private FileSystemWatcher _watch = null;

		/// <summary>This will enable a file watcher for the folder only</summary>
		protected void EnableWatcher()
		{
			// No watcher is set up when the folder is missing or has no local path.
			if (DoesExist && LocalPath != null)
			{
				if (_watch == null)
				{
					_watch = new FileSystemWatcher();
					_watch.Path = LocalPath;
					//All files
					_watch.Filter = "";
					//Notice when files are created changed, or deleted
					_watch.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
					//Setup watching this folder
					_watch.Changed += new FileSystemEventHandler(this._watch_Changed);
					// Created and Deleted share the change handler. That handler acts only on
					// those two change types, so LastWrite and LastAccess events are ignored.
					_watch.Created += new FileSystemEventHandler(this._watch_Changed);
					_watch.Deleted += new FileSystemEventHandler(this._watch_Changed);
					_watch.Renamed += new RenamedEventHandler(this._watch_Renamed);
				}
				if (_watch != null)
				{
					try
					{
						//Must reset this, folder might be the same, but the path might have been renamed.
						_watch.Path = LocalPath;
						_watch.EnableRaisingEvents = true;
					}
					catch (IOException ex)
					{
						// A failure while the folder still exists is a warning. If the folder has
						// meanwhile vanished, the failure is expected and only logged at debug
						// level.
						if (DoesExist) {
							Logger.Instance.Warn("Error starting system watcher when folder exists");
							Logger.Instance.Warn(ex);
						} else {
							Logger.Instance.Debug("Error starting system watcher when folder no longer exists");
							Logger.Instance.Debug(ex);
						}
					}
				}
			}
		}

		/// <summary>This will enable a file watcher for this folder and any other all of its children folders</summary>
		/// <remarks>This is only used for this folder itself and any children folders.  This does not include current 
		/// folder parents or documents</remarks>
		internal void EnableWatchers()
		{
			EnableWatcher();
			//Get loaded children folders
			foreach (Folder folder in LoadedFolders)
			{
				if (folder.DoesExist)
					folder.EnableWatchers();
			}
		}

		internal bool WatcherEnabled
		{
			get
			{
				return _watch != null && _watch.EnableRaisingEvents;
			}
		}

		internal bool DisableWatcher()
		{
			bool ret = false;
			if (_watch != null)
			{
				// Returns the previous state so the caller can restore it later.
				ret = _watch.EnableRaisingEvents;
				_watch.EnableRaisingEvents = false;
			}
			return ret;
		}

			/// <summary>This will disable the file watchers for this folder and any other all of its children folders</summary>
		/// <remarks>This is only used for this folder itself and any children folders.  This does not include current 
		/// folder parents or documents</remarks>
		public bool DisableWatchers()
		{
			// The return value reflects only this folder's own watcher, not its children.
			bool ret = DisableWatcher();
			//Get loaded children folders
			foreach (Folder folder in LoadedFolders)
			{
				folder.DisableWatchers();
			}
			return ret;
		}

		private void _watch_Changed(object sender, FileSystemEventArgs e)
		{
			// Watchers are turned off while refreshing, so the refresh's own disk activity cannot
			// raise new events. They are turned back on only if they were on before.
			if (DoesExist && (e.ChangeType == WatcherChangeTypes.Created || e.ChangeType == WatcherChangeTypes.Deleted))
			{
				WorkManager.Instance.Prepare("job.refresh", false);
				//Turn off watchers
				bool old = DisableWatchers();
				//Force an update
				if (DoesExist)
				{
					//Refresh this folder manager and all its children, doing a full system update.
					Refresh();
					//Turn the watchers back on
					if (old)
						EnableWatchers();
				}
				// Commits even when the folder has vanished, so the prepared job is always closed.
				WorkManager.Instance.Commit();
			}
		}

		private void _watch_Renamed(object sender, RenamedEventArgs e)
		{
			if (DoesExist && e.ChangeType == WatcherChangeTypes.Renamed)
			{
				WorkManager.Instance.Prepare("job.refresh", false);
				//Turn off watchers
				bool old = DisableWatchers();
				//Force an update
				if (DoesExist)
				{
					//Refresh this folder manager and all its children, doing a full system update.
					Refresh();
					//Turn the watchers back on
					if (old)
						EnableWatchers();
				}
				WorkManager.Instance.Commit();
			}
		}

		#region Disk Helpers
		/// <summary>Retrieves the Parent folder manager as a manager instead of a general <see cref="DiskCollection"/></summary>
		public FolderManager ParentFolderManager
		{
			get
			{
				return ParentCollection as FolderManager;
			}
		}
		#endregion

		#region Folder Related methods and properties
		protected FolderManager Folders { get; set; }
		/// <summary>Returns all the loaded folders</summary>
		/// <remarks>This is a collection of all <see cref="Folder"/> objects that have been loaded since the form was opened</remarks>
		public virtual FolderManager LoadedFolders
		{
			get
			{
				// Created lazily on first access.
				if (Folders == null) Folders = new FolderManager(this);
				return Folders;
			}
		}

		/// <summary>Returns all <see cref="Folder"/>s that are children of this instance</summary>
		/// <remarks>This is done based on the current commit state, if <see cref="IsOpen"/> is true, the it goes
		/// through the loaded folders, otherwise, it loads the folders from disk to make the determination</remarks>
		/// <returns>The <see cref="FolderManager"/> that contains all folder objects</returns>
		internal virtual FolderManager AllFolders
		{
			get
			{
				if (IsOpen)
				{
					//Already open, remove the temp manager so we don't keep a copy of it
					_tempFolders = null;
					return LoadedFolders;
				}
				return TempFolders;
			}
		}

		private FolderManager _tempFolders = null;
		/// <summary>A new manager instance that gets up to date folders to the disk</summary>
		/// <remarks>This will reload the temp manager if it doesn't exist</remarks>
		protected virtual FolderManager TempFolders
		{
			get
			{
				if (_tempFolders == null)
				{
					_tempFolders = new FolderManager(this);
					_tempFolders.LoadFolders();
				}
				return _tempFolders;
			}
		}

		/// <summary>Determines if this folder contains the given name</summary>
		public bool Contains(string name)
		{
			// Checks loaded documents only, not folders.
			return LoadedDocuments.Contains(name);
		}
		#endregion

		#region Document Related properties and methods
		/// <summary>Retrieves a list of dirty documents.</summary>
		/// <returns>A list of <see cref='IExplorerView'/>that contain modified in memory copies of files.</returns>
		public override ICollection<IExplorerView> DirtyDocuments
		{
			get
			{
				// Recurses only into loaded child folders.
				List<IExplorerView> list = new List<IExplorerView>();
				foreach (Folder f in LoadedFolders)
					list.AddRange(f.DirtyDocuments);
				foreach (Document d in LoadedDocuments)
					if (d.IsDirty)
						list.Add(d);
				return list;
			}
		}

		/// <summary>Returns the documents that have been loaded already.</summary>
		public virtual DocumentManager LoadedDocuments
		{
			get
			{
				if (Documents == null) Documents = new DocumentManager(this);
				return Documents;
			}
		}

		/// <summary>Determines if the folder has any loaded or valid disked documents.</summary>
		public override bool HasDocuments
		{
			get
			{
				// On a closed folder this can read documents from disk through TempDocuments.
				return AllDocuments.Count > 0;
			}
		}

		/// <summary>Retrieves the documents that are currently open.</summary>
		public ICollection<Document> OpenDocuments
		{
			get
			{
				List<Document> list = new List<Document>();
				//Add open folders children as well
				foreach (Folder f in LoadedFolders)
					list.AddRange(f.OpenDocuments);
				//Add documents in this folder
				foreach (Document d in LoadedDocuments)
					if (d.IsOpen)
						list.Add(d);
				return list;
			}
		}

		///<summary>Attempts to change the name of the disk file or folder.</summary>
		///<param name="newName">the new name to change the file or folder to.</param>
		///<returns>Returns true if rename is completed successfully.</returns>
		public override bool Rename(string newName)
		{
			// Goes through the parent collection so the rename runs as a collection job.
			return ParentCollection.Rename(this, newName);
		}

		/// <summary>Determines if the object exists at the specified local disk path.</summary>
		/// <param name="path">the path to check.</param>
		/// <returns>Returns true if the object exists.</returns>
		public override bool Exists(string path)
		{
			return Directory.Exists(path);
		}
		#endregion

		#region Disk and locked properties and methods

		/// <summary>Retrieves a list of items that are locked.</summary>
		/// <returns>A list of strings that contain local paths.</returns>
		public override ICollection<string> LockedList
		{
			get
			{
				List<string> docList = new List<string>();
				// Documents contribute their Name. A folder adds its own nested list only when the
				// folder itself is locked.
				foreach(Document d in AllDocuments)
					if (d.IsLocked)
						docList.Add(d.Name);
				foreach (Folder f in AllFolders)
					if (f.IsLocked)
						docList.AddRange(f.LockedList);
				return docList;
			}
		}

		/// <summary>Retrives the generic folder class to manage this folder.</summary>
		/// <returns>An <see cref='IDiskObject'/> instance that represents the folder on disk.</returns>
		public IDiskObject CommonDiskFolder
		{
			get
			{
				return FileManager.FolderInstance(LocalPath);
			}
		}

		/// <summary>Retrieves if the item is open in the UI.</summary>
		/// <remarks>This can be set.  Setting this value does not open the item, it just marks it as open.</remarks>
		public bool IsOpen
		{
			get
			{
				// Relies on the "isOpen" property added in the constructor.
				return (bool)Properties["isOpen"].Value;
			}
			protected set
			{
				//Job managed
				WorkManager.Instance.Prepare("job.openNode", false);
				Properties["isOpen"].Value = value;
				WorkManager.Instance.Commit();
			}
		}

		/// <summary>Marks the folder as expanded in the tree.</summary>
		public virtual void OpenTree()
		{
			WorkManager.Instance.Prepare("job.openTree", false);
			Properties["isExpanded"].Value = true;
			WorkManager.Instance.Commit();
		}

		/// <summary>Sets the object <see cref="IsOpen"/> to true if it isn't already.</summary>
		public virtual void OpenNode()
		{
			OpenNode(true);
		}

		/// <summary>Sets the object <see cref="IsOpen"/> to true if it isn't already.</summary>
		internal virtual void OpenNode(bool doRefresh)
		{
      // A top-level folder, or one whose parent is being watched, gets a watcher, so watching
      // follows the parent.
      Folder parent = Parent as Folder;
      if (parent == null || parent.WatcherEnabled)
        EnableWatcher();
			// Only the first open loads children; later calls only touch the watcher.
			if (!IsOpen)
			{
				IsOpen = true;
				if (doRefresh)
				{
					//Load folders and documents into memory
          LoadedFolders.Refresh();
          LoadedDocuments.Refresh();
        }
			}
		}

		/// <summary>Retrieves if the item can be renamed.</summary>
		/// <returns>Returns true if the item can be renamed from the UI.  Otherwise, returns false.</returns>
		/// <remarks>If the item is open, this should return false, unless otherwise overriden when the item
		/// doesn't disallow renaming while open.</remarks>
		public override bool CanRename
		{
			get
			{
				return true;
			}
		}

		/// <summary>Retrieves if the item can be deleted.</summary>
		/// <returns>Returns true if the item doesn't have a dependency on being non-deletable.  Otherwise, returns false.</returns>
		/// <remarks>If the item is open, this should return false, unless otherwise overriden when the item
		/// doesn't disallow deleting while open.</remarks>
		public override bool CanDelete
		{
      get
      {
        return true;
      }
		}

		protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
    {
      bool ret = true;
      // Turns off this folder's watchers and the parent's watcher, so the disk change made by this
      // commit does not trigger a refresh. Each is restored afterwards only if it was on.
      bool watcherChange = DisableWatchers();
			bool parentWatcher = false;
			if (ParentFolderManager != null && ParentFolderManager.ParentFolder != null)
			{
				parentWatcher = ParentFolderManager.ParentFolder.DisableWatcher();
			}
			switch (commitType)
			{
				case CommitState.Add:
					// Add here.
					try
					{
						// CreateDirectory does nothing when the directory already exists.
						Directory.CreateDirectory(LocalPath);
					}
					catch (IOException ex)
					{
						// IO errors are reported as warnings and others as critical. Both are
						// swallowed, so ret stays true and the base commit still runs.
						WorkManager.Instance.RaiseError(ErrorType.Warning, this, "FolderAddWarning", ex, DisplayPath);
						Logger.Instance.Debug("ERROR Creating " + LocalPath);
						Logger.Instance.Debug(ex);
					}
					catch (Exception ex)
					{
						WorkManager.Instance.RaiseError(ErrorType.Critical, this, "FolderAddCritical", ex, DisplayPath);
						Logger.Instance.Debug("ERROR Creating " + LocalPath);
						Logger.Instance.Debug(ex);
					}
					//Reenable watchers if this is a root folder
					if ((ParentFolderManager == null || ParentFolderManager.ParentFolder == null) || parentWatcher)
						EnableWatcher();
					break;
				case CommitState.Edit:
					{
						if (changedProperties == null)
							throw new ArgumentNullException("changedProperties");
						foreach (var item in changedProperties)
						{
							//See which property changed
							if (item.Name == "name")
							{
								//Rename the folder on disk.
								ret = Item.Rename(item.NewValue.ToString());
							}
						}
					}
					break;
				case CommitState.Delete:
					ret = Item.Delete();
					break;
			}
			// The base commit runs only if the disk operation succeeded.
			if (ret)
				ret = base.OnCommit(commitType, changedProperties);
			// Child watchers come back only if they were on and the folder still exists, so a
			// deleted folder stays unwatched.
			if (DoesExist && watcherChange)
        EnableWatchers();
			if (parentWatcher && ParentFolderManager != null && ParentFolderManager.ParentFolder != null)
			{
				ParentFolderManager.ParentFolder.EnableWatcher();
			}
			return ret;
		}

		#endregion

		/// <summary>Determines if this folder can be copied to the given <see cref="IBaseObject"/> </summary>
		public override bool CanCopyTo(IBaseObject obj)
		{
			return obj is Folder;
		}

		/// <summary>Copies the disk object to another folder on disk</summary>
		/// <param name="obj">The <see cref="DiskObject"/> representing the new folder to copy to.  With this folder, the method will create 
		/// a new folder by the same name as this one and place it inside the given <paramref name="obj"/>.</param>
		public override DiskObject CopyTo(DiskObject obj, bool cut)
		{
			Folder newFolder = null;
			if (obj != null)
			{
				//Get the folder
				Folder newParent = (Folder)obj;
				// The target is marked open without a refresh, so its loaded folders can be
				// checked for a clash.
				if (!newParent.IsOpen) newParent.OpenNode(false);
				WorkManager.Instance.Prepare("job.copyToFolder", true);
				//To avoid name clash/conflict
				Folder tempFolder;
				if ((tempFolder = newParent.LoadedFolders[this.Name]) != null)
				{
					// Copying into the folder's own parent without cutting makes a sibling copy.
					// With "Copy of Src" taken, the tries are "Copy of Src 1" up to "Copy of Src
					// 100", and if all are taken an error is raised.
					if (ParentCollection == newParent.LoadedFolders && !cut)
					{
						//A copy of the same folder within itself
						//Folder name already exists, create a copy of folder
						string name = "Copy of " + this.Name;
						if (newParent.LoadedFolders[name] != null)
						{
							int i = 0;
							do
							{
								i++;
							} while (i < 100 && newParent.LoadedFolders[name + " " + i] != null);
							name += " " + i;
							//See if we found a valid number or failed
							if (newParent.LoadedFolders[name] != null)
								WorkManager.Instance.RaiseError(ErrorType.Error, this, "CopyToNameError", null, Name);
						}
						//Create the folder as a child to this one with the  
						if (newParent.LoadedFolders[name] == null)
							newFolder = newParent.LoadedFolders.CreateFolder(name);
					}
					else
					{
						//The folder exists in the path we are looking for so just get back that folder and add this 
						//   object's contents to it.
						newFolder = tempFolder;
					}
				}
				else
				{
					newFolder = newParent.LoadedFolders.CreateFolder(this);
				}
				//Make sure we aren't moving into our own stream and back onto ourselves.
				Folder cur = newFolder;
				while (cur != null && cur != cur.RootNode && cur.ParentFolderManager != null && cur.ParentFolderManager.ParentFolder != null && cur.ParentFolderManager != null)
				{
					if (cur == this)
						break;
					cur = cur.ParentFolderManager.ParentFolder;
				}
				if (cur == this)
				{
					WorkManager.Instance.RaiseError(ErrorType.Error, this, "CopyToCutFolderError");
				}
				// Children are copied only when the target is a different folder and not nested
				// inside this one.
				if (newFolder != null && newFolder != this && cur != this)
				{
					newFolder.OpenNode(false);
					//Now that we have a new folder instance, pass along the contents to it
					//Copy in the children folders
					foreach (Folder child in AllFolders)
						if (child.CopyTo(newFolder, cut) == null)
							newFolder = null;
					//Copy in the children documents
					foreach (Document child in AllDocuments)
						if (child.CopyTo(newFolder, cut) == null)
							newFolder = null;
					// A cut deletes the source only when every child was copied.
					if (cut && newFolder != null)
						Delete();
				}
				// If the job fails and the new folder has no pending commit state, null is
				// returned.
				if (!WorkManager.Instance.Commit())
					if (newFolder != null && newFolder.CurrentCommitState == CommitState.None)
						newFolder = null;
			}
			return newFolder;
		}

		#region IExplorerNode Members
		/// <summary>Retrieves the folder's children folders and documents if they are loaded</summary>
		public IList<IExplorerNode> Children
		{
			get
			{
				List<IExplorerNode> children = new List<IExplorerNode>();
				foreach (Folder f in LoadedFolders)
					children.Add(f);
				foreach (Document d in LoadedDocuments)
					children.Add(d);
				return children;
			}
		}
		#endregion

		#region IExplorer Members
		/// <summary>Creates a unique file or folder name starting with the following prefix and ending with the following postfix.</summary>
		/// <param name="namePrefix">The name prefix</param>
		/// <param name="nameSuffix">The name suffix</param>
		/// <returns>A string.</returns>
		public string CreateUniqueName(string namePrefix, string nameSuffix)
		{
			string ret = string.Empty;
			// Checks both documents and folders. Numbering starts at 2: with "New" and ".txt"
			// taken, the next try is "New2.txt".
			if (Contains(namePrefix + nameSuffix) || LoadedFolders[namePrefix + nameSuffix] != null)
			{
				bool found = false;
				int i = 2;
				while (!found)
				{
					ret = namePrefix + i + nameSuffix;
					found = !Contains(ret) && LoadedFolders[ret] == null;
					i++;
				}
			}
			else
			{
				ret = namePrefix + nameSuffix;
			}
			return ret;
		}

		/// <summary>Retrieves a short description of the node.</summary>
		public string ShortDisplayName
		{
			get
			{
				return Name;
			}
		}

		public override bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
		{
			bool ret = false;
			switch (subscribeType)
			{
				case EPublicationType.AddObject:
					// Add and remove subscriptions go to both child managers, creating them if
					// needed.
					LoadedFolders.Publications.ObjectAddedPublication.Subscribe(subscriber);
					LoadedDocuments.Publications.ObjectAddedPublication.Subscribe(subscriber);
					ret = true;
					break;
				case EPublicationType.RemoveObject:
					LoadedFolders.Publications.ObjectRemovedPublication.Subscribe(subscriber);
					LoadedDocuments.Publications.ObjectRemovedPublication.Subscribe(subscriber);
					ret = true;
					break;
				default:
					ret = base.SubscribeTo(subscriber, subscribeType);
					break;
			}
			return ret;
		}

		public override bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
		{
			bool ret = false;
			switch (subscribeType)
			{
				case EPublicationType.AddObject:
					LoadedFolders.Publications.ObjectAddedPublication.Unsubscribe(subscriber);
					LoadedDocuments.Publications.ObjectAddedPublication.Unsubscribe(subscriber);
					ret = true;
					break;
				case EPublicationType.RemoveObject:
					LoadedFolders.Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
					LoadedDocuments.Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
					ret = true;
					break;
				default:
					ret = base.UnsubscribeFrom(subscriber, subscribeType);
					break;
			}
			return ret;
		}
		#endregion

    private bool disposed_ = false;
		public override IDiskObject Item
		{
			get 
			{
        return CommonDiskFolder;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag keeps the watcher and temporary managers from being disposed twice; the
			// base class is always called.
			if (!disposed_)
			{
				disposed_ = true;
				if (disposing)
				{
					if (_watch != null)
					{
						_watch.Dispose();
						_watch = null;
					}
					if (_tempFolders != null)
					{
						_tempFolders.Dispose();
						_tempFolders = null;
					}
					if (_tempDocuments != null)
					{
						_tempDocuments.Dispose();
						_tempDocuments = null;
					}
				}
			}
			base.Dispose(disposing);
		}

		protected DocumentManager Documents { get; set; }
		private DocumentManager _tempDocuments = null;
		/// <summary>A new manager instance that gets up to date documents to the disk</summary>
		/// <remarks>This will reload the temp manager if it doesn't exist</remarks>
		protected virtual DocumentManager TempDocuments
		{
			get
			{
				if (_tempDocuments == null)
				{
					_tempDocuments = new DocumentManager(this);
					// Documents loaded for a closed folder are published.
					_tempDocuments.LoadDocuments(true);
				}
				return _tempDocuments;
			}
		}

		/// <summary>Returns all <see cref="Document"/>s that are children of this instance</summary>
		/// <remarks>This is done based on the current commit state, if <see cref="IsOpen"/> is true, the it goes
		/// through the loaded documents, otherwise, it loads the documents from disk to make the determination</remarks>
		/// <returns>The <see cref="DocumentManager"/> that contains all document objects</returns>
		internal virtual DocumentManager AllDocuments
		{
			get
			{
				if (IsOpen)
				{
					//Already open, remove the temp manager so we don't keep a copy of it
					_tempDocuments = null;
					return LoadedDocuments;
				}
				return TempDocuments;
			}
		}

		public override bool IsFolder
		{
			get { return true; }
		}
	}
}
