/*
 * Runs one job's text in a separate helper process and turns the tables it returns into result
 * nodes under the job. On an add commit, OnCommit switches the current directory to the job
 * folder, starts the helper and connects to it over an IPC channel. Execute then sends the job
 * data and calls Update in a loop that also pumps the UI message queue, until the helper stops, an
 * error is flagged or work is cancelled. ProcessResults reads each returned XML table, builds a
 * result from it, queues it for export and possibly adds it as a child, then runs the exports. The
 * _hasError and _isCancelled flags set during execution decide whether results are processed at
 * all, and the remaining members let the job act as a node in the explorer tree whose children are
 * its results.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization;
using DORVERIO.Developer.Infrastructure.Explorer.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;

namespace DORVERIO.Developer.Infrastructure.Explorer.Diamond
{
	/// <summary>
	/// A job node that owns its result manager and the proxy to the helper process. It is built
	/// from the job text and the folder to use as working directory, and it runs when committed as
	/// an addition.
	/// </summary>
	public class DiamondJob : BaseObject, IDiamondJob
	{
		#region Private fields
		/// <summary>
		/// Set when the variable-file preprocessing fails or when an error is shown as a pop-up
		/// during polling. It ends the polling loop and makes ProcessResults do nothing.
		/// </summary>
		private bool _hasError;
		/// <summary>
		/// Set once the polling loop sees a cancel request. Like _hasError, it suppresses result
		/// processing.
		/// </summary>
		private bool _isCancelled;
		private readonly string _name;
		private readonly string _jobData;
		/// <summary>
		/// Folder of the job. It serves as the current and working directory and as the base for
		/// relative variable-file names.
		/// </summary>
		private readonly string _jobPath;
		private IDocument _sourceDocument;
		private readonly IDiamondResultManager _resultManager;
		/// <summary>
		/// Remoting proxy to the helper process. It stays null until InitializeRemoting gets
		/// through, and every call that drives the job goes through it.
		/// </summary>
		private IDiamondProxy _diamondProxy;
		/// <summary>
		/// Must be supplied through RegisterDiamondLogSettings before the job is committed, because
		/// InitializeRemoting and Update read it directly.
		/// </summary>
		private IDiamondLogSettings _logSettings;
		private IpcChannel _ipcClient;
		/// <summary>
		/// Handle of the started helper process; its Id forms the port part of the proxy URL.
		/// </summary>
		private Process _remoteProcess;
		#endregion

		#region Public properties
		public IDiamondResult FirstResult
		{
			// Children are the result manager's nodes, so this and LastResult assume at least one
			// result exists.
			get { return Children[0] as IDiamondResult; }
		}

		public IDiamondResult LastResult
		{
			get { return Children[Children.Count - 1] as IDiamondResult; }
		}

		public IDiamondJob NextJob
		{
			get
			{
				// Returns the job after this one in the owning manager, or null for the last. For
				// example, at index 2 of 3 jobs the test 2 < 2 fails and null is returned.
				IDiamondJobManager jobs = JobManager;
				int currentIndex = jobs.GetCurrentIndex(this);
				IDiamondJob nextJob = null;
				if (currentIndex < jobs.Count - 1)
				{
					nextJob = jobs[currentIndex + 1];
				}
				return nextJob;
			}
		}

		public IDiamondJob PreviousJob
		{
			get
			{
				IDiamondJobManager jobs = ParentCollection as IDiamondJobManager;
				int currentIndex = jobs.GetCurrentIndex(this);
				IDiamondJob previousJob = null;
				if (currentIndex > 0)
				{
					previousJob = jobs[currentIndex - 1];
				}
				return previousJob;
			}
		}

		public IDocument SourceDocument
		{
			get { return _sourceDocument; }
			set { _sourceDocument = value; }
		}

		public IDiamondResultManager ResultManager
		{
			get { return _resultManager; }
		}

		public IDiamondJobManager JobManager
		{
			get { return ParentCollection as IDiamondJobManager; }
		}

		private string _longDisplayName = string.Empty;
		#endregion

		#region Constructors
		public DiamondJob(string jobData, string name, string path)
		{
			_jobData = jobData;
			_name = name;
			_jobPath = path;

			// Created once per job with this job as owner; Children, Contains and the add and
			// remove subscriptions all delegate to it.
			_resultManager = new DiamondResultManager(this);
		}

		public DiamondJob(IDocument jobFile, string jobData, string name)
			: this(jobData, name, jobFile.LocalPath.Replace(jobFile.Name, string.Empty))
		{
			_sourceDocument = jobFile;
		}
		#endregion

		#region Methods
		protected override bool OnCommit(CommitState commitType, ICollection<Infrastructure.Common.PropertyItem> changedProperties)
		{
			bool success = false;
			// Only an Add commit runs the job. The current directory is switched so that relative
			// paths inside the job resolve against the job folder, and it is restored afterwards.
			if (CurrentCommitState == CommitState.Add)
			{
				string currentDir = Environment.CurrentDirectory;
				if (!string.IsNullOrEmpty(_jobPath))
				{
					Environment.CurrentDirectory = _jobPath;
				}
				// Compose remote communication channel
				InitializeRemoting();
				// Blocks the commit until the helper finishes, fails or is cancelled.
				Execute();
				Environment.CurrentDirectory = currentDir;
				success = true;
			}
			else if (CurrentCommitState == CommitState.Remove)
			{
				// A remove commit succeeds only when the job has no result nodes left.
				success = !_resultManager.HasNodes;
			}
			else
			{
				success = true;
			}

			return success;
		}

		public void ProcessResults(INavigationService navigationService)
		{
			bool error = false;

			// After an error or a cancel, nothing is parsed, and the exports, toast and progress
			// end in the finally block are skipped too.
			if (!_hasError && !_isCancelled)
			{
				DiamondResult result = null;

				string currentDirectory = Environment.CurrentDirectory;

				if (!string.IsNullOrEmpty(_jobPath))
				{
					Environment.CurrentDirectory = _jobPath;
				}

				try
				{
					// Parse results from Diamond
					WorkManager.Instance.RaisePrepareProgress("result.preparing");

					// One XML string per calculated table; their count is the total for the
					// progress events.
					IList<string> tablesList = _diamondProxy.CalculatedXmlList;
					for (int tableIndex = 0; tableIndex < tablesList.Count; tableIndex++)
					{
						string xml = tablesList[tableIndex];
						Logger.Instance.Debug("Diamond XML for table {0}:", (tableIndex + 1).ToString(CultureInfo.InvariantCulture));
						Logger.Instance.Debug(xml);

						ResultSerializer serializer = new ResultSerializer(xml);

						// Each table's serializer supplies the chart data, grids, template,
						// formatted XML and export settings. The table index is passed along so
						// the result knows its position.
						result = new DiamondResult(serializer.CreateChartDataSet(tableIndex), serializer.CreateGrids(tableIndex),
							serializer.Template, serializer.FormattedXml, serializer.ExportSettings, Name, tableIndex);
						// With 3 tables, only the result at index 2 gets IsLast set.
						result.IsLast = tableIndex == tablesList.Count - 1; // Set last table in list

						// Results without the in-app export flag are only queued for external
						// export and never become children of this job. Flagged results are queued
						// and also added to the result manager.
						if (!result.ExportSettings.ToNvision)
						{
							// Export results for categories that have export enabled
							ExportService.Instance.AddExternalExport(result);
							// Clearing the local hands ownership to the export service, so the
							// finally block disposes only a result that an exception left
							// unhanded.
							result = null;
						}
						else
						{
							DiamondResult resultTemp = result;
							ExportService.Instance.ExportToNvision.AddResult(navigationService, result);
							result = null;
							_resultManager.AddResult(resultTemp);
						}

						// Serializer errors are drained one by one into the screen log.
						while (serializer.Errors.Count > 0)
						{
							string error1 = serializer.Errors[0];
							serializer.Errors.RemoveAt(0);
							ScreenLogger.Instance.Write(error1);
						}
						WorkManager.Instance.RaiseProgressEvent("result.preparing", tableIndex + 1, tablesList.Count);
					}
				}
				catch (Exception ex)
				{
					error = true;
					Logger.Instance.LogError("Error parsing results from Atena");
					FormMain.Instance.showToastNotification("Job failed", "Error parsing results from Atena", 15, ToastNotifications.FormAnimator.AnimationMethod.Roll, ToastNotifications.FormAnimator.AnimationDirection.Up);
					Logger.Instance.LogError(ex);
					ScreenLogger.Instance.Write(ex.Message);
				}
				finally
				{
					if (result != null) result.Dispose();
					
					try
					{
						// Tells the helper the tables were read. A failure here is ignored so that
						// the exports below still run.
						_diamondProxy.SetTablesReceived();
					}
					catch (Exception)
					{
						// foutmelding hoeft niet aan gebruiker getoond te worden
					}
					// Clear template cache
					TemplateService.Instance.ClearCache();
					// Export external
					ExportService.Instance.ExportExternalResults();
					// External and in-app exports run once, after all tables have been queued.
					ExportService.Instance.ExportToNvision.Export();
					
					// With results, the toast reports their count. With none and no error, it
					// reports plain success. With none after an error, it reports 0 elements.
					string notification = _resultManager.Count + " element(s) counted succesfully";
					if (_resultManager.Count == 0 && !error)
					{
						notification = "Job completed succesfully";
					}
					FormMain.Instance.showToastNotification("Job completed", notification, 15, ToastNotifications.FormAnimator.AnimationMethod.Roll, ToastNotifications.FormAnimator.AnimationDirection.Up);
					WorkManager.Instance.RaiseProgressEnd("result.preparing");
				}

				Environment.CurrentDirectory = currentDirectory;
			}
		}

		/// <summary>
		/// One polling step: wait up to a second for the helper to signal pending actions, then
		/// drain its log and error lists to the screen log and raise progress.
		/// </summary>
		private void Update()
		{
			bool newErrorsArrived = false;
			try
			{
				// On a timeout it returns early, draining nothing, and the loop in Execute polls
				// again.
				if (!_diamondProxy.WaitForActions(1000)) return;

				int argIndex = _diamondProxy.ArgumentIndex;
				if (argIndex != -1)
				{
					_diamondProxy.SetArgumentValue("TestArgument");
				}

				// The as casts give null when the proxy returns another list type, and a null list
				// is treated as empty.
				List<string> errorsList = _diamondProxy.Errors as List<string>;
				List<string> logsList = _diamondProxy.Logs as List<string>;

				// messageCount totals errors and logs so progress can be shown as written over
				// total, e.g. 2 errors and 10 logs give 12.
				int messageCount = errorsList == null ? 0 : errorsList.Count;
				newErrorsArrived = messageCount > 0;

				if (logsList != null) messageCount += logsList.Count;

				// Gebruiker wil direct popup bij een error
				if (_logSettings.PopupErrors && newErrorsArrived)
				{
					// With pop-ups on, only the first error goes to the job manager and the error
					// list is dropped, so messageCount falls back to the log count alone.
					_hasError = true;
					WorkManager.Instance.RaiseProgressEnd("diamond.execute");

					JobManager.OnError(errorsList[0]);
					ScreenLogger.Instance.Write(errorsList[0]);
					errorsList = null;

					messageCount = logsList != null ? logsList.Count : 0;
				}

				if (messageCount > 0)
				{
					if (logsList != null)
					{
						while (logsList.Count > 0)
						{
							// Logs are written in batches of at most 500 lines, e.g. 1200 lines
							// give batches of 500, 500 and 200.
							int endIndex = logsList.Count > 500 ? 500 : logsList.Count;
							ScreenLogger.Instance.Write(string.Join(Environment.NewLine, logsList.ToArray(), 0, endIndex));

							logsList.RemoveRange(0, endIndex);
							if (!_diamondProxy.IsRunning)
							{
								// Once the helper has stopped, progress is the number of messages
								// written, with pending errors left out. For example, with 1200
								// logs and 2 errors (1202 total), after the first batch 700 logs
								// remain, giving 1202 - 700 - 2 = 500.
								int test = messageCount - logsList.Count;
								if (errorsList != null) test -= errorsList.Count;
								WorkManager.Instance.RaiseProgressEvent("diamond.action", test, messageCount);
							}
							else if (_diamondProxy.ProgressPosition > 0)
							{
								WorkManager.Instance.RaiseProgressEvent("diamond.action", _diamondProxy.ProgressPosition, _diamondProxy.ProgressEnd);
							}

							if (_diamondProxy.InfoSeen) ScreenLogger.Instance.Screen.InfoSeen = true;
						}
					}

					if (errorsList != null)
					{
						while (errorsList.Count > 0)
						{
							string error = errorsList[0];
							errorsList.RemoveAt(0);
							ScreenLogger.Instance.Write(error);

							if (!_diamondProxy.IsRunning)
							{
								// For example, with 12 in total, writing the first of 2 errors
								// leaves 1, giving 11 of 12.
								WorkManager.Instance.RaiseProgressEvent("diamond.action", messageCount - errorsList.Count, messageCount);
							}
						}
					}
				}

				// Position-based progress is raised only when no error was popped up. Before the
				// helper reports a position, 0 of 1 is sent.
				if (!_hasError) // Niet alleen progress event raisen bij errors
				{
					// Report steps of progression
					if (_diamondProxy.ProgressPosition > 0)
					{
						WorkManager.Instance.RaiseProgressEvent("diamond.action", _diamondProxy.ProgressPosition, _diamondProxy.ProgressEnd);
					}
					else
					{
						WorkManager.Instance.RaiseProgressEvent("diamond.action", 0, 1);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Warn("Exception updating status.");
				Logger.Instance.Warn(ex);
				ScreenLogger.Instance.Write(ex.Message);
			}

			// Any error seen in this step cancels the helper's job and acknowledges the error,
			// even with pop-ups off. This runs outside the try, so it also happens when the step
			// threw after counting errors.
			if (newErrorsArrived)
			{
				_diamondProxy.CancelJob();
				_diamondProxy.AcknowledgeError();
			}
		}

		/// <summary>
		/// Deletes every result, then removes the job from its manager, inside one unit of work.
		/// The &amp;= never short-circuits, so every delete runs even after one fails, and true
		/// comes back only if all deletes and the commit succeed.
		/// </summary>
		public bool Delete()
		{
			bool success = true;
			WorkManager.Instance.Prepare("job.deleteDiamondJob", false);
			Logger.Instance.Info("Deleting job: {0}", Name);

			foreach (IDiamondResult result in _resultManager.Children)
			{
				success &= result.Delete();
			}

			success &= (ParentCollection as IDiamondJobManager).Delete(this);

			return WorkManager.Instance.Commit() && success;
		}

		/// <summary>
		/// Pause, resume and cancel only forward to the proxy, so the remoting must already be set
		/// up.
		/// </summary>
		public void PauseJob()
		{
			Logger.Instance.Info("Execution of Diamond job \"{0}\" {1}  paused", Name, DateTime.Now.ToShortTimeString());
			_diamondProxy.Pause();
		}

		public void ResumeJob()
		{
			Logger.Instance.Info("Execution of Diamond job \"{0}\" {1}  paused", Name, DateTime.Now.ToShortTimeString());
			_diamondProxy.ResumeExecution();
		}

		public void CancelJob()
		{
			Logger.Instance.Info("Execution of Diamond job \"{0}\" {1}  cancelled", Name, DateTime.Now.ToShortTimeString());
			_diamondProxy.CancelJob();
		}

		private void InitializeRemoting()
		{
			// Two fresh GUIDs name the endpoints. The client GUID is passed to the helper as the
			// name under which it publishes its proxy, and the server GUID is the name under which
			// this process publishes DiamondBridge.
			Guid clientGuid = Guid.NewGuid();
			Guid serverGuid = Guid.NewGuid();

			string executingPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		
			// Unregister all channels
			foreach (IChannel channel in ChannelServices.RegisteredChannels)
			{
				ChannelServices.UnregisterChannel(channel);
			}

			string debugMode = string.Empty;
			if (FormMain.Instance.UseDebugDiamond) debugMode = " debug";

			// Start diamond process
			_remoteProcess = new Process();
			_remoteProcess.StartInfo.FileName = System.IO.Path.Combine(executingPath, "DORVERIO.Developer.Infrastructure.Diamond.exe");
			// Arguments are this process id, the client GUID and an optional debug flag, e.g.
			// "1234 <guid> debug".
			_remoteProcess.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}",
				Process.GetCurrentProcess().Id, clientGuid, debugMode);
			_remoteProcess.StartInfo.WorkingDirectory = _jobPath;
			_remoteProcess.Start();

			// Gives the helper a second to start and publish its endpoint before the first
			// connection attempt.
			Thread.Sleep(1000);

			bool success = false;
			int attemptCount = 0;
			// Up to 20 attempts with 100 ms pauses. Each failure unregisters all channels so the
			// next attempt can register the same port name again.
			while (!success && attemptCount++ < 20)
			{
				if (attemptCount > 0) Logger.Instance.Warn("Retrying.");
				try
				{
					// The IPC port is named after this process id, which the helper received on
					// its command line.
					_ipcClient = new IpcChannel(Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
					ChannelServices.RegisterChannel(_ipcClient, false);

					RemotingConfiguration.RegisterWellKnownServiceType(typeof(DiamondBridge), serverGuid.ToString(), WellKnownObjectMode.Singleton);

					_diamondProxy = Activator.GetObject(typeof(IDiamondProxy), string.Format(CultureInfo.InvariantCulture, "ipc://{0}/{1}", _remoteProcess.Id, clientGuid)) as IDiamondProxy;

					// These property sets are remote calls into the helper, so a failure in any of
					// them triggers another attempt.
					_diamondProxy.Guid = serverGuid.ToString();
					_diamondProxy.ProcessId = Process.GetCurrentProcess().Id;
					// Dit code gedeelte mag omgedraaid worden indien we het LogLevel willen aanpassen na het connecten
					_diamondProxy.LogLevel = _logSettings.LogLevel;
					_diamondProxy.PopupErrors = _logSettings.PopupErrors;
					_diamondProxy.ShowPrint = _logSettings.ShowPrint;
					_diamondProxy.ShowScriptLines = false;

					success = true;
				}
				catch (Exception ex)
				{
					Logger.Instance.Warn("Trouble starting remoting, retrying.");
					Logger.Instance.Warn(ex);
					foreach (IChannel channel in ChannelServices.RegisteredChannels)
					{
						ChannelServices.UnregisterChannel(channel);
					}
					_ipcClient = null;
					Thread.Sleep(100);
				}
			}

			// Failure is only written to the logs; no exception reaches the caller.
			if (!success)
			{
				ScreenLogger.Instance.Write("Error running Diamond, please try again");
				Logger.Instance.LogError("Trouble starting remoting after 20 times.");
			}
		}

		public void CleanUpRemoting()
		{
			// Cleanup
			try
			{
				// Only this job's channel is unregistered; a channel that is missing or has no
				// channel data is skipped.
				if (_ipcClient != null && _ipcClient.ChannelData != null)
				{
					ChannelServices.UnregisterChannel(_ipcClient);
				}
			}
			catch (Exception ex)
			{
				ScreenLogger.Instance.Write(ex.Message);
				Logger.Instance.Warn("Error cleaning up Diamond remoting.");
				Logger.Instance.Warn(ex);
			}
		}

		public void Execute()
		{
			WorkManager.Instance.RaisePrepareProgress("diamond.execute");

			ScreenLogger.Instance.Write(EDiamondLogType.Start, _name);

			// Variable-file texts are kept in memory for the run and cleared at the end of this
			// method.
			OpenItemService.StoreTexts(); // Store internal variable file texts

			// A false result from the preprocessing marks the job failed, and nothing is sent to
			// the helper.
			_hasError = !ParseJobForSPSSConnector();
			if (!_hasError)
			{
				// When Execute is called without a commit having connected first, the proxy is set
				// up here after a three-second pause.
				if (_diamondProxy == null)
				{
					Thread.Sleep(3000);

					// Compose remote communication channel
					InitializeRemoting();
				}

				// The third argument to the helper's Execute is true only while the screen has not
				// yet seen info messages.
				try
				{
					// Execute Diamond job
					_diamondProxy.Execute(_jobData, _name, !ScreenLogger.Instance.Screen.InfoSeen);

					bool isRunning;
					do
					{
						Update();
						// DoEvents keeps the UI responsive during this blocking loop, which lets a
						// cancel request reach the work manager.
						Application.DoEvents();

						if (_hasError) break;

						// A cancel request stops the helper once and sets _isCancelled, which also
						// makes ProcessResults skip parsing.
						if (WorkManager.Instance.WorkState == WorkState.CancelActiveWork && !_isCancelled)
						{
							_diamondProxy.CancelJob();
							ScreenLogger.Instance.Write(EDiamondLogType.Cancelled, _name);
							_isCancelled = true;
							break;
						}

						isRunning = _diamondProxy.IsRunning && WorkManager.Instance.WorkState != WorkState.CancelActiveWork;
					} while (isRunning);

					if (!_isCancelled)
					{
						// A final Update drains messages that arrived after the helper stopped.
						if (!_hasError)
						{
							// Update logfile
							Update();
						}
		
						if (!_hasError)
						{
							ScreenLogger.Instance.Write(EDiamondLogType.Done, _name, _diamondProxy.Status);
						}
					}
					WorkManager.Instance.RaiseProgressEnd("diamond.execute");
				}
				catch (Exception ex)
				{
					ScreenLogger.Instance.Write(ex.Message);
					Logger.Instance.LogError("Error running Diamond Job");
					Logger.Instance.LogError(ex);
					WorkManager.Instance.RaiseProgressEnd("Diamond Error");
				}
			}
			else
			{
				Logger.Instance.LogError("Error running Diamond Job");
				FormMain.Instance.showToastNotification("Job failed", "Error parsing SPSS connector variable file", 15, ToastNotifications.FormAnimator.AnimationMethod.Roll, ToastNotifications.FormAnimator.AnimationDirection.Up);
				ScreenLogger.Instance.Write("Error parsing SPSS connector variable file");
				WorkManager.Instance.RaiseProgressEnd("Diamond Error");
			}

			OpenItemService.ClearTexts(); // Clear internal variable file texts
		}

		public void RegisterDiamondLogSettings(IDiamondLogSettings logSettings)
		{
			_logSettings = logSettings;
		}

		public bool ParseJobForSPSSConnector()
		{
			// Lines starting with any of these prefixes, compared in upper case, name a data file.
			// Lines containing DSN: are left alone.
			List<string> correctVarTags = new List<string>(new string[] { "DE ", "DEFINE ", "DV ", "DEFVAR " });
			string[] lines = _jobData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string line in lines)
			{
				string tempLine = line.ToUpper();
				if (correctVarTags.Any(pc => tempLine.StartsWith(pc)))
				{
					if (!tempLine.Contains("DSN:"))
					{
						// The file name is everything after the first space, e.g. "define survey"
						// gives survey, which becomes <jobPath>\survey.dat.
						string filename = line.Substring(tempLine.IndexOf(" ") + 1).Trim();
						if (!string.IsNullOrEmpty(filename))
						{
							filename = System.IO.Path.Combine(_jobPath, filename);
							if (System.IO.Path.GetExtension(filename).ToLower() != ".dat") filename += ".dat";
							string defFilename = System.IO.Path.ChangeExtension(filename, ".xml");
							// A data file is processed only when an .xml definition with the same
							// name exists. Its .var text comes from the open item's stored content
							// first and from disk otherwise.
							if (System.IO.File.Exists(defFilename))
							{
								filename = System.IO.Path.ChangeExtension(filename, ".var");
								string currentvarFileContent = OpenItemService.GetItemContent(filename);
								if (string.IsNullOrEmpty(currentvarFileContent))
								{
									currentvarFileContent = System.IO.File.ReadAllText(filename);
								}
								List<string> spssReturn = new List<string>();
								spssReturn = GlobalSettings.PluginManager.PluginManager.Instance.PerformPluginAction("SPSSConnector", "processVAR", new string[] { filename, currentvarFileContent });
								// The second entry of the plugin's reply is stored as the .var
								// text for the run. An empty reply fails the whole job.
								if (spssReturn.Count > 0) OpenItemService.StoreText(filename, spssReturn[1]);
								else return false;
							}
						}
					}
				}
			}
			return true;
		}
		#endregion

		#region Public properties
		public string Path
		{
			get { return string.Empty; }
		}

		public IExplorerManager Manager
		{
			get { return ParentCollection as IExplorerManager; }
		}

		/// <summary>
		/// The job is its own tree root and has no parent. It cannot be renamed, and it reports
		/// existing and open.
		/// </summary>
		public IExplorerNode RootNode
		{
			get { return this; }
		}

		public IExplorerNode Parent
		{
			get { return null; }
		}

		public void Refresh()
		{
		}

		public bool DoesExist
		{
			get { return true; }
		}

		public bool Rename(string newName)
		{
			return false;
		}

		public bool CanRename
		{
			get { return false; }
		}

		public void OpenNode()
		{
		}

		public bool IsOpen
		{
			get { return true; }
		}

		public string LongDisplayName
		{
			get
			{
				return _longDisplayName;
			}
			set { _longDisplayName = value; }
		}

		public string ShortDisplayName
		{
			get { return Name; }
		}

		public override string Name
		{
			get { return _name; }
		}

		public IList<IExplorerNode> Children
		{ 
			get { return _resultManager.Children; }
		}

		public bool Contains(string name)
		{
			return _resultManager.Contains(name);
		}

		/// <summary>
		/// Add and remove subscriptions go to the result manager's publications because the
		/// children live there; property changes use the job's own.
		/// </summary>
		public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
		{
			bool success = false;
			switch (subscribeType)
			{
				case EPublicationType.Add:
					_resultManager.Publications.ObjectAddedPublication.Subscribe(subscriber);
					success = true;
					break;
				case EPublicationType.Remove:
					_resultManager.Publications.ObjectRemovedPublication.Subscribe(subscriber);
					success = true;
					break;
				case EPublicationType.PropertyChanged:
					Publications.PropertyChangedPublication.Subscribe(subscriber);
					success = true;
					break;
			}
			return success;
		}

		/// <summary>
		/// Only property-change subscribers are removed here; the add and remove cases report
		/// success without calling the result manager.
		/// </summary>
		public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
		{
			bool success = false;
			switch (subscribeType)
			{
				case EPublicationType.Add:
					success = true;
					break;
				case EPublicationType.Remove:
					success = true;
					break;
				case EPublicationType.PropertyChanged:
					Publications.PropertyChangedPublication.Unsubscribe(subscriber);
					success = true;
					break;
			}
			return success;
		}
		#endregion

		#region IDisposable members
		private bool disposed_;

		/// <summary>
		/// Runs once. It releases the Process object and the result manager; disposing a Process
		/// handle does not end the helper process.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed_)
			{
				disposed_ = true;
				if (disposing)
				{
					if (_remoteProcess != null)
					{
						_remoteProcess.Dispose();
						_remoteProcess = null;
					}
					if (_resultManager != null)
					{
						_resultManager.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
