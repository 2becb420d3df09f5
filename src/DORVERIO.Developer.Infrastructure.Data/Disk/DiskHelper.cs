/*
 * Static file-system helpers for existence checks, directory creation, text writing, deletion,
 * temporary names and read/write permission checks. Most methods catch exceptions and report
 * failure as false or null instead of throwing, and the create, write, close and delete paths log
 * through ProcessException. Writing follows a fixed order: CreateWriteFile opens a writer, Write
 * appends values, and Close flushes and closes it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using System.Text;

namespace DORVERIO.Developer.Infrastructure.Data.Disk
{
	public static class DiskHelper
	{
		#region -- PATHS --

		/// <summary>
		/// True when a directory or a file exists at path; an exception is swallowed and counts as
		/// not existing.
		/// </summary>
		public static bool Exists(string path)
		{
            bool success = false;
            try
            {
                success = Directory.Exists(path) || System.IO.File.Exists(path);

            }
            catch { }
            return success;
		}
		public static bool IsFile(string path)
		{
			bool isFile = false;
			try
			{
				isFile = System.IO.File.Exists(path);
			}
			catch
			{
				isFile = false;
			}
			return isFile;
		}
		public static bool IsDirectory(string path)
		{
			bool isDir = false;
			try
			{
				isDir = Directory.Exists(path);
			}
			catch
			{
				isDir = false;
			}
			return isDir;
		}
        /// <summary>
        /// Returns true without touching the disk when a file or directory already exists at path.
        /// Only a failed create returns false, after logging.
        /// </summary>
        public static bool CreateDirectory(string path)
        {
            bool success = true;
            if (!Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    ProcessException(e, "Creating Path: " + path);
                    success = false;
                }
            }
            return success;
        }

		#endregion

		#region -- TEXT - READ/WRITE --

		/// <summary>
		/// Creates or truncates path and returns a writer over it. If opening fails it logs and
		/// returns null. The caller owns the writer and should finish it with Close.
		/// </summary>
		public static StreamWriter CreateWriteFile(string path, Encoding encoding)
		{
			StreamWriter retVal = null;
			FileStream stream = null;
			try
			{
				stream = new FileStream(path, FileMode.Create, FileAccess.Write);
				stream.SetLength(0);
				
				retVal = new StreamWriter(stream, encoding);
				// The writer now owns the stream, so clearing the local keeps the finally block
				// from disposing it. If the StreamWriter constructor throws, the stream is still
				// referenced here and gets disposed.
				stream = null;
			}
			catch (Exception ex)
			{
				ProcessException(ex, "Creating file: " + path);
			}
			finally
			{
				if (stream != null) stream.Dispose();
			}
			return retVal;
		}
        public static StreamWriter CreateWriteFile(string path)
        {
            return CreateWriteFile(path, Encoding.Default);
        }
		public static bool Write(TextWriter stream, object value)
		{
			// A null writer throws instead of returning false; write failures are logged and
			// return false.
			if (stream == null) throw new ArgumentNullException("stream");
			bool success = false;
			try
			{
				stream.Write(value);
				success = true;
			}
			catch (Exception ex)
			{
				ProcessException(ex, "Writing file");
			}
			return success;
		}
		public static bool Close(TextWriter stream)
		{
			if (stream == null) return true;

			bool success = false;
			try
			{
				stream.Flush();
				stream.Close();
				success = true;
			}
			catch (Exception ex)
			{
				ProcessException(ex, "Closing stream");
			}
			return success;
		}

		#endregion

		#region -- DIRECTORY -DELETE --
		/// <summary>
		/// Files are deleted directly; anything else is treated as a directory and removed with its
		/// contents. A missing path reaches Directory.Delete, which throws, so it is logged and
		/// returns false.
		/// </summary>
		public static bool Delete(string path)
        {
            bool wasSuccessful = false;
            try
            {
                if (IsFile(path))
                {
                    System.IO.File.Delete(path);
                }
                else
                {
                    Directory.Delete(path, true);
                }
                wasSuccessful = true;
            }
            catch (Exception e)
            {
                ProcessException(e, "Deleting: " + path);
            }
            return wasSuccessful;
        }
		#endregion

        #region -- GET RANDOM FILE NAME

        /// <summary>
        /// Retries random names in the temp folder while the candidate exists. The counter is only
        /// tested for existing candidates, so at most 101 names are drawn, and the last one is
        /// returned whether it exists or not.
        /// </summary>
        public static string RandomTemporaryFile(string extension)
        {
            string retVal = System.IO.Path.GetTempPath();
            string filePath = string.Empty;

            int attempts = 0;

            do
            {                
                filePath = Path.Combine(retVal, System.IO.Path.GetRandomFileName());
                filePath = Path.ChangeExtension(filePath, extension);
            }
            while
            (
                DiskHelper.Exists(filePath) && (attempts++ < 100)
            );

            return filePath;
        }
        #endregion

		#region -- PRIVATE --

		#region RIGHTS
		/// <summary>
		/// Returns false for a path that does not exist; otherwise defers to RightsCheck.
		/// </summary>
		public static bool CanWrite(string path)
		{
			bool retVal = false;

			if (DiskHelper.Exists(path))
			{
                retVal = CanWriteRightsCheck(path);
			}
			return retVal;
		}
        public static bool CanRead(string path)
        {
            bool retVal = false;

            if (DiskHelper.Exists(path))
            {
                retVal = CanReadRightsCheck(path);
            }
            return retVal;
        }
		private static bool CanWriteRightsCheck(string path)
		{
			return RightsCheck( path, FileSystemRights.Write);	
		}
        private static bool CanReadRightsCheck(string path)
        {
            return RightsCheck(path, FileSystemRights.Read);
        }
		/// <summary>
		/// http://www.codeproject.com/KB/files/filehandling.aspx 
		/// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int access(string path, int mode);

        /// <summary>
        /// On Unix, libc access decides, and zero means permitted. Elsewhere it scans the inherited
        /// and explicit rules, as SIDs, that name the current user or one of their groups. A rule
        /// counts only if it covers every bit of right, so an Allow rule granting only some of
        /// Write's flags leaves success false. A matching Deny rule stops the scan and forces
        /// false, as does any exception.
        /// </summary>
        private static bool RightsCheck(string path, FileSystemRights right)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix) // no Windows ACLs there: ask the file system (R_OK = 4, W_OK = 2)
				return access(path, right == FileSystemRights.Read ? 4 : 2) == 0;
			bool success = false; 
			bool denySuccess = false; 
			try 
			{
				WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
				if (currentIdentity != null)
				{
					WindowsPrincipal currentPrincipal = new WindowsPrincipal(currentIdentity);
					DirectoryInfo dirInfo = new DirectoryInfo(path);
					AuthorizationRuleCollection rules = dirInfo.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
					if (rules != null)
					{
						foreach (FileSystemAccessRule rule in rules)
						{
							if (currentIdentity.User.Equals(rule.IdentityReference) || currentPrincipal.IsInRole((SecurityIdentifier)rule.IdentityReference))
							{
								if (rule.AccessControlType.Equals(AccessControlType.Deny))
								{
									if ((rule.FileSystemRights & right) == right)
									{
										denySuccess = true;
										break;
									}
								}
								else if (rule.AccessControlType.Equals(AccessControlType.Allow))
								{
                                    if ((rule.FileSystemRights & right) == right)
									{
										success = true;
									}
								}

							}
						}
					}
				}

			}
			catch (Exception)
			{
				success = false;
			}

			return (success && !denySuccess);						
		}

		#endregion

		#region EXCEPTIONS
		/// <summary>
		/// Writes a source-prefixed message, formatted with the invariant culture, then the full
		/// exception as a second entry.
		/// </summary>
		private static void ProcessException(Exception e, string source)
		{
			Logger.Instance.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: {1}", source, e.Message)); 
			Logger.Instance.LogError(e);
		}
		#endregion

		#endregion
	}
}
