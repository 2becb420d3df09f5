using System.IO;

namespace TordeRia.Utilities.Logging
{
    /// <summary>
    /// Inherited specialization of <see cref="StreamWriter">StreamWriter</see>
    /// </summary>
    internal sealed class ActionsLogWriter: StreamWriter, ILogMessageWriter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">Path to log messages file to open/create</param>
        public ActionsLogWriter(string path, bool append) : base(path, append)
        {
        }

        /// <summary>
        /// Explicit implementation sends the interface call to StreamWriter.WriteLine(string),
        /// which appends the writer's newline to each log line.
        /// </summary>
        void ILogMessageWriter.WriteLine(string line)
        {
            this.WriteLine(line);
        }
    }
}
