/*
 * Runs a batch of exportables through a set of per-item export strategies and feeds every non-null
 * result into one document creator, so the batch ends up as one document. Settings defined on the
 * first exportable are copied into the export service's current settings before the run. When
 * progress is shown, events are raised around the work, and a finally block always ends them.
 * After Export, callers use Save or Show, which pass straight to the creator.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class DocumentExportStrategy : IDocumentExportStrategy
    {
        #region Fields
        private IDocumentCreator _creator;
        private readonly ICollection<IExportStrategy> _strategies;
        private bool disposed_;
        #endregion
        
        #region Construction
        public DocumentExportStrategy(ICollection<IExportStrategy> strategies, IDocumentCreator creator)
        {
            _strategies = strategies;
            _creator = creator;
        }
        #endregion
        
        public ICollection<IExportStrategy> Strategies
        {
            get { return _strategies; }
        }

        /// <summary>
        /// When the export page-split setting is on, each strategy result after the first starts on
        /// a new page.
        /// </summary>
        protected virtual bool HasPagePerStrategy
        {
            get
            {
                return ExportService.Instance.CurrentSettings.ExportPageSplit;
            }
        }

        #region IExportStrategy Members


        public bool CanExport(IExportable exportItem)
        {
            return true;
        }

        public IDocumentCreator Creator
        {
            set
            {
                _creator = value;
            }

            get { return _creator; }
        }

        public bool Export(IList<IExportable> exportList)
        {
            if (exportList == null) throw new ArgumentNullException("exportList");
            
            // Only the first item's explicitly defined index, sheet type and signature type
            // settings are applied, and they then hold for the whole batch.
            if (exportList.Count > 0)
            {
                if (exportList[0].ExportSettings.DefinedIndex)
                {
                    ExportService.Instance.CurrentSettings.ExportGenerateIndex = exportList[0].ExportSettings.UseIndex;
                }
                if (exportList[0].ExportSettings.DefinedSheetType)
                {
                    ExportService.Instance.CurrentSettings.ExportSheetType = exportList[0].ExportSettings.SheetType;
                }
                if (exportList[0].ExportSettings.DefinedSigType)
                {
                    ExportService.Instance.CurrentSettings.ExportSigType = exportList[0].ExportSettings.SigType;
                }
            }
            // One tick comes after setup and one per item and strategy pair; for example, 3 items
            // and 2 strategies give a total of 8 and ticks 1 through 7.
            int total = (exportList.Count * _strategies.Count) + 2;
            int current = 0 ;
            bool showProgress = ShowProgress(exportList.Count);
            if (showProgress) WorkManager.Instance.RaisePrepareProgress("export.result");
            try // the progress ends also when the export fails
            {
            // The creator is initialized and given a first page before any item is added.
            Creator.Initialize();
            Creator.NewPage();
            bool newPage = false;
            if (showProgress)
            {
                WorkManager.Instance.RaiseProgressEvent("export.result", ++current, total);
            }

            foreach (IExportable exportItem in exportList)
            {
                Logger.Instance.Debug(@"{1} - Starting exporting '{0}'", exportItem.LongDisplayName, DateTime.Now.ToString("HH:mm:ss"));
                // Switches the creator to this item's template before any of its strategies run.
                Creator.InitializeExport(exportItem);

                foreach (IExportStrategy strategy in _strategies)
                {
                    if (strategy != null && strategy.CanExport(exportItem))
                    {
                        // newPage records that an earlier strategy produced output, so a break
                        // goes only between results and never before the first one. The Excel
                        // chart strategy still clears the flag but gets no page of its own.
                        if (newPage && HasPagePerStrategy)
                        {
                            // Add pages for everything except the Excel chart strategy.
                            if (!(strategy is ExcelChartStrategy))
                            {
                                Creator.NewPage();
                            }
                            newPage = false;
                        }

                        // Strategies run with no navigation service. A null result adds nothing
                        // for this item and leaves the page flag unchanged.
                        object result = strategy.Export(null, exportItem);

                        if (result != null)
                        {
                            // Failures in Add are reported by the creator itself, as the CSV
                            // creator does, and do not stop the loop.
                            Creator.Add(result, exportItem);
                            newPage = true;
                        }
                    }
                    if (showProgress)
                    {
                        WorkManager.Instance.RaiseProgressEvent("export.result", ++current, total);
                    }
                }
            }

            Creator.Finish();
            }
            finally
            {
            if (showProgress)
            {
                WorkManager.Instance.RaiseProgressEnd("export.result");
            }
            }
            // Returns true whenever the run completes. An exception from a strategy or the creator
            // propagates after progress has been ended.
            return true;
        }
        private bool ShowProgress(int count)
        {
            bool show = true;
            // A single item exported to HTML without an index runs without progress events.
            if (count == 1 && Creator is HtmlDocumentCreator && !ExportService.Instance.CurrentSettings.ExportGenerateIndex)
            {
                show = false;
            }
            return show;
        }
        /// <summary>
        /// Produces no result of its own; the work happens in Export over a list.
        /// </summary>
        public virtual object Export(INavigationService navigationService, IExportable exportItem)
        {
            return null;
        }

        public void Save(string fileName)
        {
            Creator.Save(fileName);
        }

        public void Show()
        {
            Creator.Show();
        }
        #endregion IExportStrategy Members

        #region IDisposable Members

        /// <summary>
        /// Runs only once, and disposes each non-null child strategy only on an explicit Dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;

                // Dispose the managed resources here.
                if (disposing)
                {
                    foreach (IExportStrategy strategy in _strategies)
                    {
                        if (strategy != null)
                        {
                            strategy.Dispose();
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DocumentExportStrategy()
        {
            Dispose(false);
        }

        #endregion
    }
}
