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
    /// <summary>Automatic exports: a result whose settings ask for a file (&lt;tableexport&gt;) is written there when the job ends.</summary>
    [TestClass]
    public class ResultExportTests
    {
        private string _folder;

        [TestInitialize]
        public void Init()
        {
            _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_folder);
            // Office as found installed (the Office stand-ins).
            ResultTests.ProgramSettings().ExcelInstalled = StateManager.Instance.GlobalStateManager.PowerPointInstalled = true;
        }

        [TestCleanup]
        public void Cleanup()
        {
            StateManager.Instance.GlobalStateManager.ExcelInstalled = StateManager.Instance.GlobalStateManager.PowerPointInstalled = false;
            Directory.Delete(_folder, true);
        }

        // As DiamondJob.ProcessResults does with each table of the engine's output, then at the job's end.
        private string Export(string format, string file)
        {
            string path = Path.Combine(_folder, file);
            DiamondResult result = ResultViewTests.Result("<tableexport type=\"save\" format=\"" + format + "\" file=\"" + path + "\" />");
            Assert.IsTrue(result.ExportSettings.ToFile, format);
            ExportService.Instance.AddExternalExport(result);
            Assert.IsTrue(ExportService.Instance.ExportExternalResults(), format);
            return path;
        }

        private IEnumerable<string> Written() { return Directory.GetFiles(_folder, "*", SearchOption.AllDirectories); }

        [TestMethod]
        public void ExcelFileHoldsTheTableSheet()
        {
            string path = Export("xls", "survey");
            string text = System.IO.File.ReadAllText(Written().Single(f => f.StartsWith(path, StringComparison.Ordinal)));
            StringAssert.Contains(text, "Female");
            StringAssert.Contains(text, "55.6");
        }

        [TestMethod]
        public void PowerPointFileHoldsTheTableSlide()
        {
            string path = Export("ppt", "survey");
            string text = System.IO.File.ReadAllText(Written().Single(f => f.StartsWith(path, StringComparison.Ordinal)));
            StringAssert.Contains(text, "Female");
            StringAssert.Contains(text, "55.6");
        }

        [TestMethod]
        public void HtmlFilesHoldTheTable()
        {
            Export("html", "html");
            string page = Written().Single(f => f.EndsWith("Table.htm", StringComparison.OrdinalIgnoreCase) || f.EndsWith("Table.html", StringComparison.OrdinalIgnoreCase));
            StringAssert.Contains(System.IO.File.ReadAllText(page), ">Female</td>");
        }

        [TestMethod]
        public void PdfFileHoldsTheTable()
        {
            string path = Export("pdf", "survey");
            string text = System.IO.File.ReadAllText(Written().Single(f => f.StartsWith(path, StringComparison.Ordinal)));
            StringAssert.Contains(text, "(Female) Tj");
            StringAssert.Contains(text, "(55.6) Tj");
        }
    }
}
