/*
 * Wraps a chart export creator so that one exportable item is exported by having the creator add
 * its images and then handing back the creator's Result. CanExport decides from the current global
 * export settings whether an item qualifies, and disposing the strategy disposes the creator.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class ChartExportStrategy : IChartExportStrategy
    {
        private readonly IChartExportCreator _creator;

        public IChartExportCreator Creator
        {
            get { return _creator; }
        }

        public ChartExportStrategy(IChartExportCreator creator)
        {
            _creator = creator;
        }

        public bool Export(IList<IExportable> exportList)
        {
            return false;
        }

        public virtual object Export(INavigationService navigationService, IExportable exportItem)
        {
            Creator.AddImages(navigationService, exportItem);
            return Creator.Result;
        }

        public bool CanExport(IExportable exportItem)
        {
            if (exportItem == null)
                throw new ArgumentNullException("exportItem");

            // Every item passes unless the output setting is AllTables; under AllTables only items
            // whose current export type is Chart pass, so a table-type item then returns false.
            return (ExportService.Instance.CurrentSettings.ExportOutputItems != EExportOutputType.AllTables || exportItem.CurrentExportType == ExportDisplayType.Chart);
        }

        #region IDisposable

        /// <summary>
        /// The disposed_ flag turns repeat calls into no-ops; the creator is disposed only on an
        /// explicit Dispose, not from the finalizer path where disposing is false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_creator != null)
                        _creator.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        ~ChartExportStrategy()
        {
            Dispose(false);
        }
        private bool disposed_ = false;
        #endregion
    }
}
