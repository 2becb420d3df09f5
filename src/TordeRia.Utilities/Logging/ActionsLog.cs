/*
 * Queues log entries from any thread in a SynchronizedQueue and writes them on one lowest-priority
 * background thread into numbered files that rotate once a file has taken MaximumWritesPerFile
 * writes. The constructors store the settings and call InitialiseAndStart, which picks the level
 * and file names through DetermineLevel, opens file 001 through ShiftNames and starts
 * WriteLogThread. The Write calls pass through an ActionsLogger, which filters by level and
 * enqueues formatters; the writer thread dequeues, writes and disposes them. Optional CMD scripts
 * run when logging starts, when the highest file slot is in use at rotation, and on Dispose. Stop
 * and Dispose close the queue, wait for the writer thread unless called from it, and close the
 * file.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace TordeRia.Utilities.Logging;

/// <summary>
/// Writes log entries on a background thread to a set of rotating log files.
/// </summary>
public sealed class ActionsLog : DisposableObject, IActionsLog
{
	/// <summary>
	/// Rotation threshold compared against writeCount_, which sums the values returned by each
	/// formatter's WriteMessage rather than counting messages.
	/// </summary>
	private const int MaximumWritesPerFile = 30000;
	/// <summary>
	/// Number of file name orders DetermineLevel tries before it turns logging off.
	/// </summary>
	private const int MaximumOrderAttempts = 20;
	/// <summary>
	/// RunTrigger skips a trigger when any of these characters appears in the paths it puts on the
	/// CMD command line, because CMD would treat them as operators, quotes or variable markers.
	/// </summary>
	private const string CommandCharacters = "\"&|<>^%";

	private XmlSetting<int> levelSetting_;
	private XmlSetting<int> numFilesSetting_;
	private XmlSetting<string> directorySetting_;
	private XmlSetting<string> baseNameSetting_;
	private XmlSetting<string> numFilesReachedTriggerSetting_;
	private XmlSetting<string> startupTriggerSetting_;
	private XmlSetting<string> stopTriggerSetting_;
	/// <summary>
	/// Unnamed logger that every Write overload of this class forwards to; GetLogger also returns
	/// it for an empty name.
	/// </summary>
	private ActionsLogger baseLogger_;
	/// <summary>
	/// Set by the writer thread when it starts; Stop and Dispose compare it with the current thread
	/// to tell whether they run on the writer thread.
	/// </summary>
	private int writeThreadId_;
	private int level_;
	private Thread logThread_;
	private int writeCount_;
	/// <summary>
	/// Highest file index kept; ShiftNames moves files up to this index and drops what was in the
	/// last slot.
	/// </summary>
	private int maxhist_;
	private readonly string dir_;
	private readonly string basename_;
	private readonly string extension_;
	private ActionsLogWriter file_;
	private XmlConfiguration configuration_;
	private string startupTrigger_;
	private string stopTrigger_;
	private string numFilesReachedTrigger_;
	/// <summary>
	/// Hands formatters from any thread to the writer thread; it is also the lock object taken by
	/// Level, MaximumHistory and WriteStartupInfo.
	/// </summary>
	private SynchronizedQueue<LogMessageFormatter> queue_ = new SynchronizedQueue<LogMessageFormatter>();
	/// <summary>
	/// Inserted between the base name and the index in file names; it stays empty or becomes "n."
	/// when DetermineLevel has to avoid a file it cannot open.
	/// </summary>
	private string order_ = "";

	/// <summary>
	/// Gets the setting holding the level of logging.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<int> LevelSetting
	{
		get { return levelSetting_; }
		private set { levelSetting_ = value; }
	}

	/// <summary>
	/// Gets the setting holding the number of log files to keep.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<int> NumFilesSetting
	{
		get { return numFilesSetting_; }
		private set { numFilesSetting_ = value; }
	}

	/// <summary>
	/// Gets the setting holding the directory of the log files.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<string> DirectorySetting
	{
		get { return directorySetting_; }
		private set { directorySetting_ = value; }
	}

	/// <summary>
	/// Gets the setting holding the base name of the log files.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<string> BaseNameSetting
	{
		get { return baseNameSetting_; }
		private set { baseNameSetting_ = value; }
	}

	/// <summary>
	/// Gets or sets the setting holding the script to run when the maximum number of log files is reached.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<string> NumFilesReachedTriggerSetting
	{
		get { return numFilesReachedTriggerSetting_; }
		set { numFilesReachedTriggerSetting_ = value; }
	}

	/// <summary>
	/// Gets or sets the setting holding the script to run when logging starts.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<string> StartupTriggerSetting
	{
		get { return startupTriggerSetting_; }
		set { startupTriggerSetting_ = value; }
	}

	/// <summary>
	/// Gets or sets the setting holding the script to run when logging stops.
	/// </summary>
	[CLSCompliant(false)]
	public XmlSetting<string> StopTriggerSetting
	{
		get { return stopTriggerSetting_; }
		set { stopTriggerSetting_ = value; }
	}

	/// <summary>
	/// Gets or sets the level of logging. A level of 0 switches logging off.
	/// </summary>
	public int Level
	{
		get { return level_; }
		set
		{
			if (level_ == value)
				return;
			// When logging is turned off, the notice is written first: the ManualResetEvent is
			// passed to the formatter and WaitOne blocks until it is set, so the entry is not lost
			// when the level drops to 0.
			if (level_ > 0 && value == 0)
			{
				ManualResetEvent written = new ManualResetEvent(false);
				EnqueueAndNotify(new NotifyingFormattedLogMessageFormatter(LogLevel.Severe, null, written, "CHANGING LOGLEVEL FROM {0} TO {1}", new object[] { level_, value }));
				written.WaitOne();
			}
			lock (queue_)
			{
				int oldLevel = level_;
				// No open file means logging was never started or was switched off before a file
				// existed, so the level goes through DetermineLevel, which can still force it to
				// 0; otherwise the value is only stored.
				if (file_ == null)
					InitialiseLevelAndFiles(value, oldLevel);
				else
					level_ = value;
				// The change is logged only when the final level is positive, so a switch to 0, or
				// a level that DetermineLevel turned into 0, adds no entry.
				if (level_ > 0)
					EnqueueAndNotify(new FormattedLogMessageFormatter(LogLevel.Severe, null, "CHANGED LOGLEVEL FROM {0} TO {1}", new object[] { oldLevel, level_ }));
			}
			// Only the configuration constructor sets configuration_, so only that form stores the
			// new level back into the setting.
			if (configuration_ == null)
				return;
			LevelSetting.Value = level_;
		}
	}

	/// <summary>
	/// Gets the directory where the log files are stored, with environment variables expanded.
	/// </summary>
	public string LogDirectory
	{
		get
		{
			// An invalid or missing directory setting falls back to dir_; environment variables
			// are expanded on every read, so a value such as %TEMP% resolves when it is used.
			if (DirectorySetting != null && DirectorySetting.IsValid)
				return Environment.ExpandEnvironmentVariables(DirectorySetting.Value);
			return Environment.ExpandEnvironmentVariables(dir_);
		}
	}

	/// <summary>
	/// Gets or sets the number of log files to keep.
	/// </summary>
	public int MaximumHistory
	{
		get { return maxhist_; }
		set
		{
			if (maxhist_ == value)
				return;
			// Taken under the same lock as the Level setter; a new value takes effect at the next
			// ShiftNames.
			lock (queue_)
			{
				maxhist_ = value;
			}
			if (configuration_ == null)
				return;
			NumFilesSetting.Value = maxhist_;
		}
	}

	private Thread WriteThread
	{
		get { return logThread_; }
	}

	/// <summary>
	/// Gets the name of the log, which is always <c>null</c>.
	/// </summary>
	public string Name
	{
		get { return null; }
	}

	/// <summary>
	/// Creates a log that does not log.
	/// </summary>
	public ActionsLog() : this(0, 1, "", "", null)
	{
	}

	/// <summary>
	/// Creates a log with log files without extension.
	/// </summary>
	public ActionsLog(int level, int maximumHistory, string dir, string baseName) : this(level, maximumHistory, dir, baseName, null)
	{
	}

	/// <summary>
	/// Creates a log with the given settings.
	/// </summary>
	public ActionsLog(int level, int maximumHistory, string dir, string baseName, string extension)
	{
		extension_ = extension;
		maxhist_ = maximumHistory;
		dir_ = dir;
		basename_ = Environment.ExpandEnvironmentVariables(baseName);
		// In this form no trigger fields are set, so RunTrigger returns at once for every trigger.
		InitialiseAndStart(level);
	}

	/// <summary>
	/// Creates a log with the settings read from the configuration.
	/// </summary>
	public ActionsLog(XmlConfiguration configuration, string baseName, string extension)
	{
		configuration_ = configuration;
		LevelSetting = configuration_.GetSetting<int>("[Logging][Level][Optional]0");
		NumFilesSetting = configuration_.GetSetting<int>("[Logging][NumFiles][Optional]5");
		DirectorySetting = configuration_.GetSetting<string>(string.Format(CultureInfo.InvariantCulture, "[Logging][Directory][Optional]{0}", Path.GetDirectoryName(configuration_.FileName)));
		BaseNameSetting = configuration_.GetSetting<string>(string.Format(CultureInfo.InvariantCulture, "[Logging][BaseName][Optional]{0}", baseName));
		NumFilesReachedTriggerSetting = configuration_.GetSetting<string>("[Logging][NumFilesReachedTrigger][Optional]");
		StartupTriggerSetting = configuration_.GetSetting<string>("[Logging][StartupTrigger][Optional]");
		StopTriggerSetting = configuration_.GetSetting<string>("[Logging][StopTrigger][Optional]");
		extension_ = extension;
		basename_ = Environment.ExpandEnvironmentVariables(BaseNameSetting.Value);
		maxhist_ = NumFilesSetting.Value;
		// A trigger is kept only when its setting exists in the configuration; otherwise the field
		// stays null and RunTrigger does nothing for it.
		numFilesReachedTrigger_ = NumFilesReachedTriggerSetting.ExistsInConfiguration ? NumFilesReachedTriggerSetting.Value : null;
		startupTrigger_ = StartupTriggerSetting.ExistsInConfiguration ? StartupTriggerSetting.Value : null;
		stopTrigger_ = StopTriggerSetting.ExistsInConfiguration ? StopTriggerSetting.Value : null;
		dir_ = DirectorySetting.Value;
		InitialiseAndStart(LevelSetting.Value);
	}

	private void InitialiseAndStart(int level)
	{
		// Created first because RunTrigger, called from InitialiseLevelAndFiles, may call Write,
		// which goes through baseLogger_; such entries wait in the queue until the thread below
		// starts.
		baseLogger_ = new ActionsLogger(this, null);
		InitialiseLevelAndFiles(level, 0);
		logThread_ = new Thread(WriteLogThread);
		logThread_.Name = "ActionsLog.WriteLogThread";
		logThread_.Priority = ThreadPriority.Lowest;
		WriteThread.Start();
	}

	private void InitialiseLevelAndFiles(int level, int oldLevel)
	{
		level_ = DetermineLevel(level);
		// The startup trigger and the opening of a fresh file happen only when logging moves from
		// off (oldLevel 0) to on, so a later change between two positive levels keeps the current
		// file.
		if (level_ <= 0 || oldLevel != 0)
			return;
		RunTrigger("Startup", startupTrigger_);
		// The argument is false because there is no earlier file in this run to mark as continued.
		ShiftNames(false);
	}

	private static bool ContainsCommandCharacters(string value)
	{
		return value != null && value.IndexOfAny(CommandCharacters.ToCharArray()) >= 0;
	}

	private static string QuoteIfSpaced(string value)
	{
		return value != null && value.IndexOf(' ') >= 0 ? "\"" + value + "\"" : value;
	}

	private void RunTrigger(string triggerName, string triggerSetting)
	{
		// A missing setting or a path to a file that does not exist skips the trigger silently.
		if (string.IsNullOrEmpty(triggerSetting) || !File.Exists(triggerSetting))
			return;
		// The trigger's own output goes next to the script: for C:\Scripts\rotate.cmd it is
		// C:\Scripts\rotate_Trigger.log.
		string triggerLog = Path.Combine(Path.GetDirectoryName(triggerSetting), Path.GetFileNameWithoutExtension(triggerSetting) + "_Trigger.log");
		if (ContainsCommandCharacters(triggerSetting) || ContainsCommandCharacters(triggerLog)
			|| ContainsCommandCharacters(basename_) || ContainsCommandCharacters(LogDirectory))
		{
			// Write is skipped once the queue is closed, because RunTrigger also runs from Dispose
			// after the queue is closed.
			if (!queue_.Closed)
				Write(LogLevel.Error, "Skipped {0}-trigger: the trigger path, log name or log directory contains command characters", triggerName);
			return;
		}
		DateTime now = DateTime.Now;
		// Twelve digits: year in four, then month, day, hour and minute in two each, in invariant
		// culture.
		string timeStamp = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}",
			now.Year.ToString("D4", CultureInfo.InvariantCulture),
			now.Month.ToString("D2", CultureInfo.InvariantCulture),
			now.Day.ToString("D2", CultureInfo.InvariantCulture),
			now.Hour.ToString("D2", CultureInfo.InvariantCulture),
			now.Minute.ToString("D2", CultureInfo.InvariantCulture));
		// The script receives the base name, the timestamp and the log directory as arguments; the
		// script path is always quoted, and the other two only when they contain a space.
		string command = string.Format(CultureInfo.InvariantCulture, "\"{0}\" {1} {2} {3}", triggerSetting, QuoteIfSpaced(basename_), timeStamp, QuoteIfSpaced(LogDirectory));

		Process process = new Process();
		// CMD runs the command with input from NUL and appends both its output and its errors to
		// the trigger log.
		process.StartInfo = new ProcessStartInfo("CMD ", string.Format(CultureInfo.InvariantCulture, "/A /C \"{0} < NUL >> \"{1}\" 2>&1\"", command, triggerLog))
		{
			UseShellExecute = false,
			RedirectStandardInput = false,
			RedirectStandardOutput = false,
			RedirectStandardError = true
		};
		using (StreamWriter writer = new StreamWriter(triggerLog, true, Encoding.ASCII))
		{
			writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: Start Trigger: {1}", DateTime.Now.ToString(LogConstants.LogDatePattern, CultureInfo.InvariantCulture), command));
		}
		process.Start();
		// Blocks the calling thread until the script ends; this can be the constructor, the writer
		// thread during rotation, or Dispose.
		process.WaitForExit();
		process.Close();
		using (StreamWriter writer = new StreamWriter(triggerLog, true, Encoding.ASCII))
		{
			writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: End Trigger: {1}", DateTime.Now.ToString(LogConstants.LogDatePattern, CultureInfo.InvariantCulture), command));
		}
		if (queue_.Closed)
			return;
		Write(LogLevel.System, "Successfully ran {0}-trigger: {1}", triggerName, command);
	}

	/// <summary>
	/// Writes the command-line, the operating system and the .NET version to the log.
	/// </summary>
	public void WriteStartupInfo()
	{
		// The lines below are queued directly at Severe level, without the WillLog check that the
		// Write overloads apply.
		if (IsDisposed)
			throw new ObjectDisposedException("ActionsLog");
		lock (queue_)
		{
			queue_.Enqueue(new FormattedLogMessageFormatter(LogLevel.Severe, null, LogConstants.StartupCommandLineFormat, new object[] { Environment.CommandLine }));
			string windows9xName = string.Empty;
			if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
			{
				switch (Environment.OSVersion.Version.Minor)
				{
					case 0:
						windows9xName = LogConstants.Windows95;
						break;
					case 10:
						windows9xName = LogConstants.Windows98;
						break;
					case 90:
						windows9xName = LogConstants.WindowsME;
						break;
					default:
						windows9xName = LogConstants.Windows9x;
						break;
				}
			}
			else if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				string ntName;
				switch (Environment.OSVersion.Version.Major)
				{
					case 3:
						ntName = LogConstants.WindowsNT35;
						break;
					case 4:
						ntName = LogConstants.WindowsNT40;
						break;
					case 5:
						switch (Environment.OSVersion.Version.Minor)
						{
							case 0:
								ntName = LogConstants.Windows2000;
								break;
							case 1:
								ntName = LogConstants.WindowsXP;
								break;
							case 2:
								ntName = LogConstants.Windows2003;
								break;
							default:
								ntName = LogConstants.WindowsNewNT;
								break;
						}
						break;
					// Any 6.x version is reported as Vista, and every major version above 6 falls
					// to the generic NT name; for example 10.0 gives "Windows NT based".
					case 6:
						ntName = LogConstants.WindowsVista;
						break;
					default:
						ntName = LogConstants.WindowsNT;
						break;
				}
				queue_.Enqueue(new FormattedLogMessageFormatter(LogLevel.Severe, null, LogConstants.OperatingSystemFormat, new object[] { ntName, Environment.OSVersion.Version }));
			}
			else
			{
				// Platforms that are neither Win32Windows nor Win32NT are described by the
				// runtime's own version string.
				queue_.Enqueue(new FormattedLogMessageFormatter(LogLevel.Severe, null, LogConstants.ReportedOperatingSystemFormat, new object[] { Environment.OSVersion.VersionString }));
			}
			queue_.Enqueue(new FormattedLogMessageFormatter(LogLevel.Severe, null, LogConstants.NetRuntimeVersionFormat, new object[] { Environment.Version }));
		}
	}

	private int DetermineLevel(int defaultLevel)
	{
		// A requested level of 0 keeps logging off without touching the disk.
		if (defaultLevel == 0)
			return 0;
		if (file_ != null)
			return defaultLevel;
		// A missing log directory turns logging off instead of creating the directory.
		if (!Directory.Exists(LogDirectory))
			return 0;

		bool found = false;
		// Attempt 0 keeps the current order_; attempt n uses "n.", so with base name App the names
		// tried are App.001, App.1.001, App.2.001 and so on, up to 20 tries in all.
		for (int attempt = 0; attempt < MaximumOrderAttempts; attempt++)
		{
			if (attempt > 0)
				order_ = string.Format(NumberFormatInfo.CurrentInfo, LogConstants.OrderFormat, attempt);
			string fileName = BuildFileName(1);
			// A free name is used as is; an existing one counts only if it can be opened and
			// closed again, and files that are locked or denied are skipped.
			if (!File.Exists(fileName))
			{
				found = true;
				break;
			}
			try
			{
				file_ = new ActionsLogWriter(fileName, true);
				file_.Close();
				file_ = null;
				found = true;
				break;
			}
			catch (UnauthorizedAccessException)
			{
				file_ = null;
			}
			catch (IOException)
			{
				file_ = null;
			}
		}
		// When every order fails, the level becomes 0; order_ keeps the chosen value for all later
		// BuildFileName calls.
		return found ? defaultLevel : 0;
	}

	/// <summary>
	/// Returns a value that indicates whether messages with the given level will actually be logged.
	/// </summary>
	public bool WillLog(int level)
	{
		// Example: with level_ 3, levels 1 to 3 pass and 4 does not; LogLevel.Never (int.MaxValue)
		// is refused even if level_ is also int.MaxValue.
		if (!IsDisposed && level_ >= level && level_ > 0)
			return level != LogLevel.Never;
		return false;
	}

	internal void EnqueueAndNotify(LogMessageFormatter formatter)
	{
		// EnsureNotDisposed is called before every enqueue.
		EnsureNotDisposed();
		queue_.Enqueue(formatter);
	}

	/// <summary>
	/// Stops the log.
	/// </summary>
	public void Stop()
	{
		Stop(null);
	}

	/// <summary>
	/// Stops the log after writing a last message.
	/// </summary>
	/// <param name="lastMessage">Message to write before stopping, or <c>null</c>.</param>
	public void Stop(string lastMessage)
	{
		EnsureNotDisposed();
		lock (queue_.SyncRoot)
		{
			// A Stop call on the writer thread itself is marked as coming from an exception inside
			// this class.
			if (Thread.CurrentThread.ManagedThreadId == writeThreadId_)
				lastMessage = lastMessage == null ? "EXCEPTION IN ActionsLog class" : lastMessage + " (EXCEPTION IN ActionsLog class)";
			if (lastMessage != null && level_ > 0)
				queue_.Enqueue(new LogMessageFormatter(LogLevel.Severe, (string)null, lastMessage));
			// The last message is enqueued under the same SyncRoot lock as the close, before the
			// queue is closed.
			queue_.Close();
		}
		Dispose();
	}

	private void WriteLogThread()
	{
		// Recorded before the first dequeue so that Stop and Dispose can recognise calls made from
		// this thread.
		writeThreadId_ = Thread.CurrentThread.ManagedThreadId;
		while (true)
		{
			LogMessageFormatter formatter = queue_.Dequeue();
			// A null from Dequeue ends the thread.
			if (formatter == null)
				return;
			try
			{
				if (writeCount_ >= MaximumWritesPerFile)
				{
					try
					{
						ShiftNames(true);
					}
					catch (IOException)
					{
						// If rotation fails, the counter is reset so the next attempt waits for
						// another MaximumWritesPerFile writes instead of retrying on every entry.
						writeCount_ = 0;
					}
					catch (UnauthorizedAccessException)
					{
						writeCount_ = 0;
					}
				}
				if (file_ != null)
				{
					try
					{
						writeCount_ += formatter.WriteMessage(file_);
					}
					catch (IOException)
					{
						// A write error closes the file; later entries are then only dequeued and
						// disposed until a successful rotation opens a new file.
						CloseFile(false);
					}
				}
			}
			finally
			{
				// Formatters are disposed after writing even when the file is closed or the write
				// failed, because the queue owns them once they are enqueued.
				IDisposable disposable = formatter as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
	}

	private void ShiftNames(bool willContinue)
	{
		CloseFile(willContinue);
		// The trigger runs only when the last slot is already in use, that is, when this rotation
		// will overwrite the oldest file.
		if (File.Exists(BuildFileName(maxhist_)))
			RunTrigger("NumFilesReached", numFilesReachedTrigger_);
		// Moves run from the top down so that no file is overwritten before it has moved: with
		// maxhist_ 3, 002 replaces 003, then 001 moves to 002, and a new 001 is created.
		for (int index = maxhist_; index > 1; index--)
		{
			string source = BuildFileName(index - 1);
			string destination = BuildFileName(index);
			try
			{
				if (File.Exists(source))
				{
					if (File.Exists(destination))
						File.Delete(destination);
					// A failed move of one file is ignored so that the others still shift and a
					// new file 001 is still opened.
					File.Move(source, destination);
				}
			}
			catch (IOException)
			{
			}
		}
		file_ = new ActionsLogWriter(BuildFileName(1), false);
		// AutoFlush sends each line to disk as it is written.
		file_.AutoFlush = true;
		writeCount_ = 0;
	}

	private string BuildFileName(int index)
	{
		// D3 pads to at least three digits: 1 gives 001; 1000 stays 1000.
		string indexText = index.ToString("D3", NumberFormatInfo.CurrentInfo);
		if (extension_ != null && extension_.Length > 0)
			return string.Format(NumberFormatInfo.CurrentInfo, LogConstants.ExtendedFileNameFormat, LogDirectory, basename_, order_, indexText, extension_);
		return string.Format(NumberFormatInfo.CurrentInfo, LogConstants.DefaultFileNameFormat, LogDirectory, basename_, order_, indexText);
	}

	private void CloseFile(bool willContinue)
	{
		if (file_ == null)
			return;
		if (willContinue)
			file_.WriteLine(LogConstants.FileContinued);
		file_.Flush();
		file_.Close();
		file_ = null;
	}

	/// <summary>
	/// Stops the writing thread, closes the log file and runs the stop trigger.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			queue_.Close();
			// Joining from the writer thread itself would never return, so the wait is skipped
			// there; Stop can reach this path from that thread.
			if (Thread.CurrentThread.ManagedThreadId != writeThreadId_)
				logThread_.Join();
			CloseFile(false);
			// The stop trigger runs after the file is closed, so the script sees the final file
			// content.
			RunTrigger("Stop", stopTrigger_);
		}
		base.Dispose(disposing);
	}

	/// <inheritdoc/>
	public void Write(int level, string message)
	{
		// Each overload forwards to the unnamed logger, which applies the level filter and
		// enqueues the matching formatter.
		baseLogger_.Write(level, message);
	}

	/// <inheritdoc/>
	public void Write(int level, string format, params object[] args)
	{
		baseLogger_.Write(level, format, args);
	}

	/// <inheritdoc/>
	public void Write(int level, byte[] array)
	{
		baseLogger_.Write(level, array);
	}

	/// <inheritdoc/>
	public void Write(int level, byte[] array, string message)
	{
		baseLogger_.Write(level, array, message);
	}

	/// <inheritdoc/>
	public void Write(int level, byte[] array, string format, params object[] args)
	{
		baseLogger_.Write(level, array, format, args);
	}

	/// <inheritdoc/>
	public void Write(int level, int maxLength, byte[] array, string message)
	{
		baseLogger_.Write(level, maxLength, array, message);
	}

	/// <inheritdoc/>
	public void Write(int level, int maxLength, byte[] array, string format, params object[] args)
	{
		baseLogger_.Write(level, maxLength, array, format, args);
	}

	/// <inheritdoc/>
	public void Write(int level, Exception exception, string message)
	{
		baseLogger_.Write(level, exception, message);
	}

	/// <inheritdoc/>
	public void Write(int level, LogMessageFormatter messageFormatter)
	{
		baseLogger_.Write(level, messageFormatter);
	}

	/// <inheritdoc/>
	public string WriteThreadPoolAvailability()
	{
		if (WillLog(LogLevel.System))
		{
			int availableWorkers;
			int completionPorts;
			ThreadPool.GetAvailableThreads(out availableWorkers, out completionPorts);
			int maximumWorkers;
			ThreadPool.GetMaxThreads(out maximumWorkers, out completionPorts);
			// Reports only when fewer than half of the worker threads are free: with a maximum of
			// 100 and 40 free, 40 < 50, so the line is logged and returned; otherwise the result
			// is null.
			if (availableWorkers < maximumWorkers / 2)
			{
				string message = string.Format(CultureInfo.InvariantCulture, "[ThreadPool] {0} of {1} workerThreads available", availableWorkers, maximumWorkers);
				Write(LogLevel.System, message);
				return message;
			}
		}
		return null;
	}

	/// <inheritdoc/>
	public IActionsLog GetLogger(string name)
	{
		// A null or empty name returns the shared unnamed logger; any other name gets a new
		// ActionsLogger on each call.
		if (string.IsNullOrEmpty(name))
			return baseLogger_;
		return new ActionsLogger(this, name);
	}
}
