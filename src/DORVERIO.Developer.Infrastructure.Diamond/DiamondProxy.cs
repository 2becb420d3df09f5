/*
 * Drives one engine job for a remote client and buffers what the engine reports until the client
 * collects it. Execute registers a DiamondUser with the callback table built in the constructor
 * and starts the job. The engine then calls the callback methods on its own thread, which append
 * to the log and error lists, update progress and set _actionsEvent. The client loops on
 * WaitForActions, drains Logs and Errors, reads progress, and answers argument requests through
 * ArgumentIndex and SetArgumentValue. EndExecution marks the job stopped, waits for
 * SetTablesReceived, then disposes the user, whose Dispose sets the static finished event the host
 * waits on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Threading;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    public sealed class DiamondProxy : MarshalByRefObject, IDiamondProxy, IDisposable
    {
        private static ManualResetEvent _finishedEvent = new ManualResetEvent(false);
        private static ManualResetEvent _tablesReceivedEvent = new ManualResetEvent(false);

        private bool _isRunning;
        private int _progressPosition;
        private int _progressEnd;
        private int _previousRelativePosition;
        private int _status;
        private bool _infoSeen;

        #region IDiamondProxy implementation

        private int _processID;
        public bool IsRunning
        {
            get { return _isRunning; }
        }

        public int ProgressPosition
        {
            get { return _progressPosition; }
        }

        public int ProgressEnd
        {
            get { return _progressEnd; }
        }

        public int Status
        {
            get { return _status; }
        }

        public int ProcessId { get { return _processID; } set { _processID = value; } }

        private string _guid = string.Empty;

        public string Guid { get { return _guid; } set { _guid = value; } }

        private bool _popupErrors = true;

        public bool PopupErrors { get { return _popupErrors; } set { _popupErrors = value; } }

        private int _logLevel = 6;

        public int LogLevel { get { return _logLevel; } set { _logLevel = value; } }

        private bool _showScriptLines;

        public bool ShowScriptLines { get { return _showScriptLines; } set { _showScriptLines = value; } }

        private bool _showPrint;

        public bool ShowPrint { get { return _showPrint; } set { _showPrint = value; } }

        private bool _showInfo;

        private readonly List<string> _errors = new List<string>();

        private readonly List<string> _logInfo = new List<string>();        

        private readonly List<string> _calculatedXmlList = new List<string>();

        /// <summary>
        /// Copies and clears the buffer in one locked step, so no line is returned twice. It
        /// returns null rather than an empty list when nothing is buffered. Lines come newest
        /// first, because AddLogLine and Line insert at index 0.
        /// </summary>
        public ICollection<string> Logs
        {
            get
            {
                List<string> logLines = null;
                lock (_logInfo)
                {
                    if (_logInfo.Count > 0)
                    {
                        logLines = new List<string>(_logInfo.ToArray());
                        _logInfo.Clear();
                    }
                }
                return logLines;
            }
        }

        /// <summary>
        /// Drains the error buffer the same way as Logs, returning null when it is empty.
        /// </summary>
        public ICollection<string> Errors
        {
            get
            {
                List<string> logLines = null;
                lock (_errors)
                {
                    if (_errors.Count > 0)
                    {
                        logLines = new List<string>(_errors.ToArray());
                        _errors.Clear();
                    }
                }
                return logLines;
            }
        }

        public IList<string> CalculatedXmlList { get { return _calculatedXmlList; } }

        /// <summary>
        /// The delegates are kept in the readonly _callBack field, so they stay alive with the
        /// proxy while the engine holds their function pointers. _actionsEvent starts signalled, so
        /// the first WaitForActions returns at once.
        /// </summary>
        public DiamondProxy()
        {
            // Initialize callback functions
            _callBack = new DiamondCallback
                       {
                           DiamondError = Error,
                           DiamondLogCom = LogCom,
                           DiamondLogline = Log,
                           DiamondPage = Page,
                           DiamondLine = Line,
                           DiamondPrint = Print,
                           DiamondSProgress = StartProgress,
                           DiamondNProgress = NotifyProgress,
                           DiamondEProgress = EndProgress,
                           DiamondGetArg = GetArgument,
                           DiamondEExecution = EndExecution,
                           DiamondXMLP = ParseXml,
                           DiamondXMLV = XmlVariables,
                           DiamondXMLO = XmlOutput,
                           DiamondExecVars = ExecuteVariables
                       };


            _actionsEvent = new ManualResetEvent(true);
            _argumentEvent = new ManualResetEvent(false);
            // An index of -1 means no argument request is pending. GetArgument sets a real index,
            // and SetArgumentValue puts -1 back.
            _argumentIndex = -1;
            _argument = string.Empty;

            
        }

        private readonly DiamondCallback _callBack;

        private DiamondUser _user;

        private ManualResetEvent _actionsEvent;

        private ManualResetEvent _argumentEvent;

        #region Diamond callbacks

        /// <summary>
        /// Any reported error cancels the job through the native CancelJob, after the error is
        /// stored and the client is woken.
        /// </summary>
        public void Error([In, MarshalAs(UnmanagedType.LPWStr)] string reportedError)
        {
            lock (_errors)
            {
                _errors.Add(reportedError);
            }
            _actionsEvent.Set();
            DiamondIntegration.CancelJob(_user.UserId);
        }

        public void LogCom(int level, [In, MarshalAs(UnmanagedType.LPWStr)] string log)
        {
            // Keeps levels up to and including _logLevel: with the default 6, level 6 is logged
            // and level 7 is dropped.
            if (level < _logLevel + 1)
            {
                AddLogLine(log);
            }
        }

        public void Log(int level, string logLine, int fileType, string file)
        {
            if (_showScriptLines)
            {
                AddLogLine(logLine);
            }
        }

        public void Print([MarshalAs(UnmanagedType.I4)] int size, IntPtr data)
        {
            if (_showPrint)
            {
                // size is taken as a count of UTF-16 characters, so the engine must pass
                // characters rather than bytes.
                AddLogLine(Marshal.PtrToStringUni(data, size));
            }
        }

        public void Page()
        {
        }

        public void Line([MarshalAs(UnmanagedType.I4)] int numberOfLines)
        {
            lock (_logInfo)
            {
                for (int i = 0; i < numberOfLines; i++)
                {
                    // We have to insert the blank lines before the last printed line.
                    // This is when the writing of the actual log is handled.
                    _logInfo.Insert(0, "\n");
                }
            }
            _actionsEvent.Set();
        }

        public void StartProgress()
        {
            _progressPosition = 0;
            _progressEnd = 0;
            // -1 lies outside the 0..20 range of relative positions, so the first NotifyProgress
            // after this counts as a change and wakes the client.
            _previousRelativePosition = -1;
        }

        public void NotifyProgress([MarshalAs(UnmanagedType.U4)] int position, [MarshalAs(UnmanagedType.U4)] int previousPosition, [MarshalAs(UnmanagedType.U4)] int totalSize)
        {
            // A position of 0 starts a new pass, so the bucket memory is cleared and bucket 0
            // wakes the client again.
            if (position == 0)
                _previousRelativePosition = -1;
            _progressPosition = position;
            _progressEnd = totalSize;
            // calculate preview position depending on the total size, to avoid 
            // progress bar flicker
            int tmpPos = totalSize > 10000000 ? position / (totalSize / 20) : (20 * position) / totalSize;
            // tmpPos maps position onto 0..20. With totalSize 1000 and position 250 it is
            // 20*250/1000 = 5. Above 10,000,000 the total is divided first, which keeps
            // 20*position within int range: with totalSize 200,000,000 and position 100,000,000 it
            // is 100,000,000/10,000,000 = 10. The client is woken only when the bucket changes,
            // not on every call.
            if (tmpPos != _previousRelativePosition)
            {
                _previousRelativePosition = tmpPos;
                _actionsEvent.Set();
            }
        }

        public void EndProgress()
        {
            _progressPosition = _progressEnd;
        }

        public string GetArgument([MarshalAs(UnmanagedType.I4)] int argumentIndex)
        {
            // Blocks the engine's calling thread with no timeout until SetArgumentValue or
            // CancelJob sets _argumentEvent. The index is published before the client is woken, so
            // the client can see which argument is wanted. When no job is running, the method
            // returns the last stored argument without waiting.
            if (IsRunning)
            {
                _argumentEvent.Reset();
                _argumentIndex = argumentIndex;
                _actionsEvent.Set();
                _argumentEvent.WaitOne(-1, true);
            }

            return _argument;
        }

        #endregion

        public void Execute(string jobData, string jobName, bool showInfo)
        {
            _showInfo = showInfo;
            // A new DiamondUser registers the callback table and supplies this job's id.
            // _isRunning is set before the job starts, so callbacks that arrive at once, such as
            // GetArgument, already see a running job.
            _user = new DiamondUser(_callBack);
            _isRunning = true;
            DiamondIntegration.ExecuteJob(_user.UserId, jobData, jobName);
        }

        /// <summary>
        /// Besides cancelling in the engine, this sets both events, releasing a GetArgument blocked
        /// on the engine thread and a client waiting in WaitForActions.
        /// </summary>
        public void CancelJob()
        {
            DiamondIntegration.CancelJob(_user.UserId);
            _argumentEvent.Set();
            _actionsEvent.Set();
        }

        /// <summary>
        /// Called by the engine when the job ends. The finally block clears _isRunning before
        /// waking the client, so later WaitForActions calls return without waiting. It then holds
        /// the engine thread up to 10 seconds for SetTablesReceived before disposing the user,
        /// which also sets the finished event.
        /// </summary>
        public void EndExecution(int status)
        {
            try
            {
                _status = status;
            }
            catch (Exception ex)
            {
                lock (_errors)
                {
                    _errors.Add("Error updating diamond progress bar");
                    _errors.Add(ex.ToString());
                }
            }
            finally
            {
                _isRunning = false;
                _actionsEvent.Set();

                WaitTablesReceived();

                _user.Dispose();
                _user = null;
            }
        }

        /// <summary>
        /// Releases the wait of up to 10 seconds in EndExecution, letting it unregister the user.
        /// </summary>
        public void SetTablesReceived()
        {
            _tablesReceivedEvent.Set();
        }

        /// <summary>
        /// PARS and PARAM requests are not handled. Error records the message and cancels the job,
        /// and the catch keeps only the exception text if that path throws.
        /// </summary>
        public void ParseXml([In, MarshalAs(UnmanagedType.LPWStr)] string xml)
        {
            try
            {
                // We need to cancel de Job because if we don't there are some problems 
                // with the EndExecution mechanism
                // The user should not be able to Dispose the event because this user is in use

                Error("Canceling Job - PARS/PARAM not supported.");
            }
            catch (Exception ex)
            {
                lock (_errors)
                {
                    _errors.Add(ex.ToString());
                    _errors.Add("Error parsing diamond xml");
                }
                _actionsEvent.Set();
            }
        }

        /// <summary>
        /// Handled the same way as ParseXml: the request becomes an error that cancels the job.
        /// </summary>
        public void XmlVariables(string xml)
        {
            try
            {
                // We need to cancel de Job because if we don't there are some problems 
                // with the EndExecution mechanism
                // The user should not be able to Dispose the event because this user is in use

                Error("Canceling Job - XmlVariables not supported.");
            }
            catch (Exception ex)
            {
                lock (_errors)
                {
                    _errors.Add(ex.ToString());
                    _errors.Add("Error parsing diamond xml");
                }
                _actionsEvent.Set();
            }
        }

        /// <summary>
        /// Each table in the output XML is calculated through DiamondInterop and appended to
        /// CalculatedXmlList, and a null or empty result is logged and skipped. COM failures go to
        /// the log and other failures to Errors. The finally block wakes the client and continues
        /// the job in every case, including a null or empty xml.
        /// </summary>
        public void XmlOutput(string xml)
        {
            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    var di = new DiamondInterop(xml);
                    var count = di.CountTables();
                    for (int i = 0; i < count; i++)
                    {
                        var res = di.GetCalculatedContent(i);
                        if (string.IsNullOrEmpty(res))
                        {
                            this.AddLogLine("Error calculating table, ignoring result");
                        }
                        else
                        {
                            _calculatedXmlList.Add(res);
                        }
                    }
                }
            }
            catch (COMException ex)
            {
                lock (_logInfo)
                {
                    _logInfo.Add(ex.ToString());
                    _logInfo.Add(string.Format(CultureInfo.InvariantCulture, "Error Code: {0}", ex.ErrorCode));
                    _logInfo.Add("Error parsing diamond xml");
                }
            }
            catch (Exception ex)
            {
                lock (_errors)
                {
                    _errors.Add(ex.ToString());
                    _errors.Add("Error parsing diamond xml");
                }
            }
            finally
            {
                _actionsEvent.Set();
                DiamondIntegration.ContinueJob(_user.UserId);
            }
        }

        public string ExecuteVariables(string path)
        {
            var value = string.Empty;
            try
            {
                var url = string.Format(CultureInfo.InvariantCulture, "ipc://{0}/{1}", _processID, _guid);
                var handler = (Activator.GetObject(typeof(IDiamondBridge), url)) as IDiamondBridge;
                value = handler.GetVar(path);
            }
            catch (Exception ex)
            {
                lock (_errors)
                {
                    _errors.Add(ex.Message);
                }
            }

            return value;
        }
        
        /// <summary>
        /// Returns true when _actionsEvent was signalled and false when the timeout passed. When no
        /// job is running it returns true without waiting. The event is reset after every wait, so
        /// the next call waits for new activity.
        /// </summary>
        public  bool WaitForActions(int timeout)
        {
            bool timedOut = true;

            if (IsRunning)
            {
                timedOut = _actionsEvent.WaitOne(timeout, true);
                _actionsEvent.Reset();
            }

            return timedOut;
        }

        /// <summary>
        /// This, Pause and ResumeExecution act on the current user. They need Execute to have run
        /// and EndExecution not yet to have cleared _user.
        /// </summary>
        public  void AcknowledgeError()
        {
            DiamondIntegration.AcknowledgeError(_user.UserId);
        }

        /// <summary>
        /// Null becomes an empty string. Clearing the index first shows the client the request is
        /// answered before the blocked GetArgument is released.
        /// </summary>
        public void SetArgumentValue(string argument)
        {
            _argumentIndex = -1;
            if (string.IsNullOrEmpty(argument))
                _argument = string.Empty;
            else
                _argument = argument;
            _argumentEvent.Set();
        }

        private string _argument;

        private int _argumentIndex;
        public int ArgumentIndex { get { return _argumentIndex; } }

        private void AddLogLine(string line)
        {
            // Lines starting with [INFO] set InfoSeen even when showInfo keeps them out of the
            // log.
            if(line.StartsWith("[INFO]", StringComparison.Ordinal))
            {
                _infoSeen = true;
                if (!_showInfo) return;
            }
            lock (_logInfo)
            {
                _logInfo.Insert(0, line);
            }
            _actionsEvent.Set();
        }

        public static void SetFinished()
        {
            _finishedEvent.Set();
        }

        public static bool WaitFinished(int timeout)
        {
            return _finishedEvent.WaitOne(timeout, true);
        }

        public static void WaitTablesReceived()
        {
            _tablesReceivedEvent.WaitOne(10000, true);
        }

        public void Pause()
        {
            DiamondIntegration.PauseJob(_user.UserId);
        }

        public void ResumeExecution()
        {
            DiamondIntegration.EndPauseJob(_user.UserId);
        }

        public bool InfoSeen { get { return _infoSeen; } }
        #endregion

        /// <summary>
        /// Obtains a lifetime service object to control the lifetime
        /// policy for this instance.
        /// </summary>
        [SecurityPermissionAttribute (SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            // Without an infinite lease, remoting would disconnect the singleton once its lease
            // ran out between client calls.
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial) 
            {
                // Lease will never expire
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        #region IDisposable implementation

        private bool disposed_;
        #endregion
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;

                if (disposing)
                {
                    if (_user != null)
                    {
                        _user.Dispose();
                        _user = null;
                    }
                    if (_actionsEvent != null)
                    {
                        _actionsEvent.Close();
                        _actionsEvent = null;
                    }
                    if (_argumentEvent != null)
                    {
                        _argumentEvent.Close();
                        _argumentEvent = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DiamondProxy()
        {
            Dispose(false);
        }
    }
}
