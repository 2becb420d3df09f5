/*
 * Wraps a path as a file whose lock state, lock, unlock, read and write operations each delegate
 * to FileManager, passing the instance itself. Each one returns FileManager's result unchanged,
 * and Read returns the encoding and the file contents through out parameters.
 */
using System.IO;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Disk
{
	public class DiskFile : DiskObject, IDiskFile
	{
        #region -- INTERNAL & CONSTRUCTOR --

        /// <summary>
        /// Internal, so instances are created only inside this assembly; DiskObject stores the path
        /// as given.
        /// </summary>
        internal DiskFile(string path)
            :
            base(path)
        {


        }

		#endregion

		#region -- INTERFACE - IDiskFile --
		public bool IsLocked
		{
			get
			{
				return FileManager.IsLocked(this);
			}
		}
		public bool Lock()
		{
			return FileManager.Lock(this);
		}
		public bool Unlock()
		{
			return FileManager.Unlock(this);
		}
		public bool Read(FileMode fileMode, FileAccess fileAccess, FileShare fileShare, out System.Text.Encoding encoding, out string fileContents)
        {
            return FileManager.Read(this, fileMode, fileAccess, fileShare, out encoding, out fileContents);
        }
        public bool Write(string data, System.Text.Encoding encoding)
        {
            return FileManager.Write(this, data, encoding);

        }
        public bool Write(char[] data, System.Text.Encoding encoding)
        {
            return FileManager.Write(this, data, encoding);
        }

		#endregion

	}
}
