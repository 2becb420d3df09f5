using System;
using TordeRia.Utilities.Logging;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Logging
{
    /// <summary>
    /// Process-wide logger. Every call is a no-op while _log is null, for example before setup
    /// succeeds or after Dispose.
    /// </summary>
    public sealed class Logger : ILogger, IDisposable
    {
        #region Private members

        private ActionsLog _log;
        private static Logger _instance;
        /// <summary>
        /// Severity levels, 1 being most severe. ActionsLog decides from the configured Level which
        /// of these get written.
        /// </summary>
        private const int _Fatal = 1;
        private const int _Error = 2;
        private const int _Warn = 3;
        private const int _Info = 4;
        private const int _Debug = 5;

        private const string _LogExtension = "log";
        /// <summary>
        /// CleanupLogs deletes only files that start with this prefix and end in this extension.
        /// </summary>
        private const string _LogPrefix = "DORVERIO.Atena";
        #endregion

        #region Ctor


        /// <summary>
        /// Singleton style constructor.
        /// </summary>
        private Logger()
            : base()
        {
            Initialize();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Get a singleton instance of the logger.
        /// </summary>
        public static ILogger Instance
        {
            get
            {
                // Created lazily on first access, which also reads the configuration.
                if (_instance == null)
                {
                    _instance = new Logger();
                }

                return _instance;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Stop logging.
        /// </summary>
        public void StopLogging()
        {
            // Avoids calling Stop on a log that Dispose has already released.
            if ((_log != null) && (_log.IsDisposed == false))
            {
                _log.Stop();
            }
        }

        /// <summary>
        /// Restart logging.
        /// </summary>
        public void Restart()
        {
            StopLogging();

            // Replaces _log with a new ActionsLog built from the current configuration. If setup
            // fails, _log keeps the stopped instance.
            Initialize(true);
        }

        /// <summary>
        /// Log as information level.
        /// </summary>
        /// <param name="message">The string message.</param>
        /// <param name="args">The string format arguments.</param>
        public void Info(string message, params object[] args)
        {
            // The level is checked before formatting, so suppressed messages cost no
            // string.Format.
            if ((_log != null) && (_log.WillLog(_Info)))
            {
                message = FormattedString(message, args);

                _log.Write(_Info, message);
            }
        }

        /// <summary>
        /// Log as warning level.
        /// </summary>
        /// <param name="message">The string message.</param>
        /// <param name="args">The string format arguments.</param>
        public void Warn(string message, params object[] args)
        {
            if ((_log != null) && (_log.WillLog(_Warn)))
            {
                message = FormattedString(message, args);

                _log.Write(_Warn, message);
            }
        }

        /// <summary>
        /// Log as fatal level.
        /// </summary>
        /// <param name="message">The string message.</param>
        /// <param name="args">The string format arguments.</param>
        public void Fatal(string message, params object[] args)
        {
            if ((_log != null) && (_log.WillLog(_Fatal)))
            {
                message = FormattedString(message, args);

                _log.Write(_Fatal, message);
            }
        }

        /// <summary>
        /// Log as error level.
        /// </summary>
        /// <param name="message">The string message.</param>
        /// <param name="args">The string format arguments.</param>
        public void LogError(string message, params object[] args)
        {
            if ((_log != null) && (_log.WillLog(_Error)))
            {
                message = FormattedString(message, args);

                _log.Write(_Error, message);
            }
        }

        /// <summary>
        /// Log as debug level.
        /// </summary>
        /// <param name="message">The string message.</param>
        /// <param name="args">The string format arguments.</param>
        public void Debug(string message, params object[] args)
        {
            if ((_log != null) && (_log.WillLog(_Debug)))
            {
                message = FormattedString(message, args);

                _log.Write(_Debug, message);
            }
        }

        /// <summary>
        /// Log exception as information level.
        /// </summary>
        /// <param name="exception">Exception object to log.</param>
        /// <exception cref="ArgumentNullException">Exception is null.</exception>
        public void Info(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            // Passing null args keeps the exception text from being treated as a format string.
            // Braces in a message or stack trace therefore cannot throw FormatException.
            Info(exception.ToString(), null);
        }

        /// <summary>
        /// Log exception as warn level.
        /// </summary>
        /// <param name="exception">Exception object to log.</param>
        /// <exception cref="ArgumentNullException">Exception is null.</exception>
        public void Warn(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            Warn(exception.ToString(), null);
        }

        /// <summary>
        /// Log exception as error level.
        /// </summary>
        /// <param name="exception">Exception object to log.</param>
        /// <exception cref="ArgumentNullException">Exception is null.</exception>
        public void LogError(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            LogError(exception.ToString(), null);
        }

        /// <summary>
        /// Log exception as Fatal level.
        /// </summary>
        /// <param name="exception">Exception object to log.</param>
        /// <exception cref="ArgumentNullException">Exception is null.</exception>
        public void Fatal(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            Fatal(exception.ToString(), null);
        }

        /// <summary>
        /// Log exception as Debug level.
        /// </summary>
        /// <param name="exception">Exception object to log.</param>
        /// <exception cref="ArgumentNullException">Exception is null.</exception>
        public void Debug(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            Debug(exception.ToString(), null);
        }

        /// <summary>
        /// Check if logging puts in log.
        /// </summary>
        /// <param name="level">Error level</param>
        /// <returns>True if logging is enabled.</returns>
        public bool WillLog(int level)
        {
            return (_log != null) && (_log.WillLog(level));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Init the logging classes.
        /// </summary>
        private void Initialize()
        {
            Initialize(false);
        }

        /// <summary>
        /// Init the logging classes.
        /// </summary>
        private void Initialize(bool restarted)
        {
            // All errors are swallowed. A missing section or a failed directory or log creation
            // leaves _log as it was, which is null on first start.
            try
            {
                LogConfiguration config = LogConfiguration.Instance;

                if (config != null)
                {
                    string directory = config.Directory;

                    if (string.IsNullOrEmpty(directory))
                    {
                        directory = DefaultFolders.DefaultLogFolder;
                    }
                    else if (!Directory.Exists(directory))
                    {
                        // Only a configured directory is created here. The default folder must
                        // already exist or be created by ActionsLog.
                        Directory.CreateDirectory(directory);
                    }

                    _log = new ActionsLog(config.Level, 
                                          config.NumFiles, 
                                          directory, 
                                          _LogPrefix, 
                                          _LogExtension);

                    _log.WriteStartupInfo();

                    if (restarted)
                    {
                        this.Info("DORVERIO.Nvision logging restarted", DateTime.Now);
                    }
                    else
                    {
                        this.Info("DORVERIO.Nvision logging started", DateTime.Now);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Without args, the message is returned verbatim, so literal braces are allowed. With
        /// args, invariant culture is used: ("{0} s", 1.5) gives "1.5 s" under any UI culture.
        /// </summary>
        private static string FormattedString(string message, params object[] args)
        {
            string formatString = string.Empty;

            if (args == null || args.Length == 0)
                formatString += message;
            else
                formatString += string.Format(CultureInfo.InvariantCulture, message, args);

            return formatString;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Delete all log files created in the log directory.
        /// </summary>
        /// <param name="log">The LogConfiguration object</param>
        public static bool CleanupLogs(LogConfiguration log)
        {
            if (log == null)
            {
                throw new ArgumentNullException(_LogExtension);
            }

            bool deleted = true;

            try
            {
                // For example, the pattern is "DORVERIO.Atena*.log".
                string pattern = string.Format(CultureInfo.InvariantCulture, "{0}*.{1}", _LogPrefix, _LogExtension);

                // A missing directory throws here, and the whole call returns false.
                string[] logFiles = Directory.GetFiles(log.Directory, pattern);

                if (logFiles != null)
                {
                    foreach (string file in logFiles)
                    {
                        try
                        {
                            System.IO.File.Delete(file);
                        }
                        catch (Exception)
                        {
                            // Deletion continues with the remaining files. The result is false if
                            // any one of them could not be deleted.
                            deleted = false;
                        }
                    }
                }
            }
            catch
            {
                deleted = false;
            }

            return deleted;
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            GC.SuppressFinalize(this);

            if (_log != null)
            {
                _log.Dispose();
                // Cleared so that later log calls become no-ops instead of touching a disposed
                // log. The singleton itself stays in place.
                _log = null;
            }
        }

        #endregion
    }
}
