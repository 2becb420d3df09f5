/*
 * Collects the text lines of CSV table results into one in-memory list and writes them out as a
 * single UTF-8 file. Callers run Initialize to empty the list, then Add once per table result,
 * then Save to a chosen path or Show. Show saves to a temporary file and opens it with the program
 * registered for the extension. Each added table is followed by four line breaks so that tables
 * stay apart in the file. Outcomes are reported through the base class screen-log helpers.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using System.IO;
using System.Text;
using System.Diagnostics;
using DORVERIO.Developer.Infrastructure.Data.Disk;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class CSVDocumentCreator : DocumentExportCreator
    {
        /// <summary>
        /// Holds every line of every added table, in Add order, until Save writes them; only
        /// Initialize and Dispose empty it.
        /// </summary>
        private readonly List<string> _csvList = new List<string>();
        private const string _extension = "csv";

        public override void Initialize()
        {
            _csvList.Clear();
        }

        public override bool Add(object result, IExportable exportData)
        {
            if (exportData == null) throw new ArgumentNullException("exportData");
            bool success = true;
            try
            {
                // A result that is not a List<string> turns into null here, so the loop in
                // AddTable throws; the catch below then reports it as a failed table and Add
                // returns false.
                AddTable(result as List<string>);
            }
            catch (Exception exp)
            {
                success = false;
                WriteIndividualFailure(EExportType.CSV, "Table", exportData.ShortDisplayName);
                Logger.Instance.Warn("Error saving export");
                Logger.Instance.Warn(exp);
            }
            return success;
        }

        private void AddTable(List<string> dataList)
        {
            foreach (string data in dataList)
            {
                _csvList.Add(data);
            }
            _csvList.Add("\r\n");
            _csvList.Add("\r\n");
            _csvList.Add("\r\n");
            _csvList.Add("\r\n");
        }

        public override void Save(string fileName)
        {
            bool success = false;

            // Adds the .csv extension if it is missing, and removes any existing file at that
            // location before the writer is created.
            fileName = PrepareSaveLocation(fileName, _extension);

            StreamWriter sw = DiskHelper.CreateWriteFile(fileName, Encoding.UTF8);
            try
            {
                // A null writer leaves success false, so the save is reported as failed and
                // nothing is written.
                if (sw != null)
                {
                    success = true;
                    foreach (string item in _csvList)
                    {
                        // Stops at the first line that fails to write, and the whole save is
                        // reported as failed.
                        if (!DiskHelper.Write(sw, item))
                        {
                            success = false;
                            break;
                        }
                    }
                }
            }
            finally
            {
                DiskHelper.Close(sw);
            }

            if (success)
            {
                WriteSaveSuccess(EExportType.CSV, fileName);
            }
            else
            {
                WriteSaveFailure(EExportType.CSV, fileName);
            }
        }

        public override void Show()
        {
            string fileName = DiskHelper.RandomTemporaryFile(_extension);
            Save(fileName);

            try
            {
                // An open failure is logged and reported on screen but is not rethrown to the
                // caller.
                Process.Start(fileName);
                WriteOpenSuccess(EExportType.CSV, fileName);
            }
            catch (Exception exp)
            {
                WriteOpenFailure(EExportType.CSV, fileName);
                Logger.Instance.Warn("Error showing export");
                Logger.Instance.Warn(exp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The list is cleared only on an explicit Dispose; the base call then releases its
            // template.
            if (disposing) _csvList.Clear();
            base.Dispose(disposing);
        }
    }
}
