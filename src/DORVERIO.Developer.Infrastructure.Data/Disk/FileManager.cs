/*
 * Performs the file system work for disk objects around one shared table of locks. Each lock is a
 * read-only FileStream opened with FileShare.Read and kept per path until Unlock disposes it.
 * Operations that change a file (Delete, Move as used by Rename and cut-paste, and Write) release
 * this program's own lock first, and Write takes it again afterwards so the lock survives the
 * write. Most operations run inside Run, which turns any exception into a logged error and a false
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.Disk
{
	/// <summary>
	/// Does the file system work of the disk objects: copy/paste, move, rename, delete, read, write and the locks
	/// this program holds on open files (a lock is an open stream that lets others read only).
	/// </summary>
	public static class FileManager
	{
		/// <summary>
		/// Keys are compared ignoring case, so "C:\A.txt" and "c:\a.txt" share one lock; every
		/// access is guarded by lock(_locks).
		/// </summary>
		private static readonly Dictionary<string, FileStream> _locks = new Dictionary<string, FileStream>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The window that owns file operations (set by the UI before a paste).
		/// </summary>
		public static IntPtr Handle { get; set; }

		#region -- INSTANCES --

		public static IDiskFile FileInstance(string path)
		{
			return new DiskFile(path);
		}

		public static IDiskObject FolderInstance(string path)
		{
			return new DiskFolder(path);
		}

		public static bool IsFolder(string path)
		{
			return DiskHelper.IsDirectory(path);
		}

		#endregion

		#region -- DISK OBJECTS --

		public static bool Exists(DiskObject diskObject)
		{
			return diskObject.IsFolder ? Directory.Exists(diskObject.Path) : System.IO.File.Exists(diskObject.Path);
		}

		public static bool Rename(DiskObject diskObject, string newName)
		{
			// A rooted newName is used as the full target; otherwise it is a name in the same
			// folder, e.g. "C:\docs\a.txt" renamed to "b.txt" becomes "C:\docs\b.txt".
			string target = Path.IsPathRooted(newName) ? newName : Path.Combine(Path.GetDirectoryName(diskObject.Path) ?? string.Empty, newName);
			return Run("Renaming: " + diskObject.Path, () => Move(diskObject, target));
		}

		public static bool Delete(DiskObject diskObject)
		{
			// Our own stream is released first, otherwise it would block the delete; the deletion
			// itself does not go through Run.
			Unlock(diskObject.Path);
			return DiskHelper.Delete(diskObject.Path);
		}

		/// <summary>
		/// Copies the object into the folder newPath (or to the path newPath), moving it when deleteOriginal is set.
		/// </summary>
		public static bool Paste(DiskObject diskObject, string newPath, bool deleteOriginal)
		{
			// When newPath is an existing folder the object keeps its name inside it; the trailing
			// separator is trimmed so a folder path such as "C:\src\" yields "src" rather than an
			// empty name.
			string target = Directory.Exists(newPath) ? Path.Combine(newPath, Path.GetFileName(diskObject.Path.TrimEnd(Path.DirectorySeparatorChar))) : newPath;
			// Pasting onto itself is reported as success without touching the disk; full paths are
			// compared ignoring case.
			if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(diskObject.Path), StringComparison.OrdinalIgnoreCase))
				return true;
			return Run("Pasting: " + diskObject.Path, () =>
			{
				// Copies overwrite files that already exist at the target.
				if (deleteOriginal) Move(diskObject, target);
				else if (diskObject.IsFolder) CopyFolder(diskObject.Path, target);
				else System.IO.File.Copy(diskObject.Path, target, true);
			});
		}

		#endregion

		#region -- FILES --

		public static bool IsLocked(DiskFile file)
		{
			lock (_locks) return _locks.ContainsKey(file.Path);
		}

		public static bool Lock(DiskFile file)
		{
			lock (_locks)
			{
				// An already locked file counts as success and no second stream is opened.
				if (_locks.ContainsKey(file.Path)) return true;
				// A failing open (missing file, file held by others) is caught by Run, so nothing
				// is added and false is returned.
				return Run("Locking: " + file.Path, () => _locks.Add(file.Path, new FileStream(file.Path, FileMode.Open, FileAccess.Read, FileShare.Read)));
			}
		}

		public static bool Unlock(DiskFile file)
		{
			Unlock(file.Path);
			// Always true, even when no lock was held.
			return true;
		}

		/// <summary>
		/// True when another process holds the file so that it can't be written.
		/// </summary>
		public static bool IsLockedByExternalProcess(string path)
		{
			if (!System.IO.File.Exists(path)) return false;
			lock (_locks)
			{
				// A file we lock ourselves reports false here, because our own stream would make
				// the test open below fail.
				if (_locks.ContainsKey(path)) return false;
			}
			try
			{
				// An exclusive read-write open succeeds only when no other handle conflicts;
				// denied access, e.g. a read-only file, also counts as locked.
				using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
				return false;
			}
			catch (IOException)
			{
				return true;
			}
			catch (UnauthorizedAccessException)
			{
				return true;
			}
		}

		public static bool Read(DiskFile file, FileMode fileMode, FileAccess fileAccess, FileShare fileShare, out Encoding encoding, out string fileContents)
		{
			// These defaults are returned when reading fails: empty contents and Encoding.Default.
			Encoding usedEncoding = Encoding.Default;
			string contents = string.Empty;
			bool success = Run("Reading: " + file.Path, () =>
			{
				using (var stream = new FileStream(file.Path, fileMode, fileAccess, fileShare))
				using (var reader = new StreamReader(stream, Encoding.Default, true))
				{
					contents = reader.ReadToEnd();
					usedEncoding = reader.CurrentEncoding;
				}
			});
			encoding = usedEncoding;
			fileContents = contents;
			return success;
		}

		public static bool Write(DiskFile file, string data, Encoding encoding)
		{
			// A null string writes an empty file.
			return Write(file, (data ?? string.Empty).ToCharArray(), encoding);
		}

		public static bool Write(DiskFile file, char[] data, Encoding encoding)
		{
			// Our lock allows others only to read, so it must be dropped before writing; it is
			// taken again afterwards even when the write failed.
			bool relock = IsLocked(file);
			Unlock(file.Path);
			bool success = Run("Writing: " + file.Path, () =>
			{
				// The file is truncated and replaced, not appended to; a null encoding falls back
				// to Encoding.Default.
				using (var writer = new StreamWriter(file.Path, false, encoding ?? Encoding.Default))
				{
					writer.Write(data);
				}
			});
			if (relock) Lock(file);
			return success;
		}

		#endregion

		#region -- PRIVATE --

		private static void Unlock(string path)
		{
			lock (_locks)
			{
				FileStream stream;
				if (_locks.TryGetValue(path, out stream))
				{
					stream.Dispose();
					_locks.Remove(path);
				}
			}
		}

		private static void Move(DiskObject diskObject, string target)
		{
			Unlock(diskObject.Path);
			if (diskObject.IsFolder) Directory.Move(diskObject.Path, target);
			else System.IO.File.Move(diskObject.Path, target);
		}

		private static void CopyFolder(string source, string target)
		{
			// CreateDirectory does nothing for an existing folder, so copying merges into it,
			// overwriting files with the same name, and subfolders are handled by recursion.
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
				System.IO.File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
			foreach (string folder in Directory.GetDirectories(source))
				CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
		}

		/// <summary>
		/// The label is placed before the exception message in the error log.
		/// </summary>
		private static bool Run(string source, Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception e)
			{
				Logger.Instance.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: {1}", source, e.Message));
				return false;
			}
		}

		#endregion
	}
}
