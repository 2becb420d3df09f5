using System;

namespace TordeRia.Utilities.Logging;

/// <summary>
/// Intercepting logger that also writes the intercepted messages to the console.
/// </summary>
public sealed class ConsoleInterceptorLogger : InterceptLogger
{
	/// <summary>
	/// Creates a logger that intercepts messages up to <paramref name="interceptLevel"/>.
	/// </summary>
	/// <param name="interceptLevel">Highest level of messages to intercept.</param>
	/// <param name="log">Log to pass the messages to.</param>
	public ConsoleInterceptorLogger(int interceptLevel, IActionsLog log) : base(interceptLevel, log)
	{
	}

	/// <inheritdoc/>
	protected override void InterceptMessage(string message)
	{
		Console.WriteLine(message);
	}

	/// <inheritdoc/>
	protected override IActionsLog ConstructNewInstance(int interceptLevel, IActionsLog nestedLogger)
	{
		// Returns the same type, so instances made through this method also echo intercepted
		// messages to the console.
		return new ConsoleInterceptorLogger(interceptLevel, nestedLogger);
	}
}
