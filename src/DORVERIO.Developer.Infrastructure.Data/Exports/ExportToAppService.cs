/*
 * Sends exports directly into their target application instead of a file. Exportables are first
 * collected by export type. Export then runs each type's batch through a document export strategy
 * built for that type and shows the result, wrapping each batch in its own StartExporting and
 * EndExport pair. A static overload does the same for one ready list with explicit settings.
 * Progress and duration go to both the screen log and the debug log.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using System.Globalization;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    internal class ExportToAppService
    {
        #region Fields

        /// <summary>
        /// Holds one list per export type, with items in the order they were added; it is cleared
        /// after each Export.
        /// </summary>
        private readonly Dictionary<EExportType, List<IExportable>> _results =
            new Dictionary<EExportType, List<IExportable>>();

        #endregion

        #region Construction

        #endregion Construction

        #region Public Methods

        /// <summary>
        /// Groups by the item's ExportSettings.Type, so items of the same type end up in the same
        /// document.
        /// </summary>
        public void AddResult(IExportable export)
        {
            List<IExportable> list = null;
            if (_results.ContainsKey(export.ExportSettings.Type))
            {
                list = _results[export.ExportSettings.Type];
            }
            else
            {
                list = new List<IExportable>();
                _results.Add(export.ExportSettings.Type, list);
            }

            list.Add(export);
        }

        public bool Export()
        {
            bool success = true;

            foreach (EExportType type in _results.Keys)
            {
                //
                // Need to start and end export ignoring the index because each 
                // new page could be a new sheet or a new presentation.
                // 
                ExportService.Instance.StartExporting();
                // The Export call comes before the &&, so every type is attempted even after an
                // earlier one failed; the result is true only if all types succeed.
                success = Export(type, _results[type]) && success;
                ExportService.Instance.EndExport();
            }
            // Emptied whether or not the exports succeeded, so the next batch starts fresh.
            _results.Clear();
            return success;
        }
        #endregion Public Methods

        #region Public Static Methods

        public static bool Export(EExportType type, IExportableSettings settings, IList<IExportable> results)
        {
            // Unlike the instance Export, this overload starts exporting with the given settings.
            ExportService.Instance.StartExporting(settings);

            bool success = Export(type, results);

            ExportService.Instance.EndExport();

            return success;
        }
        #endregion

        private static bool Export(EExportType type, IList<IExportable> results)
        {
            bool success = false;
            DateTime start = DateTime.Now;
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "{1} - Starting export direct to {0}",
                                                      type, DateTime.Now.ToString(@"HH:mm:ss")));
            Logger.Instance.Debug("{1} - Starting export direct to {0}", type,
                                  DateTime.Now.ToString(@"HH:mm:ss"));
            // The strategy and its children are disposed when the block ends, after Show has
            // opened the document.
            using (IDocumentExportStrategy exportStrat = ExportStrategyBuilder.FileExport(type))
            {
                success = exportStrat.Export(results);
                if (success)
                {
                    exportStrat.Show();
                }
                else
                {
                    ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture,
                        "Export direct to {0} failed.", type));
                }
            }

            // The duration covers building, exporting and showing, printed in the default TimeSpan
            // format.
            ScreenLogger.Instance.Write(string.Format(CultureInfo.InvariantCulture, "Export took: {0}",
                                                               (DateTime.Now - start).ToString()));
            Logger.Instance.Debug("Export took: {0}", (DateTime.Now - start).ToString());
            return success;
        }
    }
}
