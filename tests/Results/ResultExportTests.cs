using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>Automatic exports to Excel and PowerPoint with charts (the connector job's test writes each format): a result whose settings ask for a file (&lt;tableexport&gt;) is written there when the job ends.</summary>
    [TestClass]
    public class ResultExportTests
    {
        private string _folder;

        private GlobalStateManager _settings;
        private EExportOutputType _outputItems;
        private bool _index, _pageSplit, _embedded;

        /// <summary>Office as found installed (the Office stand-ins), or as not.</summary>
        internal static void OfficeInstalled(bool installed)
        {
            ResultTests.ProgramSettings().ExcelInstalled = StateManager.Instance.GlobalStateManager.PowerPointInstalled = installed;
        }

        [TestInitialize]
        public void Init()
        {
            _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_folder);
            OfficeInstalled(true);
            _settings = StateManager.Instance.GlobalStateManager;
            _outputItems = _settings.ExportOutputItems;
            _index = _settings.ExportGenerateIndex;
            _pageSplit = _settings.ExportPageSplit;
            _embedded = _settings.ExcelEmbeddedChart;
        }

        [TestCleanup]
        public void Cleanup()
        {
            OfficeInstalled(false);
            _settings.ExportOutputItems = _outputItems;
            _settings.ExportGenerateIndex = _index;
            _settings.ExportPageSplit = _pageSplit;
            _settings.ExcelEmbeddedChart = _embedded;
            Directory.Delete(_folder, true);
        }

        // As DiamondJob.ProcessResults does with each table of the engine's output, then at the job's end.
        private string Export(string format, string file, int results = 1)
        {
            string path = Path.Combine(_folder, file);
            for (int i = 0; i < results; i++)
            {
                DiamondResult result = ResultViewTests.Result("<tableexport type=\"save\" format=\"" + format + "\" file=\"" + path + "\" />");
                Assert.IsTrue(result.ExportSettings.ToFile, format);
                ExportService.Instance.AddExternalExport(result);
            }
            Assert.IsTrue(ExportService.Instance.ExportExternalResults(), format);
            return path;
        }

        private IEnumerable<string> Written() { return Directory.GetFiles(_folder, "*", SearchOption.AllDirectories); }

        /// <summary>Two results' tables and charts (as pictures) in one workbook, with its index of both.</summary>
        [TestMethod]
        public void ExcelFileHoldsTheTablesChartsAndIndex()
        {
            _settings.ExportOutputItems = EExportOutputType.TablesAndCharts;
            _settings.ExportGenerateIndex = true;
            _settings.ExcelEmbeddedChart = false;
            string path = Export("xls", "survey", 2);
            string text = System.IO.File.ReadAllText(Written().Single(f => f.StartsWith(path, StringComparison.Ordinal)));
            StringAssert.Contains(text, "Female");
            StringAssert.Contains(text, "55.6");
            Assert.AreEqual(2, text.Split('\n').Count(line => line.StartsWith("Picture", StringComparison.Ordinal)), text);
            StringAssert.Contains(text, "\tTable 2");
            StringAssert.Contains(text, "\tChart 2");

            // The table's temporary file cannot be written: the table fails and the export goes on.
            string temp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TempTable.html");
            System.IO.File.Delete(temp);
            Directory.CreateDirectory(temp);
            try
            {
                _settings.ExportOutputItems = EExportOutputType.TablesOnly;
                System.Threading.Tasks.Task export = System.Threading.Tasks.Task.Run(() => Export("xls", "locked"));
                Assert.IsTrue(export.Wait(30000), "the export ends");
            }
            finally { Directory.Delete(temp); }
        }

        [TestMethod]
        public void PowerPointFileHoldsTheTableAndChartSlides()
        {
            // A slide per strategy, as the Export to PowerPoint menu sets it.
            _settings.ExportOutputItems = EExportOutputType.TablesAndCharts;
            _settings.ExportPageSplit = true;
            string path = Export("ppt", "survey");
            string text = System.IO.File.ReadAllText(Written().Single(f => f.StartsWith(path, StringComparison.Ordinal)));
            StringAssert.Contains(text, "Female");
            StringAssert.Contains(text.Substring(text.IndexOf("Slide\t2", StringComparison.Ordinal)), "Picture\t400x300\tpng ");
        }
    }
}
