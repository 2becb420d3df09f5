using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
	/// <summary>Manager for adding, removing, copying, and moving folders on disk.</summary>
	/// <seealso cref='Folder'/>
	public class FolderManager : DiskCollection
	{
		/// <summary>Retrieves the collection of objects by file path.</summary>
		new public Folder this[string name]
		{
			get
			{
				return ObjectFromKey(name) as Folder;
			}
		}

    /// <summary>Retrieves the parent folder the folders are located in.</summary>
    public Folder ParentFolder
    {
      get
      {
				return Parent as Folder;
      }
    }

    protected FolderManager()
    { }
    
    #region Folder Helper methods
    internal FolderManager(Folder parent)
      : base(parent)
    { }

		/// <summary>Creates a new <see cref="Folder"/> object with the given <paramref name="name"/> then calls
		/// <see cref="DiskCollection.InternalAddObject"/> to prepare the object to be added to the disk</summary>
		public virtual Folder CreateFolder(string name)
		{
			//Job managed
			WorkManager.Instance.Prepare("job.createFolder", false);
			// The new folder belongs to this method until it is added and committed; the finally
			// block disposes it on every other path.
			Folder folder = new Folder(name);
			bool ret = false;
			try
			{
				// If InternalAddObject throws, ret stays false and the finally block disposes the
				// folder before the exception propagates.
				InternalAddObject(folder, false);
				// A folder counts as created when the job commits, or when it still carries a
				// pending commit state after a failed commit.
				if (WorkManager.Instance.Commit() || folder.CurrentCommitState != CommitState.None)
					ret = true;
			}
			finally
			{
				if (!ret)
					folder.Dispose();
			}
			// Callers get null when the folder was neither committed nor queued, and that instance
			// has already been disposed.
			return ret ? folder : null;
		}

		/// <summary>Creates a new <see cref="Folder"/> object with the same <see cref="DiskObject.Name"/> as the given <paramref name="folder"/> 
		/// <see cref="DiskObject"/> then calls <see cref="DiskCollection.InternalAddObject"/> to prepare the object to be added to the disk</summary>
		public Folder CreateFolder(IBaseObject folder)
		{
			if (folder == null)
				throw new ArgumentNullException("folder");
			// Only the name is taken from the given object; nothing else is copied into the new
			// folder.
			return CreateFolder(folder.Name);
		}
		#endregion

		#region Disk Object Helper methods
		public override void Refresh()
		{
			// The job wraps deletions, reloads and the additions from LoadFolders so they are
			// committed together.
			WorkManager.Instance.Prepare("job.reload", false);
			foreach (Folder folder in this)
			{
				if (folder.DoesExist)
				{
					if (folder.IsOpen)
					{
						//Reload everything that is already open, let new things reload later on the account activation.
						folder.LoadedFolders.Refresh();
						folder.LoadedDocuments.Refresh();
					}
				}
				else
				{
					// A folder that no longer exists on disk is deleted with force, so outstanding
					// dependencies cannot keep a stale entry.
					folder.Delete(true);
				}
			}
			//Add in any new files
			LoadFolders(false);
			WorkManager.Instance.Commit();
		}
		#endregion

		#region List Manipulation methods
		internal virtual void LoadFolders()
		{
			// This overload publishes every folder it adds.
			LoadFolders(true);
		}

		/// <summary>Loads the folders into this manager.</summary>
		public virtual void LoadFolders(bool publish)
		{
			Folder folder = null;
			//See if folder exists first, could have been deleted.
			if (ParentFolder.DoesExist)
			{
				try
				{
					//Let OS error for NULL path.
					DirectoryInfo info = new DirectoryInfo(LocalPath);
					// Only directories on disk that have no entry in this manager are added, so
					// existing Folder objects keep their loaded state.
					foreach (DirectoryInfo subInfo in info.GetDirectories())
					{
						//Add to load in its items
						if (this[subInfo.Name] == null)
						{
							folder = new Folder(subInfo.Name);
							InternalAddObject(folder, publish);
							// Clearing the local hands ownership to the collection, so the finally
							// block disposes only a folder whose add threw.
							folder = null;
						}
					}
				}
				catch (IOException ex)
				{
					Logger.Instance.Warn("Loading Folders: ");
					Logger.Instance.Warn(ex);
				}
				catch (UnauthorizedAccessException ex)
				{
					Logger.Instance.Warn("Loading Folders: ");
					Logger.Instance.Warn(ex);
				}
				finally
				{
					if (folder != null) folder.Dispose();
				}
			}
		}
		#endregion

		///<summary>Deletes the specific folder from the disk.</summary>
		///<param name="name">the folder name to be removed</param>
		///<param name="force">true if the folder should be removed even if there are outstanding dependencies.</param>
		///<returns>Returns true if the object is removed.</returns>
		public override bool Delete(string name, bool force)
		{
			// An unknown name gives a null folder, and the delete returns false.
			return Delete(this[name], force);
		}

		/// <summary>Removes the object from the file system.</summary>
		/// <param name="folder">the object to be removed.</param>
		/// <returns>Returns true if the folder was successfully removed from disk.</returns>
		public virtual bool Delete(Folder folder)
		{
			return Delete((DiskObject)folder);
		}

		/// <summary>Removes the object from the file system.</summary>
		/// <param name="obj">the object to be removed.</param>
		/// <returns>Returns true if the folder was successfully removed from disk.</returns>
		public override bool Delete(DiskObject obj)
		{
			// An object that is not a Folder is passed on as null, so nothing is deleted and the
			// result is false.
			return Delete(obj as Folder, false);
		}

		/// <summary>Removes the object from the file system.</summary>
		/// <param name="obj">the object to be removed.</param>
		/// <param name="force">true if the folder should be removed even if there are outstanding dependencies.</param>
		/// <returns>Returns true if the folder was successfully removed from disk.</returns>
		public override bool Delete(DiskObject obj, bool force)
		{
			return Delete(obj as Folder, force);
		}

		/// <summary>Removes the object from the file system.</summary>
		/// <param name="folder">the object to be removed.</param>
		/// <param name="force">true if the folder should be removed even if there are outstanding dependencies.</param>
		/// <returns>Returns true if the folder was successfully removed from disk.</returns>
		public bool Delete(Folder folder, bool force)
		{
			bool ret = false;
			// Without force, a folder that reports it cannot be deleted is left alone and no job
			// is started.
			if (folder != null && (folder.CanDelete || force))
			{
				WorkManager.Instance.Prepare("job.deleteFolder", false);
				ret = base.Delete((DiskObject)folder, force);
				// Commit is called first so the job is always closed, even when the base delete
				// failed; the result is true only if both succeed.
				ret = WorkManager.Instance.Commit() && ret;
			}
			return ret;
		}

		#region Path/Identifier Helper methods
		/// <summary>Retrieves a node from within this manager by the values in the display path</summary>
		/// <returns>The <see cref='IExplorerNode'/> represented by the path.</returns>
		public IExplorerNode GetDocumentFromDisplayPath(string displayPath)
		{
			if (displayPath == null) throw new ArgumentNullException("displayPath");
			IExplorerNode ret = null;
			// The first segment names a folder in this manager, e.g. "Src\Lib\File" gives Src,
			// Lib, File.
			string[] folders = displayPath.Split('\\');
			if (folders.Length > 0)
			{
				//Pull off the first name
				string name = folders[0];
				Folder f = this[name];
				if (f == null)
				{
					// On a miss the folders are reloaded from disk once, in case the folder was
					// created since the last load.
					LoadFolders();
					f = this[name];
				}
				// TrimStart removes characters from the set, not the literal prefix; it stops at
				// the backslash that follows the name, because a folder name holds no backslash.
				if (f != null)
				{
					//Remove the first name in the array
					displayPath = displayPath.TrimStart(folders[0].ToCharArray());
					//Remove the leading character (\)
					displayPath = displayPath.TrimStart('\\');
					//See if we were at an empty path, so give back that folder
					if (displayPath.Length <= 0)
						ret = f;
					else
					{
						//At least two path elements, first is always folder name
						if (folders.Length >= 3)
						{
							//Check folders
							ret = f.LoadedFolders.GetDocumentFromDisplayPath(displayPath);
						}
						else
						{
							//Check for documents first
							ret = f.LoadedDocuments.GetDocumentFromDisplayPath(displayPath);
							if (ret == null)
							{
								//Check for sub-folders
								ret = f.LoadedFolders.GetDocumentFromDisplayPath(displayPath);
							}
						}
					}
				}
			}
			return ret;
		}
		#endregion

		#region Overriden DiskCollection members
		public override bool Rename(DiskObject obj, string newName)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			bool ret = true;
			//Job managed
			WorkManager.Instance.Prepare("job.rename", false);
			//Make sure folder doesn't have an open sub-item, doc or folder
			if (obj.IsFolder)
			{
				Folder folder = obj as Folder;
				if (folder.OpenDocuments.Count > 0)
				{
					// Open documents are listed by display path so the error names every one that
					// blocks the rename.
					string docList = "";
					foreach (Document doc in folder.OpenDocuments)
						docList += doc.DisplayPath + ", ";
					// Count is above zero here, so the list always ends with ", " and cutting two
					// characters is in range.
					docList = docList.Substring(0, docList.Length - 2);
					WorkManager.Instance.RaiseError(ErrorType.Error, obj, "FilesOpen", null, folder.Name, docList);
					ret = false;
				}
			}
			if (ret)
			{
				ret = base.Rename(obj, newName);
			}
			// Commit runs even when the rename was refused, so the job started above is always
			// closed.
			ret = WorkManager.Instance.Commit() && ret;
			return ret;
		}
		#endregion

	}
}
