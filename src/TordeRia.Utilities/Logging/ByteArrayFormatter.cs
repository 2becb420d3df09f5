using System;
using System.Globalization;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Formats a byte array into a log message
    /// </summary>
    public class ByteArrayFormatter: LogMessageFormatter
    {
        /// <summary>
        /// Holds the full input length even when bytes_ is cut to maxLength, so the message reports
        /// the real size.
        /// </summary>
        int arrayLength_;
        byte[] bytes_;
        string format_;
        object[] args_;

        /// <summary>
        /// Returns a translated byte array into a string
        /// </summary>
        protected override string Message
        {
            get
            {
                // At most 40 bytes are rendered, whatever maxLength allows, as uppercase hex with
                // the dashes removed; e.g. {0x0A, 0xFF} gives "0AFF". The format_ placeholders are
                // filled in before the data is appended.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}, data (length={1}): {2}",
                    string.Format(CultureInfo.InvariantCulture, format_, args_),
                    arrayLength_,
                    BitConverter.ToString(bytes_, 0, Math.Min(bytes_.Length, 40)).Replace("-", ""));
            }
        }

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="level">Log level used by associated log manager</param>
        /// <param name="array">Byte array to output</param>
        /// <param name="logger">Logger instance name</param>
        /// <param name="message">Message to be output prior to the byte array</param>
		public ByteArrayFormatter(int level, string logger, byte[] array, string message): this(level, logger, 20, array, "{0}", message)
		{
		}

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="level">Log level used by associated log manager</param>
        /// <param name="array">Byte array to output</param>
        /// <param name="logger">Logger instance name</param>
        /// <param name="message">Message to be output prior to the byte array</param>
        /// <param name="maxLength">Max array length to output</param>
        public ByteArrayFormatter(int level, string logger, int maxLength, byte[] array, string message) : this(level, logger, maxLength, array, "{0}", message)
        {
        }

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="level">Log level used by associated log manager</param>
        /// <param name="array">Byte array to output</param>
        /// <param name="logger">Logger instance name</param>
        /// <param name="message">Message to be output prior to the byte array</param>
		public ByteArrayFormatter(int level, string logger, byte[] array, string format, params object[] args): this(level, logger, 20, array, format, args)
		{
		}

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="level">Log level used by associated log manager</param>
        /// <param name="array">Byte array to output</param>
        /// <param name="logger">Logger instance name</param>
        /// <param name="message">Message to be output prior to the byte array</param>
        /// <param name="maxLength">Maximum entries in bytes_ class field array</param>
        public ByteArrayFormatter(int level, string logger, int maxLength, byte[] array, string format, params object[] args) : base(level, logger)
        {
            // The plain-message constructors pass "{0}" with the message as the only argument, so
            // braces in the message are not read as placeholders.
            format_ = format;

            // array must not be null. The copy keeps the logged bytes from changing if the caller
            // later changes the array.
            bytes_ = new byte[Math.Min(array.Length, maxLength)];
            Array.Copy(array, bytes_, bytes_.Length);
            arrayLength_ = array.Length;

            // args must not be null. It is copied for the same reason as the byte array.
            args_ = new object[args.Length];
            Array.Copy( args, args_, args_.Length );
        }
    }
}
