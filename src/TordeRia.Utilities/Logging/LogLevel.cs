namespace TordeRia.Utilities.Logging;

/// <summary>
/// Provides constants for levels of logging attention.
/// </summary>
/// <remarks>
/// <para>Using constants of this class introduces a certain rigidity in the use of the log routines, but is preferred
/// for the sake of overall consistency. Therefore it is advised to use the constants provided
/// here instead of magic numbers.
/// </para>
/// </remarks>
public static class LogLevel
{
	/// <summary>
	/// Used to specify <see cref="ActionsLog"/> level of <see cref="LogLevel.Never"/>. This means that the <see cref="ActionsLog"/> should not
	/// produce any log-file at all.
	/// </summary>
	public const int Never = int.MaxValue;

	/// <summary>
	/// A problem with a serious negative impact on the workings of the product occurred.
	/// </summary>
	/// <remarks>
	/// <para>Examples of these kind of messages are:</para>
	/// <list type="bullet">
	/// <item>The product has crashed abnormally.</item>
	/// <item>Important data files are missing.</item>
	/// <item>A severe diagnostic problem occurred.</item>
	/// <item>Another important sub-system has failed.</item>
	/// </list>
	/// </remarks>
	public const int Severe = 1;
	/// <summary>
	/// Alias for <see cref="LogLevel.Severe"/>.
	/// </summary>
	public const int Vital = 1;

	/// <summary>
	/// A problem with a serious negative impact on the results of the product occurred.
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>A requested file doesn't exist.</item>
	/// <item>A critical user-configuration is missing or incorrect.</item>
	/// <item>A severe error in the data-structures is found.</item>
	/// <item>An unacceptable result is generated.</item>
	/// </list>
	/// </remarks>
	public const int Error = 2;
	/// <summary>
	/// Alias for <see cref="LogLevel.Error"/>.
	/// </summary>
	public const int Important = 2;

	/// <summary>
	/// A - for the user unnoticed - problem occurred
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>A new subsystem starts.</item>
	/// <item>A subsystem ends, but everyone was already informed.</item>
	/// <item>The working mode changes (but was possibly indicated in the user-interface).</item>
	/// <item>Noteworthy events in 'normal' operation.</item>
	/// <item>Start and end of the application.</item>
	/// </list>
	/// <para>
	/// Overall, this covers events whereby you would like to have easy insight.
	/// More suitable for end-user support.
	/// </para>
	/// </remarks>
	public const int System = 3;
	/// <summary>
	/// Alias for <see cref="LogLevel.System"/>.
	/// </summary>
	public const int Normal = 3;

	/// <summary>
	/// Less important information about working of the product occurred.
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>User has changed the configuration of the product.</item>
	/// <item>Retry attempt in (temporary) failed communication or operation.</item>
	/// <item>Job complete message.</item>
	/// </list>
	/// </remarks>
	public const int Message = 4;
	/// <summary>
	/// Alias for <see cref="LogLevel.Message"/>.
	/// </summary>
	public const int LessImportant = 4;

	/// <summary>
	/// Pure insight in the workings of the product at the application-level is added.
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>Removal or change of objects in the user-interface is recorded (for use by support personnel).</item>
	/// <item>Recording of failed connect attempts.</item>
	/// </list>
	/// </remarks>
	public const int Information = 5;
	/// <summary>
	/// Alias for <see cref="LogLevel.Information"/>.
	/// </summary>
	public const int Trivial = 5;

	/// <summary>
	/// Information which can be used by developers during development is added.
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>A prepared file was written to disk.</item>
	/// <item>A communication package to or from an external unit was sent or received.</item>
	/// <item>The elapsed time of an important part of the calculation was <i>xx</i>.</item>
	/// <item>The amount of memory used exceeds <i>xx</i>Mb.</item>
	/// </list>
	/// </remarks>
	public const int Debug = 98;
	/// <summary>
	/// Detailed tracing of new sections of code is added.
	/// </summary>
	/// <remarks>
	/// <para>Example messages are:</para>
	/// <list type="bullet">
	/// <item>Constructor of class <i>xx</i> called.</item>
	/// <item>Variable <i>xx</i> now has value "abc"</item>
	/// <item>Started method <i>xx</i></item>
	/// </list>
	/// </remarks>
	public const int Trace = 99;
	/// <summary>
	/// Alias for <see cref="LogLevel.System"/>.
	/// </summary>
	public const int Warning = 3;
	/// <summary>
	/// Alias for <see cref="LogLevel.Debug"/>.
	/// </summary>
	public const int Detail = 98;
}

/// <summary>
/// The log levels under the names the database and licence code write with.
/// </summary>
public static class Severity
{
	/// <summary>
	/// A lower value is more important. A message is written when the configured level is at least
	/// its value, so Information (5) needs level 5 or higher.
	/// </summary>
	public const int Information = LogLevel.Information;
	/// <summary>
	/// Warning is 3, the same as System and Normal, so there is no level between Error (2) and
	/// System. TableData's truncation warnings therefore appear at level 3 and above. Debug (98)
	/// and Trace (99) appear only at those high settings, and Never (int.MaxValue) is refused by
	/// WillLog at every level.
	/// </summary>
	public const int Warning = LogLevel.Warning;
}
