/*
 * Gives callers a named view on an ActionsLog: each Write checks the log's level, wraps the
 * arguments in the matching LogMessageFormatter subclass together with the name, and passes it to
 * EnqueueAndNotify. The level and directory are read live from the owning log, so later changes
 * there apply at once. GetLogger builds nested names joined by "::".
 */
using System;
using System.Globalization;

namespace TordeRia.Utilities.Logging;

/// <summary>
/// Named view on an <see cref="ActionsLog"/> that passes its entries to that log.
/// </summary>
internal class ActionsLogger : IActionsLog
{
	/// <summary>
	/// Null for the log's own base logger, so its entries carry no name.
	/// </summary>
	private string name_;
	private ActionsLog actionsLog_;

	public string LogDirectory
	{
		get { return actionsLog_.LogDirectory; }
	}

	public int Level
	{
		get { return actionsLog_.Level; }
	}

	public string Name
	{
		get { return name_; }
	}

	internal ActionsLogger(ActionsLog actionsLog, string name)
	{
		actionsLog_ = actionsLog;
		name_ = name;
	}

	public void Write(int level, string message)
	{
		if (!WillLog(level))
			return;
		actionsLog_.EnqueueAndNotify(new LogMessageFormatter(level, name_, message));
	}

	public void Write(int level, string format, params object[] args)
	{
		if (!WillLog(level))
			return;
		actionsLog_.EnqueueAndNotify(new FormattedLogMessageFormatter(level, name_, format, args));
	}

	public void Write(int level, byte[] array)
	{
		// A null array is ignored even when the level would pass.
		if (!WillLog(level) || array == null)
			return;
		actionsLog_.EnqueueAndNotify(new HexadecimalDataFormatter(level, name_, array));
	}

	public void Write(int level, byte[] array, string message)
	{
		if (!WillLog(level) || array == null)
			return;
		actionsLog_.EnqueueAndNotify(new HexadecimalMessageDataFormatter(level, name_, array, LogConstants.SimpleFormat, new object[] { message }));
	}

	public void Write(int level, byte[] array, string format, params object[] args)
	{
		if (!WillLog(level) || array == null)
			return;
		actionsLog_.EnqueueAndNotify(new HexadecimalMessageDataFormatter(level, name_, array, format, args));
	}

	public void Write(int level, int maxLength, byte[] array, string message)
	{
		if (!WillLog(level) || array == null)
			return;
		actionsLog_.EnqueueAndNotify(new ByteArrayFormatter(level, name_, maxLength, array, message));
	}

	public void Write(int level, int maxLength, byte[] array, string format, params object[] args)
	{
		if (!WillLog(level) || array == null)
			return;
		actionsLog_.EnqueueAndNotify(new ByteArrayFormatter(level, name_, maxLength, array, format, args));
	}

	public void Write(int level, Exception exception, string message)
	{
		// This check differs from WillLog: the entry is dropped only while logging is on and below
		// the requested level, so at level 0 it is still handed to EnqueueAndNotify.
		if (actionsLog_.Level < level && actionsLog_.Level > 0)
			return;
		actionsLog_.EnqueueAndNotify(new ExceptionLogMessageFormatter(level, name_, exception, message));
	}

	public void Write(int level, LogMessageFormatter messageFormatter)
	{
		try
		{
			if (actionsLog_.Level < level && actionsLog_.Level > 0)
				return;
			actionsLog_.EnqueueAndNotify(messageFormatter);
			// Once the formatter is enqueued, the writer thread owns it; setting the local to null
			// stops the finally block from disposing it, while a formatter that was filtered out
			// or failed to enqueue is disposed here.
			messageFormatter = null;
		}
		finally
		{
			IDisposable disposable = messageFormatter as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}

	public string WriteThreadPoolAvailability()
	{
		return actionsLog_.WriteThreadPoolAvailability();
	}

	public bool WillLog(int level)
	{
		return actionsLog_.WillLog(level);
	}

	/// <summary>
	/// Example: logger "Db" asked for "Pool" returns "Db::Pool"; "Db::Pool" asked for "pool"
	/// matches the suffix case-insensitively and returns a fresh logger under its own name, as it
	/// does for an empty name or an exactly equal name.
	/// </summary>
	public IActionsLog GetLogger(string name)
	{
		if (string.IsNullOrEmpty(name_))
			return actionsLog_.GetLogger(name);
		if (!string.IsNullOrEmpty(name) && !Name.Equals(name))
		{
			if (!Name.EndsWith(string.Format(CultureInfo.InvariantCulture, "::{0}", name), StringComparison.OrdinalIgnoreCase))
				return actionsLog_.GetLogger(string.Format(CultureInfo.InvariantCulture, "{0}::{1}", name_, name));
		}
		return actionsLog_.GetLogger(name_);
	}
}
