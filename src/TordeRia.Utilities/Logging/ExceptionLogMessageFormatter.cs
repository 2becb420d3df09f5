using System;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Format and write an Exception
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Works with all .NET framework versions since 2.0.
    /// </remarks>
    public class ExceptionLogMessageFormatter: FormattedLogMessageFormatter
    {
        Exception exception_;
        /// <summary>
        /// Format and GetArguments read stackTraceFormat_ and currentLine_, so each
        /// base.WriteMessage call writes one line built from whatever these hold at that moment.
        /// </summary>
        string stackTraceFormat_;
        string currentLine_;
        string originalMessage_;

        /// <summary>
        /// Retrieves the message format
        /// </summary>
        protected override string Format
        {
            get 
            {
                return stackTraceFormat_;
            }
        }

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="level">Level of message</param>
        /// <param name="logger">Logger name</param>
        /// <param name="exception">Exception instance to format</param>
        /// <param name="message">Additional message invoking this exception</param>
		public ExceptionLogMessageFormatter(int level, string logger, Exception  exception, string message): base(level, logger, "{0} StackTrace follows", message)
		{
            // Format is overridden to return this field, so the base constructor's format is not
            // used for output. The first line reads "<message> StackTrace follows".
            stackTraceFormat_ = "{0} StackTrace follows";
            currentLine_ = originalMessage_ = message;
            exception_ = exception;
		}

        /// <summary>
        /// Override of <see cref="FormattedLogMessageFormatter.GetArguments"/>
        /// </summary>
        /// <returns>Line to be written</returns>
        protected override object[] GetArguments()
        {
            return new object[] { currentLine_ };
        }

        /// <summary>
        /// Write Exception with its stacktrace
        /// </summary>
        /// <param name="writer">Log message writer</param>
        /// <returns>Number of messages written</returns>
        protected internal override int WriteMessage (ILogMessageWriter writer)
        {
            // nw adds up every line written, including the header and the closing line.
            int nw = base.WriteMessage(writer);

            // Walks the InnerException chain from the outermost exception inward. Only the first
            // one is headed "An exception of type"; inner ones are headed "caused by".
            for (Exception e = exception_; e != null; e = e.InnerException)
            {
                stackTraceFormat_ = e != exception_ ? "  caused by an exception of type {0}:" : "An exception of type {0}:";
                currentLine_ = e.GetType().FullName;
                nw += base.WriteMessage(writer);
                stackTraceFormat_ = "{0}";
                currentLine_ = e.Message;
                nw += base.WriteMessage(writer);
                if (e.StackTrace != null)
                {
                    // Splitting on both '\r' and '\n' leaves empty entries between CR and LF. The
                    // length check below skips them.
                    string[] lines = e.StackTrace.Split("\r\n".ToCharArray());
                    stackTraceFormat_ = "    {0}";
                    foreach (string line in lines)
                    {
                        if (line.Length > 0)
                        {
                            currentLine_ = line;
                            nw += base.WriteMessage(writer);
                        }
                    }
                }
                else
                {
                    currentLine_ = "[StackTrace not available]";
                    nw += base.WriteMessage(writer);
                }
            }
            // Puts the original message back so the closing line reads "End of StackTrace
            // (<message>)".
            currentLine_ = originalMessage_;
            stackTraceFormat_ = "End of StackTrace ({0})";
            nw += base.WriteMessage(writer);

            return nw;
        }
    }
}
