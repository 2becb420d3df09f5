using System;
using System.Globalization;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Logger for capturing and intercepting messages written to a log file.
    /// </summary>
    /// <remarks>
    /// A typical use would be to implement <see cref="InterceptLogger"/> with a
    /// <code>
    ///  InterceptLogger(IActionsLog log) : base(log) {}
    /// </code>
    /// which overwrites <see cref="InterceptMessage"/> like:
    /// <code>
    /// protected override void InterceptMessage(string message)
    /// {
    ///     Console.WriteLine("LOG MESSAGE: {0}", message);
    /// }
    /// </code>
    /// </remarks>
    public abstract class InterceptLogger: IActionsLog
    {
        /// <summary>
        /// Every call is forwarded to log_. Copies of some messages are also passed to
        /// InterceptMessage.
        /// </summary>
        IActionsLog log_;

        int interceptLevel_;

        /// <summary>
        /// Intercept a message. Must be implemented by derived classes
        /// </summary>
        /// <param name="message">Message written to any of the <see cref="IActionsLog.Write(int, string, object[])"/>
        /// overloaded versions</param>
        protected abstract void InterceptMessage(string message);
        /// <summary>
        /// GetLogger uses this so child loggers are wrapped again with the same intercept level.
        /// </summary>
        protected abstract IActionsLog ConstructNewInstance(int interceptLevel, IActionsLog nestedLogger);

        /// <summary>
        /// Decides interception on its own terms. It does not depend on log_.Level or WillLog.
        /// </summary>
        protected int InterceptLevel
        {
            get { return interceptLevel_; }
        }

        /// <summary>
        /// The name, level and directory all come from the wrapped logger.
        /// </summary>
        public string LogDirectory
        {
            get { return log_.LogDirectory; }
        }

        public int Level
        {
            get { return log_.Level; }
        }
        public string Name
        {
            get { return log_.Name; }
        }

        protected InterceptLogger(int interceptLevel, IActionsLog log)
        {
            log_ = log;
            interceptLevel_ = interceptLevel;
        }

        private void Intercept(int level, string message, object[] args)
        {
            // A message is intercepted only when its level is at or below InterceptLevel.
            if (level > InterceptLevel) return;
            // args is null only for the plain-message overloads. Those messages go on without
            // formatting, so their braces stay as written.
            if (args != null) message = String.Format(CultureInfo.InvariantCulture, message, args);
            // For example, level 3 with logger name "Net" gives "L03 [Net] text". Without a name
            // it gives "L03 text".
            if (!String.IsNullOrEmpty(log_.Name)) message = String.Format(CultureInfo.InvariantCulture, "L{0:D2} [{1}] {2}", level, log_.Name, message);
            else message = String.Format(CultureInfo.InvariantCulture, "L{0:D2} {1}", level, message);
            InterceptMessage(message);
        }

        /// <summary>
        /// Does the currently settings allow any message of the provided <paramref name="level"/> to be written?
        /// </summary>
        /// <param name="level">Level to examine for being loggable based on settings in log.cfg</param>
        /// <returns>True if the level is smaller or equal to the provided level, otherwise false</returns>
        public bool WillLog(int level)
        {
            return log_.WillLog(level);
        }

        /// <summary>
        /// Writes a message to the log file and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="message">Message to be written</param>
        public void Write(int level, string message)
        {
            // The message is written to log_ first. If that throws, nothing is intercepted.
            log_.Write(level, message);
            Intercept(level, message, null);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="format">Format to use on message parameters</param>
        public void Write(int level, string format, params object[] args)
        {
            log_.Write(level, format, args);
            Intercept(level, format, args);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="array">Array to be written as hexadecimal</param>
        public void Write(int level, byte[] array)
        {
            // Only forwarded. The raw array is never intercepted.
            log_.Write(level, array);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="array">Array to be written as hexadecimal</param>
        /// <param name="message">Message to output before the array data</param>
        public void Write(int level, byte[] array, string message)
        {
            log_.Write(level, array, message);
            // Only the message is intercepted, not the array data.
            Intercept(level, message, null);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="array">Array to be written as hexadecimal</param>
        /// <param name="format">Format to use on message parameters</param>
        public void Write(int level, byte[] array, string format, params object[] args)
        {
            log_.Write(level, array, format, args);
            Intercept(level, format, args);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="maxLength">Max length of array to be output</param>
        /// <param name="array">Array to be written as hexadecimal</param>
        /// <param name="message">Message to output before the array data</param>
        public void Write(int level, int maxLength, byte[] array, string message)
        {
            log_.Write(level, maxLength, array, message);
            Intercept(level, message, null);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Level the message is written at</param>
        /// <param name="maxLength">Max length of array to be output</param>
        /// <param name="array">Array to be written as hexadecimal</param>
        /// <param name="format">Format to use on message parameters</param>
        public void Write(int level, int maxLength, byte[] array, string format, params object[] args)
        {
            log_.Write(level, maxLength, array, format, args);
            Intercept(level, format, args);
        }

        /// <summary>
        /// Writes a message to the log file according to the format and intercepts it using <see cref="InterceptMessage"/>
        /// </summary>
        /// <param name="level">Exception to be written to the log file</param>
        /// <param name="message">Message to output before the array data</param>
        public void Write(int level, Exception exception, string message)
        {
            log_.Write( level, exception, message );
            // exception must not be null. The intercepted line holds only the outer exception's
            // message, with no stack trace and no inner exceptions.
            Intercept( level, "{0}, Exception: {1}", new object[] { message, exception.Message } );
        }

        /// <summary>
        /// Log user provided instance of LogMessageFormatter for writing
        /// </summary>
        /// <param name="level">Log level of the messageFormatter</param>
        /// <param name="messageFormatter">Instance to log</param>
		public void Write(int level, LogMessageFormatter messageFormatter)
		{
            // Only forwarded. Custom formatters are not intercepted.
            log_.Write( level, messageFormatter );
		}

        /// <summary>
        /// Writes some internal information on the current pool availability. On log level Debug5
        /// </summary>
        /// <returns>A string containing status information about availability of worker and
        /// completion port threads in ThreadPool</returns>
        public string WriteThreadPoolAvailability()
        {
            string result = log_.WriteThreadPoolAvailability();
            // Passed on as it stands, with no level check and no "L.." prefix. An empty or null
            // result is not intercepted.
            if (!string.IsNullOrEmpty(result)) InterceptMessage(result);
            return result;
        }

        /// <summary>
        /// Retrieve a new logger/
        ///<remarks>This returns a new instance on each and every invocation. This is
        ///unlike the similar methods in log4net. If you need a single instance, save the
        ///returned instance. A behaviour which makes for less confusing memory management, i.e.,
        ///keep control of logger instances and Dispose them when done using them at one location</remarks>
        /// </summary>
        /// <param name="name">Name of logging class</param>
        /// <returns>An new instance of ActionLog class</returns>
        public IActionsLog GetLogger(string name)
        {
            // Each call wraps a new child logger from log_. The caller owns the returned instance.
            return ConstructNewInstance(InterceptLevel, log_.GetLogger(name));
        }
    }
}
