/*
 * Writes exports to files, batching them so that all exportables of one type aimed at the same
 * path go into one document. AddResult sorts items into a lookup by type and then by path. Export
 * then builds a document export strategy per batch, runs the batch through it and saves the result
 * to that path, wrapping each batch in its own StartExporting and EndExport pair. The timing and
 * outcome of each batch go to both the screen log and the debug log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    internal class ExportToFileService
    {
        #region Fields

        /// <summary>
        /// Maps export type to target path to items, with items kept in the order they were added.
        /// </summary>
        private readonly Dictionary<EExportType, Dictionary<string, List<IExportable>>> _results =
            new Dictionary<EExportType, Dictionary<string, List<IExportable>>>();

        #endregion

        #region Construction

        #endregion Construction

        #region Public Methods

        public void AddResult(IExportable export)
        {
            Dictionary<string, List<IExportable>> dictionary = null;
            if (_results.ContainsKey(export.ExportSettings.Type))
            {
                dictionary = _results[export.ExportSettings.Type];
            }
            else
            {
                dictionary = new Dictionary<string, List<IExportable>>();
                _results.Add(export.ExportSettings.Type, dictionary);
            }

            List<IExportable> list = null;
            // Paths are compared exactly, so paths that differ only in case or form become
            // separate batches.
            if (dictionary.ContainsKey(export.ExportSettings.Path))
            {
                list = dictionary[export.ExportSettings.Path];
            }
            else
            {
                list = new List<IExportable>();
                dictionary.Add(export.ExportSettings.Path, list);
            }

            list.Add(export);
        }

        public bool Export()
        {
            bool success = true;

            foreach (EExportType type in _results.Keys)
            {
                foreach (string path in _results[type].Keys)
                {
                    //
                    // Need to start and end export ignoring the index because each 
                    // new page could be a new sheet or a new presentation.
                    // 
                    DateTime start = DateTime.Now;
                    ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture,"{2} - Starting export to {0} file to {1}",type, path, DateTime.Now.ToString(@"HH:mm:ss")));
                    Logger.Instance.Debug("{2} - Starting export to {0} file to {1}",type, path, DateTime.Now.ToString(@"HH:mm:ss"));
                    ExportService.Instance.StartExporting();
                    using (IDocumentExportStrategy exportStrat = ExportStrategyBuilder.FileExport(type))
                    {
                        // A failed batch is not saved, but the remaining batches still run and the
                        // overall result becomes false.
                        bool exported = exportStrat.Export(_results[type][path]);
                        success = exported && success;
                        if (exported)
                        {
                            exportStrat.Save(path);
                        }
                        else
                        {
                            ScreenLogger.Instance.Write("Export to File failed.");
                        }
                    }
                    // The duration is shown as hours, minutes and seconds.
                    ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture,"Export took: {0}", (DateTime.Now - start).ToString(@"hh\:mm\:ss")));
                    Logger.Instance.Debug("Export took: {0}", (DateTime.Now - start).ToString(@"hh\:mm\:ss"));
                    ExportService.Instance.EndExport();
                }
            }
            // All batches are dropped after the run, whether or not they succeeded.
            _results.Clear();
            return success;
        }
        #endregion Public Methods
    }
}
