using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    [TestClass]
    public class ResultTests
    {
        // The program's template default is the application itself, whose progress subscriber needs the main window: its factory default here.
        private class FactoryTemplate : ITemplateDefault { public string TemplatePath { get { return string.Empty; } } }

        /// <summary>
        /// The program's export settings, as DORVERIOProcessorApplication.Initialize gives them to the export service (the user settings
        /// of the test run), with export pages in the temporary folder.
        /// </summary>
        internal static GlobalStateManager ProgramSettings()
        {
            // The template default is set before the export service is initialised, so that
            // service never reaches the program's default.
            TemplateService.TemplateDefault = new FactoryTemplate();
            GlobalStateManager settings = StateManager.Instance.GlobalStateManager;
            // Export pages go to the temporary folder rather than a folder from the user settings.
            settings.HtmlTempFolder = Path.GetTempPath();
            // Init is given the settings only after the folder is set.
            ExportService.Instance.Init(settings);
            return settings;
        }

        // The Diamond engine stand-in's calculated table for "CR REGIO*SEX" (Gender by Region, n and column %).
        private static ResultSerializer Serializer()
        {
            ProgramSettings();
            // The path is resolved from the test output folder, so crosstab.xml must be copied
            // there with the build.
            return new ResultSerializer(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "NIPOXMLTables", "crosstab.xml")));
        }

        [TestMethod]
        public void ChartDataSetHoldsCountsAndPercentages()
        {
            DataTable table = Serializer().CreateChartDataSet(0).Tables[0];
            // The 9 rows are the three Gender categories (Male, Female and the one labelled 9) by
            // the three regions, with no totals; in that gender-major order row 5 is Female in the
            // third region.
            Assert.AreEqual(9, table.Rows.Count);
            DataRow row = table.Rows[5];
            // The region's & and < must come back as plain characters; perc is the column %, 2 of
            // 2 giving 100.
            Assert.AreEqual("Female|East & <West>|2|100", string.Join("|", row["Gender"], row["Region"], row["freq"], row["perc"]));
        }

        [TestMethod]
        public void GridsHoldHeadersAndRows()
        {
            GridCollection grids = Serializer().CreateGrids(0);
            Assert.AreEqual("Region", grids.HeadQuestions.Single());
            Assert.AreEqual("Gender", grids.SideQuestions.Single());
            IGridRowCollection grid = grids[0];
            // Header row 1 starts with an empty corner cell, then Total and the three regions.
            Assert.AreEqual("|Total|North|South|East & <West>", string.Join("|", grid.Header[1].Select(e => e.Text)));
            // Each region gives n then column %: Female 5 of 9 is 55.6, 2 of 4 is 50.0, 1 of 3 is
            // 33.3, 2 of 2 is 100.0.
            Assert.AreEqual("Female|5|55.6|2|50.0|1|33.3|2|100.0", string.Join("|", grid[1].Select(e => e.Text)));
            // Four rows: Male, Female, the one labelled 9 and Total.
            Assert.AreEqual(4, grid.Count);
        }

        // The lines of the CSV file that the export writes of the result.
        private static List<string> CsvLines(DiamondResult result)
        {
            // A GUID name keeps parallel or repeated runs from clashing; the file is deleted in
            // finally even when the export fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // StartExporting and EndExport bracket the export; EndExport runs even on failure, so
            // later tests start with no export open.
            ExportService.Instance.StartExporting();
            try
            {
                using (IDocumentExportStrategy export = ExportStrategyBuilder.FileExport(EExportType.Csv))
                {
                    Assert.IsTrue(export.Export(new List<IExportable> { result }));
                    export.Save(file);
                }
                // TrimEnd drops trailing spaces and any carriage return, so lines compare exactly.
                return System.IO.File.ReadAllLines(file).Select(l => l.TrimEnd()).ToList();
            }
            finally { ExportService.Instance.EndExport(); System.IO.File.Delete(file); }
        }

        [TestMethod]
        public void CsvExportWritesTheTable()
        {
            ResultSerializer serializer = Serializer();
            var result = new DiamondResult(serializer.CreateChartDataSet(0), serializer.CreateGrids(0),
                serializer.Template, serializer.FormattedXml, serializer.ExportSettings, "job", 0);
            List<string> lines = CsvLines(result);
            // The first line of the file is the result's name.
            Assert.AreEqual(result.Name, lines[0]);
            // The Male row must come after the first line; the three rows that follow it are
            // checked in order.
            int male = lines.IndexOf("Male,3,33.3,2,50.0,1,33.3,0,0.0");
            Assert.IsTrue(male > 0);
            CollectionAssert.AreEqual(new[] { "Female,5,55.6,2,50.0,1,33.3,2,100.0", "9,1,11.1,0,0.0,1,33.3,0,0.0", "Total,9,100.0,4,100.0,3,100.0,2,100.0" }, lines.GetRange(male + 1, 3));
        }

        /// <summary>The CSV export quotes a cell whose text holds a comma, so that the row keeps its columns.</summary>
        [TestMethod]
        public void CsvExportQuotesACellWithAComma()
        {
            ProgramSettings();
            string xml = System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "NIPOXMLTables", "crosstab.xml"));
            // Every >Female< text in the XML becomes one with a comma.
            var serializer = new ResultSerializer(xml.Replace(">Female<", ">Female, adult<"));
            var result = new DiamondResult(serializer.CreateChartDataSet(0), serializer.CreateGrids(0), serializer.Template, serializer.FormattedXml, serializer.ExportSettings, "job", 0);
            // Quoting keeps the comma inside one field, so the row still has nine fields.
            CollectionAssert.Contains(CsvLines(result), "\"Female, adult\",5,55.6,2,50.0,1,33.3,2,100.0");
        }

        /// <summary>The HTML export of two results with the same title writes a page for each.</summary>
        [TestMethod]
        public void HtmlExportOfTwoResultsWithTheSameTitle()
        {
            // Both results are built from the same XML, so they share a title.
            var results = new List<IExportable> { ResultViewTests.Result(), ResultViewTests.Result() };
            ExportService.Instance.StartExporting();
            try
            {
                using (IDocumentExportStrategy export = ExportStrategyBuilder.FileExport(EExportType.Html))
                    Assert.IsTrue(export.Export(results));
            }
            finally { ExportService.Instance.EndExport(); }
        }

        /// <summary>A header of two crosses, the second with more cells in a group than the first, makes its grid.</summary>
        [TestMethod]
        public void SecondCrossWithMoreCellsMakesItsGrid()
        {
            ProgramSettings();
            // The first cross has one cell per group and the second has two (n and %); the row's g
            // elements follow that, one cell and then two.
            string xml = "<di-table-specs><tables><table><entry vervar=\"sex\"><text>Gender</text><header level=\"1\">"
                + "<cross horvar=\"regio\"><text>Region</text><g type=\"cat\"><text>North</text><c type=\"freq\" text=\"n\" /></g></cross>"
                + "<cross horvar=\"age\"><text>Age</text><g type=\"cat\"><text>Young</text><c type=\"freq\" text=\"n\" /><c type=\"perc\" text=\"%\" /></g></cross>"
                + "</header><row type=\"cat\"><text>Male</text><g><c>2</c></g><g><c>1</c><c>50.0</c></g></row><stats /></entry></table></tables></di-table-specs>";
            IGridRowCollection grid = new ResultSerializer(xml).CreateGrids(0)[0];
            // The cells of both crosses join into one row: 2 from Region, then 1 and 50.0 from
            // Age.
            Assert.IsTrue(grid.Any(row => string.Join("|", row.Select(e => e.Text)) == "Male|2|1|50.0"));
        }
    }
}
