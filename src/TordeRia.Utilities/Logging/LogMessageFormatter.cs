using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Format and write a log message
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Works with all .NET framework versions since 2.0.
    /// </remarks>
    public class LogMessageFormatter
    {
        #region Import
        /// <summary>
        /// The GetCurrentThreadId function retrieves the thread identifier of the calling thread.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        [SecuritySafeCritical]
        public static extern int GetCurrentThreadId();
        #endregion

        /// <summary>
        /// Shared by all instances. Its FullDateTimePattern is what the "F" format below uses.
        /// </summary>
        private static DateTimeFormatInfo dtfi;

        private string logger_;
        private int level_;
        private DateTime time_;
        private int threadId_;
        private string message_;

        /// <summary>
        /// Retrieve the formatted message which respresents the message
        /// </summary>
        protected virtual string Message
        {
            get { return message_; }
        }

        /// <summary>
        /// Formatted message retrieve from <see cref="Message"/>
        /// </summary>
        protected string FormattedMessage
        {
            get
            {
                // Argument order differs from placeholder order: the message ({2}) comes last. CRs
                // are removed and LFs become spaces, so each entry stays on one line. An empty
                // logger name leaves two spaces before the message.
                return string.Format(CultureInfo.InvariantCulture, "{0} {1:X8} L{3:D2} {4} {2}", time_.ToString("F", dtfi), threadId_, Message.Replace("\r", "").Replace('\n',' '), level_, string.IsNullOrEmpty(logger_) ? "" : string.Format(CultureInfo.InvariantCulture, "[{0}]", logger_));
            }
        }

        static LogMessageFormatter()
        {
            dtfi = new DateTimeFormatInfo();
            // Timestamps come out the same under every culture, to the millisecond.
            dtfi.FullDateTimePattern = "yyyy/MM/dd HH:mm:ss.fff";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">Level of message</param>
        /// <param name="logger">Name of logger invoking this formatter</param>
        protected LogMessageFormatter(int level, string logger): this(level, logger, string.Empty)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">Level of message</param>
        /// <param name="logger">Name of logger invoking this formatter</param>
        /// <param name="message">Message to be formatted</param>
        [SecuritySafeCritical]
        public LogMessageFormatter(int level, string logger, string message)
        {
            // This is the native Windows thread id, not the managed one. The time is taken when
            // the formatter is built, not when it is written.
            threadId_ = GetCurrentThreadId();
            time_ = DateTime.Now;
            message_ = message;
            level_ = level;
            logger_ = logger;
        }

        /// <summary>
        /// Convert a number from 0 to 15 to its hexadecimal digit
        /// </summary>
        /// <param name="number">Number to be translated</param>
        /// <returns>The hexadecimal digit</returns>
        public static char ToNib(int number)
        {
            // Meant for 0 to 15 only. Other values map to characters outside the hex digits.
            if (number < 10) return (char)(number + '0');
            else return (char)(number - 10 + 'A');
        }

        /// <summary>
        /// Renders the first size bytes of value as text when they read as printable 16-bit
        /// characters, and as uppercase hex otherwise. max bounds the output length. size must not
        /// exceed value.Length, or ReadInt16 runs past the end of the stream.
        /// </summary>
        public static string ToHex(byte[] value, int size, int max)
        {
            char[] buf = new char[max];
            if (size == 0) return "";
            BinaryReader reader = new BinaryReader(new MemoryStream(value));
            // Values are read as little-endian 16-bit units. With an odd size, the last byte is
            // ignored in the text check.
            short[] v = new short[size / 2];
            for (int i = 0; i < size / 2; i++) v[i] = reader.ReadInt16();
            int k = size / 2;
            if (k > 0)
            {
                // A single trailing zero unit is treated as a terminator and dropped.
                if (k <= max && v[k - 1] == 0) --k;
                int j = 0;
                for (; j < k && j < max - 1 && v[j] >= ' ' && v[j] <= 255; ++j)
                {
                    buf[j] = (char)v[j];
                }

                // Text is used when every unit was in the range 32 to 255, or when at least max/4
                // such units came before the first unprintable one.
                if (j >= k || j >= max/4 )
                {
                    buf[j] = (char)0x00;
                    return new string(buf, 0, j);
                }
            }
            int n = 0;
            // Each byte takes two characters and one slot is held back, so at most (max-1)/2 bytes
            // are shown; e.g. max 9 shows 4 bytes as 8 hex digits.
            for (; n < size && n < (max - 1) / 2; n++)
            {
                buf[n * 2] = ToNib((value[n] >> 4) & 0x0F);
                buf[n * 2 + 1] = ToNib(value[n] & 0x0F);
            }
            return new string(buf, 0, n * 2);
        }

        /// <summary>
        /// Write message using the provided <see paramref="writer"/>
        /// </summary>
        /// <param name="writer">Log message writer</param>
        /// <returns>Count of messages written, which is always one</returns>
        protected internal virtual int WriteMessage(ILogMessageWriter writer)
        {
            // Writes exactly one line. Subclasses override this and call it repeatedly to write
            // several lines.
            writer.WriteLine(FormattedMessage);
            return 1;
        }
    }
}
