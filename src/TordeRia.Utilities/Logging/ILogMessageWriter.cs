namespace TordeRia.Utilities.Logging;

/// <summary>
/// Describes the public members of instances that can handle a log line in the <see cref="ActionsLog"/>.
/// </summary>
public interface ILogMessageWriter
{
	/// <summary>
	/// Writes a line to the implementing log stream.
	/// </summary>
	/// <param name="line">The line to write.</param>
	void WriteLine(string line);
}
