/*
 * Queues results whose template displays as Nvision, renders each one into an HtmlGrid through an
 * HTML DocumentExportStrategy, keeps that strategy for GetDisplayGrid, and calls any listener when
 * rendering ends. A result moves from the _results queue to _currentResults while it renders. If
 * it is removed mid-render, it is flagged in _removingCurrentResult so that its strategy and
 * listener are not kept. Export renders the first queued result on the calling thread, then drains
 * the rest on thread-pool work items or synchronously. Each pass runs inside
 * StartExporting/EndExport so that CurrentSettings exists on that thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using WebBrowser = System.Windows.Forms.WebBrowser;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class ExportToNvisionService
    {
        #region Data Members

        /// <summary>
        /// Results waiting to be rendered, taken first in, first out by NextResult.
        /// </summary>
        readonly List<IExportable> _results = new List<IExportable>();
        /// <summary>
        /// Grid created in AddResult. GetGrid removes it from here when rendering starts.
        /// </summary>
        readonly Dictionary<IExportable, HtmlGrid> _resultToGrid = new Dictionary<IExportable, HtmlGrid>();
        /// <summary>
        /// Strategy of each rendered result, read by GetDisplayGrid.
        /// </summary>
        readonly Dictionary<IExportable, DocumentExportStrategy> _resultToStrategy = new Dictionary<IExportable, DocumentExportStrategy>();
        /// <summary>
        /// Results taken from the queue and not yet finished.
        /// </summary>
        readonly List<IExportable> _currentResults = new List<IExportable>();
        /// <summary>
        /// Results removed while they were rendering.
        /// </summary>
        readonly List<IExportable> _removingCurrentResult = new List<IExportable>();
        /// <summary>
        /// At most one listener per result. It is invoked and removed once rendering completes.
        /// </summary>
        readonly Dictionary<IExportable, ExportListener> _listeners = new Dictionary<IExportable, ExportListener>();
        /// <summary>
        /// Threads currently inside Export or ExportAsync, which CleanUp aborts.
        /// </summary>
        readonly List<Thread> _activeThreads = new List<Thread>();

        #endregion

        #region Public Methods

        public WebBrowser GetDisplayGrid(INavigationService navigationService, IExportable result)
        {
            WebBrowser retVal = null;
            // Returns null until the result has been rendered.
            if (_resultToStrategy.ContainsKey(result))
            {
                // The using block disposes the stored strategy after the browser grid has been
                // taken from its HTML creator.
                using (var strategy = _resultToStrategy[result])
                {
                    var htmlCreator = strategy.Creator as HtmlDocumentCreator;
                    retVal = htmlCreator.GetHtmlGrid(navigationService);
                }
            }

            return retVal;
        }

        public void CleanUp()
        {
            foreach (Thread thread in _activeThreads)
            {
                thread.Abort();
            }
        }

        public void AddListener(INavigationService navigationService, IExportable result, ExportListener listener)
        {
            // Only the first listener for a result is kept. If the result is rendering, the
            // listener waits for Export to invoke it. Otherwise AddResult queues the result.
            if (!_listeners.ContainsKey(result))
            {
                _listeners.Add(result, listener);
                if (ProcessingResult(result)) return;

                AddResult(navigationService, result);
            }
        }

        public bool AddResult(INavigationService navigationService, IExportable result)
        {
            if (result == null) throw new ArgumentNullException("result");

            var success = false;
            // A result that is already queued returns false and changes nothing.
            if (!ResultQueued(result))
            {
                // Results that do not display as Nvision are marked loaded at once, and the method
                // returns false.
                if (result.Template.DefaultDisplayType == ExportDisplayType.Nvision)
                {
                    result.IsLoaded = false;
                    _results.Add(result);

                    HtmlGrid grid = new HtmlGrid(navigationService, true, true);
                    try
                    {
                        grid.IsAlternating = result.Template.IsAlternating;
                        grid.IsInline = result.Template.IsInline;

                        _resultToGrid.Add(result, grid);
                        // Starts processing of the whole queue, including this result.
                        Export();

                        success = true;
                    }
                    finally
                    {
                        if (!success) grid.Dispose();
                    }
                }
                else
                {
                    result.IsLoaded = true;
                }
            }

            return success;
        }

        public void RemoveResult(IExportable result)
        {
            // A result that is rendering is flagged so that Export does not store its strategy or
            // call its listener.
            if (ProcessingResult(result))
            {
                SetRemoving(result);
            }

            if (ResultQueued(result))
            {
                _results.Remove(result);
            }

            if (_resultToGrid.ContainsKey(result))
            {
                _resultToGrid[result].Dispose();
                _resultToGrid.Remove(result);
            }

            if (_resultToStrategy.ContainsKey(result))
            {
                _resultToStrategy[result].Dispose();
                _resultToStrategy.Remove(result);
            }

            if (_listeners.ContainsKey(result))
            {
                _listeners.Remove(result);
            }
        }

        public void RemoveResults(ICollection<IExplorerNode> results)
        {
            if (results == null) throw new ArgumentNullException("results");

            foreach (IExplorerNode node in results)
            {
                // Each node must be an IExportable, or the cast throws.
                var result = (IExportable)node;
                RemoveResult(result);
            }
        }

        public void Export()
        {
            Export(true);
        }

        public void Export(bool isAsync)
        {
            // Registering the thread lets CleanUp abort it while the export runs.
            _activeThreads.Add(Thread.CurrentThread);

            ExportService.Instance.StartExporting();

            //export at least the first result - because we wait for it to complete synchronously/blocking when we're running asynchronously
            ExportOneResult();
            ExportService.Instance.EndExport();

            _activeThreads.Remove(Thread.CurrentThread);

            if (isAsync)
            {
                //user threads to export each one of the pages
                for (int i = 0; i < _results.Count; i++)
                {
                    ThreadPool.QueueUserWorkItem(Process);
                    
                }
            }
            else
            {
                ExportService.Instance.StartExporting();
                ExportAsync();
                ExportService.Instance.EndExport();
            }
        }

        private void Process(object callback)
        {
            ExportAsync();
        }


        public async Task LongRunningOperationAsync()
        {
            // Renders a single result on a thread pool thread. That thread gets no StartExporting
            // call here.
            Task<bool> myTask = Task.Run(() => ExportOneResult());
            bool ret = await myTask;
        }


        public bool ExportOneResult()
        {
            //get next result to process
            IExportable obj = NextResult;
            if (obj == null) return false;

            //Process result
            Export(obj);

            // If the result was removed while rendering, any strategy stored for it is disposed
            // and dropped.
            if (IsRemoving(obj) && _resultToStrategy.ContainsKey(obj))
            {
                //cleanup non-needed page strategy
                _resultToStrategy[obj].Dispose();
                _resultToStrategy.Remove(obj);
            }

            //mark that we finished processing object
            Finished(obj);

            return true;
        }

        #endregion

        #region Helper Methods

        private void ExportAsync()
        {
            _activeThreads.Add(Thread.CurrentThread);

            ExportService.Instance.StartExporting();

            while (ExportOneResult()) ;

            ExportService.Instance.EndExport();

            _activeThreads.Remove(Thread.CurrentThread);
        }

        private void Export(IExportable result)
        {
            DateTime start = DateTime.Now;

            // GetGrid removes the grid from _resultToGrid, so it passes to the new strategy. It
            // returns null if no grid is stored.
            DocumentExportStrategy strategy = ExportStrategyBuilder.HtmlExport(GetGrid(result));
            // Needs CurrentSettings, which is only set between StartExporting and EndExport on
            // this thread.
            ExportService.Instance.CurrentSettings.ExportGenerateIndex = false;
            strategy.Export(new List<IExportable> { result });
            if (!IsRemoving(result))
            {
                // Re-rendering a result replaces its stored strategy with the new one.
                if (_resultToStrategy.ContainsKey(result))
                {
                    _resultToStrategy[result] = strategy;
                }
                else
                {
                    _resultToStrategy.Add(result, strategy);
                }

                IExportable key = result;
                if (_listeners.ContainsKey(key))
                {
                    _listeners[key].Invoke();
                    _listeners.Remove(key);
                }
            }
            Logger.Instance.Debug("Export took: {0}", (DateTime.Now - start).ToString());

            // Set even when the result was removed during rendering.
            result.IsLoaded = true;
        }

        private HtmlGrid GetGrid(IExportable result)
        {
            HtmlGrid grid = null;
            if (_resultToGrid.ContainsKey(result))
            {
                grid = _resultToGrid[result];
                _resultToGrid.Remove(result);
            }
            return grid;
        }

        private bool ResultQueued(IExportable result)
        {
            return _results.Contains(result);
        }

        private bool ProcessingResult(IExportable result)
        {
            return _currentResults.Contains(result);
        }

        private IExportable NextResult
        {
            get
            {
                IExportable retVal = null;
                // Locks only the queue while taking its first item.
                lock (_results)
                {
                    if (_results.Count > 0)
                    {
                        retVal = _results[0];
                        _results.RemoveAt(0);
                    }
                }
                // Runs even when the queue was empty, in which case null is added.
                _currentResults.Add(retVal);
                return retVal;
            }
        }

        private bool IsRemoving(IExportable result)
        {
            return _removingCurrentResult.Contains(result);
        }

        private void SetRemoving(IExportable result)
        {
            _removingCurrentResult.Add(result);
        }

        private void Finished(IExportable result)
        {
            // Clears both the removal flag and the in-progress mark once rendering is done.
            if (_removingCurrentResult.Contains(result))
            {
                _removingCurrentResult.Remove(result);
            }
            if (_currentResults.Contains(result))
            {
                _currentResults.Remove(result);
            }
        }

        #endregion
    }
}
