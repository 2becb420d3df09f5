/*
 * Tests two screen rules: how ExportSettings reads a result's action, format, path and flags into
 * its properties, and whether a Template's colours come back unchanged after being written to a
 * template file and read again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraLayout;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>
    /// The rules the screens rest on: a result's export settings, template colours kept in a template file, preference validation.
    /// </summary>
    [TestClass]
    public class ScreenRuleTests
    {
        [TestMethod]
        public void ExportSettingsFollowTheResultsExportElement()
        {
            // Called before any ExportSettings is built, so each constructor call below runs
            // against the program settings it sets up.
            ResultTests.ProgramSettings();
            // The fourth argument "true" is what turns UseIndex on; "save" with a path gives
            // ToFile.
            var toFile = new ExportSettings("save", "csv", Path.Combine(Path.GetTempPath(), "out.csv"), "true", null, null);
            Assert.IsTrue(toFile.ToFile && toFile.UseIndex && toFile.Type == EExportType.Csv);
            // The assertion message means this check assumes Excel is absent on the test machine.
            var excelMissing = new ExportSettings("open", "xls", null, null, null, null);
            Assert.AreEqual(EExportType.None, excelMissing.Type, "Excel export is refused when Excel is not installed");
            // "open" still sets ToNvision even though the type was refused.
            Assert.IsTrue(excelMissing.ToNvision);
            // An unknown format name falls back to EExportType.None.
            Assert.AreEqual(EExportType.None, new ExportSettings("save", "nonsense", Path.Combine(Path.GetTempPath(), "out"), null, null, null).Type);
        }

        [TestMethod]
        public void TemplateFileKeepsColours()
        {
            // A random file name keeps parallel or repeated runs from reading each other's files.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".nvt");
            var template = new Template { TitleFontColor = Color.Red, BackgroundColor = Color.FromArgb(10, 20, 30), AlternateBackgroundColor = Color.Yellow };
            try
            {
                Assert.IsTrue(TemplateIO.SaveTemplateToFile(path, template));
                Template read;
                Assert.IsTrue(TemplateIO.GetTemplateFromPath(path, out read));
                // Colours are compared by ToArgb because Color equality also compares how a colour
                // was named, so Color.Red and the same ARGB read back would differ.
                Assert.AreEqual(Color.Red.ToArgb(), read.TitleFontColor.ToArgb());
                Assert.AreEqual(Color.FromArgb(10, 20, 30).ToArgb(), read.BackgroundColor.ToArgb());
                Assert.AreEqual(Color.Yellow.ToArgb(), read.AlternateBackgroundColor.ToArgb());
            }
            finally
            {
                // Runs even after a failed assertion; File.Delete does not throw when the file was
                // never written.
                System.IO.File.Delete(path);
            }
        }
    }
}
