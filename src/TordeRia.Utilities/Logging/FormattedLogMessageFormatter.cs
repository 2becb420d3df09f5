using System.Globalization;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Specialization of <see cref="LogMessageFormatter"/> which formats a message using <see cref="string.Format"/>
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Works with all .NET framework versions since 2.0.
    /// </remarks>
    public class FormattedLogMessageFormatter: LogMessageFormatter
    {
        string format_;
        object[] args_;

        /// <summary>
        /// Format message
        /// </summary>
        protected override string Message
        {
            // Format and GetArguments are virtual. Subclasses change what they return between
            // writes so one instance can write several different lines.
            get { return string.Format(CultureInfo.InvariantCulture, Format, GetArguments()); }
        }

        /// <summary>
        /// Returns format to be used on the message.
        /// </summary>
        /// <remarks>Can be overridden to substitute format with other formats</remarks>
        protected virtual string Format
        {
            get { return format_; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">Log level of the message</param>
        /// <param name="logger">Logger of the message</param>
        /// <param name="format">Format to use on message if <paramref name="args"/> are provided</param>
        /// <param name="args">If provided, arguments to use with <paramref name="format"/> to produce the message</param>
        public FormattedLogMessageFormatter(int level, string logger, string format, params object[] args) : base(level, logger)
        {
            format_ = "{0}";
            // The message is formatted once, here, and stored as the single argument to "{0}", so
            // later formatting does not parse its braces again. When args is null, format is used
            // as it stands. A params call with no arguments passes an empty array, not null, so
            // braces in format must still be escaped.
            args_ = new object[] { args == null ? format : string.Format(CultureInfo.InvariantCulture, format, args) };
        }

        /// <summary>
        /// Returns the message formatter arguments to use in <see cref="Message"/>
        /// </summary>
        /// <remarks>Can be overridden to add additional arguments to the provided ones on this instance</remarks>
        /// <returns>Arguments to use in message</returns>
        protected virtual object[] GetArguments()
        {
            return args_;
        }
    }
}
