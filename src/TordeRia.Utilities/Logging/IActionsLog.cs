using System;

#nullable enable

namespace TordeRia.Utilities.Logging;

/// <summary>
/// Describes the public members of instances of <see cref="ActionsLog"/>.
/// </summary>
public interface IActionsLog
{
	/// <summary>
	/// Gets the level of logging for this instance.
	/// </summary>
	/// <value>The logging level for this instance.</value>
	int Level { get; }

	/// <summary>
	/// Gets the name of the <see cref="IActionsLog"/> object.
	/// </summary>
	/// <value>A <see cref="String"/> containing the name
	/// of the log.</value>
	string Name { get; }

	/// <summary>
	/// Gets the directory of where the log files are being maintained.
	/// </summary>
	/// <value>The directory where the logs are stored.</value>
	string LogDirectory { get; }

	/// <summary>
	/// Returns a value that indicates whether messages with a <paramref name = "level"/> of logging
	/// attention will actually be logged.
	/// </summary>
	/// <param name="level">Level of logging attention to consider.</param>
	/// <remarks>
	/// The log levels are as defined in <see cref="LogLevel"/>, or specified in
	/// <see cref="IActionsLog.Write(int,string)"/> and 
	/// <see cref="IActionsLog.Write(int,string,object[])"/> methods. Because the results of this method
	/// reflect the runtime-behavior, it can be used to avoid calling methods of this object.
	/// <example>
	/// <code>
	/// if(log.WillLog(LogLevel.Debug))
	///   log.Write(LogLevel.Debug, BuildVerboseLogMessage());
	/// </code>
	/// </example>
	/// </remarks>
	/// <returns>true if a message with level of logging attention <paramref name = "level"/>
	/// will actually be logged, false otherwise.</returns>
	bool WillLog(int level);

	/// <summary>
	/// Writes a string to the log with the a given level of logging attention.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="message">The message to log.</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, string message);

	/// <summary>
	/// Writes a formatted string to the log with the a given level of logging attention.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="format">A string containing format specifiers.</param>
	/// <param name="args">An array containing the objects to log.</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// A <see cref="System.FormatException"/> is thrown if the format-specification in the <paramref name="format"/> parameter
	/// is not valid. In this case not message will be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, string format, params object[] args);

	/// <summary>
	/// Logs an array in hexadecimal.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="array">Array to log</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, byte[] array);

	/// <summary>
	/// Logs a message followed by an array in hexadecimal.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="array">Array to log</param>
	/// <param name="message">Message to log</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, byte[] array, string message);

	/// <summary>
	/// Logs a formatted message followed by an array in hexadecimal.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="array">Array to log</param>
	/// <param name="format">Message to format</param>
	/// <param name="args">Format arguments</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, byte[] array, string format, params object[] args);

	/// <summary>
	/// Logs a message optionally followed by the hexadecimal representation of an array with a
	/// maximum of <c>maxLength</c> elements.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="maxLength">Maximum length of the array to log.</param>
	/// <param name="array">Array to log</param>
	/// <param name="message">Message to log</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, int maxLength, byte[] array, string message);

	/// <summary>
	/// Logs a formatted message optionally followed by the hexadecimal representation of an array with 
	/// a maximum of <c>maxLength</c> elements.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="maxLength">Maximum length of the array to log.</param>
	/// <param name="array">Array to log</param>
	/// <param name="format">Message to format</param>
	/// <param name="args">Format arguments</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// If the level of logging attention <paramref name = "level"/> is more serious than or equal to
	/// <see cref="LogLevel.Severe"/>, the stack trace of the call to this method will also be logged.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, int maxLength, byte[] array, string format, params object[] args);

	/// <summary>
	/// Logs a <see cref="System.Exception"/> and its <see cref="System.Exception.InnerException">inner exceptions</see> including 
	/// the stack-trace.
	/// </summary>
	/// <param name="level">Level of logging attention of the message.</param>
	/// <param name="exception">Exception to log.</param>
	/// <param name="message">Additional message to log.</param>
	/// <remarks>
	/// <para>
	/// This method does actually log the message if the level of logging attention <paramref name = "level"/>
	/// is &lt;= to the value of property <see cref="IActionsLog.Level"/>.
	/// </para>
	/// <para>
	/// The log levels are as defined in <see cref="LogLevel"/>. Because the results of this method
	/// reflect the runtime-behavior, the method <see cref="IActionsLog.WillLog"/> can be used to avoid calling of
	/// this method.
	/// </para>
	/// </remarks>
	void Write(int level, System.Exception exception, string message);

	/// <summary>
	/// Logs an entry whereby the formatting of the message string will only happen if a 
	/// <see cref="ILogMessageWriter"/> has been registered to actually receive the log.
	/// </summary>
	/// <param name="level">The logging level of this message</param>
	/// <param name="messageFormatter">Object to perform the formatted log</param>
	void Write(int level, LogMessageFormatter messageFormatter);

	/// <summary>
	/// Writes the current state of the <see cref="System.Threading.ThreadPool"/> to the log, provided
	/// Level is 3 or higher and the number of available threads in the pool is less than half the 
	/// maximum number of threads.
	/// </summary>
	string? WriteThreadPoolAvailability();

	/// <summary>
	/// Gets the logger to use to make an entry in the log.
	/// </summary>
	/// <param name="name">Name of the logger. Usually the fully qualified class name of the 
	/// instance using the log (if known).</param>
	/// <returns>IActionsLog that should be used to write a log entry.</returns>
	IActionsLog GetLogger(string name);
}
