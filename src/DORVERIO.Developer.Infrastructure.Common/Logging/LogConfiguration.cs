using System.Configuration;
using System.IO;

namespace DORVERIO.Developer.Infrastructure.Common.Logging
{
    /// <summary>
    /// Logging configuration section. This object allows the developer to modify the
    /// logging parameters.
    /// </summary>
    public class LogConfiguration : ConfigurationSection
    {
        #region Public Properties

        /// <summary>
        /// Reads the "logging" section on every access. Returns null if the section is not
        /// declared. The direct cast throws if the section is declared with another type.
        /// </summary>
        public static LogConfiguration Instance
        {
            get
            {
                return (LogConfiguration)ConfigurationManager.GetSection("logging");
            }
        }

        private LogConfiguration()
            : base()
        {
        }

        /// <summary>
        /// Get the directory where log is written.
        /// </summary>
        [ConfigurationProperty("Directory", IsRequired=false)]
        public string Directory
        {
            get
            {
                string directory = (string)base["Directory"];

                // A missing or empty setting falls back to the default log folder, so callers
                // never get an empty directory from here.
                if (string.IsNullOrEmpty(directory))
                {
                    directory = DefaultFolders.DefaultLogFolder;
                }
                return directory;
            }

            set
            {
                base["Directory"] = value;
            }
        }

        /// <summary>
        /// Get the number of log files to keep before cleanup.
        /// </summary>
        [ConfigurationProperty("NumFiles", DefaultValue=1, IsRequired=false)]
        public int NumFiles
        {
            get
            {
                // The int cast relies on DefaultValue, so a missing attribute still yields 1.
                return (int)base["NumFiles"];
            }
            set
            {
                base["NumFiles"] = value;
            }
        }

        /// <summary>
        /// Get the logging error level.
        /// </summary>
        [ConfigurationProperty("Level", DefaultValue=5, IsRequired=false)]
        public int Level
        {
            get
            {
                // The default of 5 equals Logger's debug level constant.
                return (int)base["Level"];
            }
            set
            {
                base["Level"] = value;
            }
        }
        #endregion

        #region Static Public Methods

        /// <summary>
        /// Save configuration settings.
        /// </summary>
        public static void SaveLoggingConfig(string directory, int numFiles, int level)
        {
            // Edits the application's own config file, not user.config. If that file does not
            // declare the section, nothing is saved and logging is not restarted.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            LogConfiguration log = config.GetSection("logging") as LogConfiguration;

            if (log != null)
            {
                log.Directory = directory;
                log.NumFiles = numFiles;
                log.Level = level;

                config.Save(ConfigurationSaveMode.Modified);
                // Drops the cached section so that Instance, read again by the restart below, sees
                // the saved values.
                ConfigurationManager.RefreshSection("logging");

                //
                // Restart logging.
                //
                Logger.Instance.Restart();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Delete the log files created on the system.
        /// </summary>
        public bool CleanupConfiguration()
        {
            bool deleted = false;

            try
            {
                // Logs are removed first, using this section's Directory. Any exception, including
                // from the user.config delete, makes the result false. A partial log cleanup also
                // yields false even if the file delete succeeds.
                deleted = Logger.CleanupLogs(this);

                //
                // Get executing file path so that we can find the user.config file and remove it too.
                //
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

                //
                // Remove the user.config file.
                //
                System.IO.File.Delete(config.FilePath);
            }
            catch
            {
                deleted = false;
            }

            return deleted;
        }
        #endregion
    }
}
