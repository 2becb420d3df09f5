/*
 * Base for file and folder objects. It keeps the path given at construction and routes Exists,
 * Rename, Delete and Paste to FileManager, passing itself. IsFolder is false here and is
 * overridden to true by DiskFolder.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Disk
{
	public abstract class DiskObject : IDiskObject
	{
		#region -- CONSTRUCTOR --

		protected DiskObject(string path)
		{
			_path = path;
		}

		#endregion

		#region -- IMPLEMENTATION --

		#region properties
		private string _path;

		public string Path
		{
			get
			{
				return _path;
			}
		}
		public bool Exists
		{
			get
			{
				return FileManager.Exists(this);
			}
		}
		#endregion

		#region methods
		public bool Rename(string newName)
		{
			return FileManager.Rename(this, newName);
		}
		public bool Delete()
		{
			return FileManager.Delete(this);
		}
		public bool Paste(string newPath, bool deleteOriginal)
		{
			return FileManager.Paste(this, newPath, deleteOriginal);
		}
		#endregion

		#endregion

		#region -- INTERFACE - IDiskObject --

		public virtual bool IsFolder 
		{
			get 
			{
				return false;
			}
		}

		#endregion
	}
}
