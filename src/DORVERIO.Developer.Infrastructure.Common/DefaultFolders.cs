/*
 * Builds and caches the folder for log files under the machine-wide common application data
 * folder, nested under two fixed subfolder names. The first read of DefaultLogFolder creates the
 * folder if needed, and later reads return the cached string.
 */
using System;
using System.IO;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Serves for providing default locations for some file types
    /// </summary>
    public static class DefaultFolders
    {
        /// <summary>
        /// Gets the default folder for log files.
        /// </summary>
        /// <value>The default folder for logs.</value>
        public static string DefaultLogFolder
        {
            get
            {
                // The empty-string starting value means the path has not been built yet, so it is
                // built once. CreateDefaultFolder returns a non-empty path even when creating the
                // folder fails, so that path is cached too.
                if (string.IsNullOrEmpty(_defaultLogFolder))
                {
                    _defaultLogFolder = CreateDefaultFolder(LogRoot, _Logs);
                }
                return _defaultLogFolder;
            }
        }

        private static string LogRoot { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); } }

        #region Create default folders
        private static string _defaultLogFolder = string.Empty;

        private static string CreateDefaultFolder(string rootFolder, string dir)
        {
            var path = string.Empty;
            rootFolder = Path.Combine(rootFolder, _DORVERIO);
            rootFolder = Path.Combine(rootFolder, _NfieldCode);            
            path = Path.Combine(rootFolder, dir);
            // Errors from creating the directory are swallowed, so callers get the path whether or
            // not the folder exists.
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    // ignored
                }
            }
            return path;
        }
        #endregion
        private const string _DORVERIO = "DORVERIO";
        private const string _NfieldCode = "Nvision";
        private const string _Logs = "Logs";
    }
}
