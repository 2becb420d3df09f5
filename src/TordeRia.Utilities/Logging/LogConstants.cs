namespace TordeRia.Utilities.Logging;

/// <summary>
/// Defines message formats for <see cref="ActionsLog"/>.
/// </summary>
internal static class LogConstants
{
	/// <summary>
	/// Format specification for log entries.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the current time</listheader>
	/// <listheader><paramref label="{1}"/> is the current thread-id, in hexadecimal format padded with zeros</listheader>
	/// <listheader><paramref label="{2}"/> is the message</listheader>
	/// <listheader><paramref label="{3}"/> is the current log-level</listheader>
	/// <listheader><paramref label="{4}"/> is the name of the log or an empty string if no name was specified</listheader>
	/// </list>
	/// </remarks>
	internal const string LoglineFormat = "{0} {1:X8} L{3:D2} {4} {2}";

	/// <summary>
	/// Log date pattern for log entries.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Expected format: <c>yyyy/MM/dd HH:mm:ss.fff</c>
	/// </para>
	/// </remarks>
	internal const string LogDatePattern = "yyyy/MM/dd HH:mm:ss.fff";

	/// <summary>
	/// Indication of Windows 95 operating system.
	/// </summary>
	internal const string Windows95 = "Windows 95";
	/// <summary>
	/// Indication for Windows 98 operating system.
	/// </summary>
	internal const string Windows98 = "Windows 98";
	/// <summary>
	/// Indication for Windows Me operating system.
	/// </summary>
	internal const string WindowsME = "Windows ME";
	/// <summary>
	/// Indication for unknown Windows 9x operating system version.
	/// </summary>
	internal const string Windows9x = "Unknown Windows 9x version.";
	/// <summary>
	/// Indication of Windows NT 3.51 operating system.
	/// </summary>
	internal const string WindowsNT35 = "Windows NT 3.51";
	/// <summary>
	/// Indication for Windows NT 4.0 operating system.
	/// </summary>
	internal const string WindowsNT40 = "Windows NT 4.0";
	/// <summary>
	/// Indication for Windows 2000 operating system.
	/// </summary>
	internal const string Windows2000 = "Windows 2000";
	/// <summary>
	/// Indication for Windows 2003 operating system.
	/// </summary>
	internal const string Windows2003 = "Windows 2003";
	/// <summary>
	/// Indication for Windows XP operating system.
	/// </summary>
	internal const string WindowsXP = "Windows XP";
	/// <summary>
	/// Indication for Windows Vista operating system.
	/// </summary>
	internal const string WindowsVista = "Windows Vista";
	/// <summary>
	/// Indication for Windows operating system newer than Vista.
	/// </summary>
	internal const string WindowsNewNT = "Windows NT based (newer than Vista)";
	/// <summary>
	/// Indication for Windows NT operating system newer than Vista.
	/// </summary>
	internal const string WindowsNT = "Windows NT based";

	/// <summary>
	/// Format specification to report the operating system the software is running on.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the operating system</listheader>
	/// </list>
	/// </remarks>
	internal const string ReportedOperatingSystemFormat = "Reported Operating System : {0}";
	
	/// <summary>
	/// Format specification to report the operating system the software is running on and
	/// its version.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the operating system</listheader>
	/// <listheader><paramref label="{1}"/> is expected to contain a string description of the version of the operating system</listheader>
	/// </list>
	/// </remarks>
	internal const string OperatingSystemFormat = "Operating System : {0} version {1}";

	/// <summary>
	/// Format specification to report the CLR version.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the .NET Runtime version</listheader>
	/// </list>
	/// </remarks>
	internal const string NetRuntimeVersionFormat = ".NET CLR version {0}";

	/// <summary>
	/// Format of a simple message that just passes the message from the caller to the log.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the message to log</listheader>
	/// </list>
	/// </remarks>
	internal const string SimpleFormat = "{0}";

	/// <summary>
	/// Format for a hexadecimal byte.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the byte to format as a 
	/// 2 character hexadecimal value, prepended by a whitespace</listheader>
	/// </list>
	/// </remarks>
	internal const string HexadecimalByteFormat = " {0:X2}";

	/// <summary>
	/// Format for a byte array which is outputted as a formatted hex-dump followed by an optional passed message.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the running index into the array</listheader>
	/// <listheader><paramref label="{1}"/> are the hexadecimal values of the bytes of the array</listheader>
	/// <listheader><paramref label="{2}"/> is the optionally passed message</listheader>
	/// </list>
	/// </remarks>
	internal const string ByteArrayFormat = "[{0:X8}]: {1} | {2}";

	/// <summary>
	/// Format for a message about the contents of the array logged
	/// in <see cref="ActionsLog.Write(int,int,byte[],string)"/>.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the message passed by the caller</listheader>
	/// <listheader><paramref label="{1}"/> is expected to contain the length of the data array</listheader>
	/// <listheader><paramref label="{2}"/> is expected to contain the formatted dump of the array data</listheader>
	/// </list>
	/// </remarks>
	internal const string ByteArrayMessageFormat = "{0}, data (length={1}): {2}";

	/// <summary>
	/// Format for a log entry indicating the start of a logged stack trace of an exception.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the exception type</listheader>
	/// </list>
	/// </remarks>
	internal const string StackTraceStartFormat = "{0} StackTrace follows";

	/// <summary>
	/// Format for a log entry indicating a new entry in the stack trace of an exception.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the stack trace entry</listheader>
	/// </list>
	/// </remarks>
	internal const string StackTraceEntryFormat = "    {0}";

	/// <summary>
	/// Format for a log entry indicating the Exception type.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the exception type</listheader>
	/// </list>
	/// </remarks>
	internal const string StackTraceType = "An exception of type {0}:";

	/// <summary>
	/// Format for a log entry indicating an inner exception type.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the inner exception type</listheader>
	/// </list>
	/// </remarks>
	internal const string StackTraceCause = "  caused by an exception of type {0}:";

	/// <summary>
	/// Format for a log entry indicating the end of a logged stack trace of an exception.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain a string description of the exception type</listheader>
	/// </list>
	/// </remarks>
	internal const string StackTraceEndFormat = "End of StackTrace ({0})";

	/// <summary>
	/// Format for the filename of a log-file without a file type extension.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is the directory of the log files</listheader>
	/// <listheader><paramref label="{1}"/> is the base name of the log files</listheader>
	/// <listheader><paramref label="{2}"/> is the order prefix, or an empty string</listheader>
	/// <listheader><paramref label="{3}"/> is the file index number, formatted as a 3 character zero-prepended string</listheader>
	/// </list>
	/// </remarks>
	internal const string DefaultFileNameFormat = "{0}\\{1}.{2}{3}";

	/// <summary>
	/// Format for the filename of a log-file with a file type extension.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is the directory of the log files</listheader>
	/// <listheader><paramref label="{1}"/> is the base name of the log files</listheader>
	/// <listheader><paramref label="{2}"/> is the order prefix, or an empty string</listheader>
	/// <listheader><paramref label="{3}"/> is the file index number, formatted as a 3 character zero-prepended string</listheader>
	/// <listheader><paramref label="{4}"/> is expected to contain the file type extension</listheader>
	/// </list>
	/// </remarks>
	internal const string ExtendedFileNameFormat = "{0}\\{1}.{2}{3}.{4}";

	/// <summary>
	/// Message to write at rotating the log file to indicate that the log is continued in another file.
	/// </summary>
	internal const string FileContinued = "To be continued...";

	/// <summary>
	/// Indication of commandline the software owes its existence to.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is the commandline</listheader>
	/// </list>
	/// </remarks>
	internal const string StartupCommandLineFormat = "Started with CmdLine : {0}";

	/// <summary>
	/// Format specification for log index order.
	/// </summary>
	/// <remarks>
	/// <para>Expected values:</para>
	/// <list type="number">
	/// <listheader><paramref label="{0}"/> is expected to contain the order number</listheader>
	/// </list>
	/// </remarks>
	internal const string OrderFormat = "{0}.";
}
