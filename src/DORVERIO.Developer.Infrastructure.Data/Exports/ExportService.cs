/*
 * A single shared instance that keeps export settings per managed thread id, with a nesting count.
 * Nested StartExporting/EndExport pairs on one thread keep the settings until the outermost
 * EndExport. CurrentSettings returns null on a thread that is not between those calls. The service
 * also routes external exports to the file or app services, and holds the default settings given
 * to Init.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class ExportService
    {
        private static readonly ExportService _instance = new ExportService();

        #region Data Members

        /// <summary>
        /// Settings per managed thread id. Every access goes through _syncRoot.
        /// </summary>
        readonly Dictionary<int, IExportableSettings> _currentSettings = new Dictionary<int, IExportableSettings>();
        /// <summary>
        /// Open StartExporting calls per thread id.
        /// </summary>
        readonly Dictionary<int, int> _nestingCounters = new Dictionary<int, int>();
        readonly object _syncRoot = new object();
        readonly ExportToNvisionService _exportToNvision = new ExportToNvisionService();
        readonly ExportToFileService _exportToFile = new ExportToFileService();
        readonly ExportToAppService _exportToApp = new ExportToAppService();

        IExportableSettings _defaultSettings;

        #endregion

        #region Properties

        public IExportableSettings CurrentSettings
        {
            get
            {
                IExportableSettings retVal = null;
                var threadId = Thread.CurrentThread.ManagedThreadId;
                lock (_syncRoot)
                {
                    if (_currentSettings.ContainsKey(threadId))
                    {
                        retVal = _currentSettings[threadId];
                    }
                }
                return retVal;
            }
        }

        public IExportableSettings DefaultSettings
        {
            get { return _defaultSettings; }
        }

        public ExportToNvisionService ExportToNvision
        {
            get { return _exportToNvision; }
        }

        public static ExportService Instance
        {
            get { return _instance; }
        }
        #endregion

        #region Constructors

        private ExportService()
        {
        }

        #endregion

        #region Public Methods

        public void Init(IExportableSettings settings)
        {
            _defaultSettings = settings;
        }

        public void StartExporting()
        {
            // Uses new ExportableSettings rather than DefaultSettings.
            StartExporting(new ExportableSettings());
        }

        public void StartExporting(IExportableSettings settings)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            lock (_syncRoot)
            {
                if (!_nestingCounters.ContainsKey(threadId))
                {
                    _nestingCounters.Add(threadId, 0);
                }
                // A nested start on the same thread raises the count and replaces that thread's
                // settings. The earlier settings are not restored when the inner call ends.
                _nestingCounters[threadId]++;

                if (_currentSettings.ContainsKey(threadId))
                {
                    _currentSettings[threadId] = settings;
                }
                else
                {
                    _currentSettings.Add(threadId, settings);
                }
            }
        }

        public void EndExport()
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            lock (_syncRoot)
            {
                // EndExport with no matching start on this thread does nothing.
                if (_nestingCounters.ContainsKey(threadId))
                {
                    _nestingCounters[threadId]--;
                    // Example: two starts set the count to 2. The first EndExport drops it to 1
                    // and keeps the settings. The second drops it to 0 and removes both entries.
                    if (_nestingCounters[threadId] <= 0 && _currentSettings.ContainsKey(threadId))
                    {
                        _nestingCounters.Remove(threadId);
                        _currentSettings.Remove(threadId);
                    }
                }
            }
        }

        public void AddExternalExport(IExportable export)
        {
            if (export == null) throw new ArgumentNullException("export");

            // ToFile takes precedence over ToApp. An export with neither flag is ignored.
            if (export.ExportSettings.ToFile)
            {
                _exportToFile.AddResult(export);
            }
            else if (export.ExportSettings.ToApp)
            {
                _exportToApp.AddResult(export);
            }
        }

        public bool ExportExternalResults()
        {
            // Both exports run before the results are combined, so the app export still happens
            // when the file export returns false.
            var outputResult = _exportToFile.Export();
            var appResult = _exportToApp.Export();
            return outputResult && appResult;
        }

        /// <summary>
        /// Sends the given results straight to ExportToAppService without using the queued results.
        /// </summary>
        public static bool ExportExternalResults(EExportType type, IExportableSettings settings, IList<IExportable> results)
        {
            return ExportToAppService.Export(type, settings, results);
        }

        #endregion
    }
}
