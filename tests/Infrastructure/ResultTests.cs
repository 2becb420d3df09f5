using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DORVERIO.Developer.Common;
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
        internal class FactoryTemplate : ITemplateDefault { public string TemplatePath { get { return string.Empty; } } }

        internal class Settings : IExportableSettings
        {
            public int ChartImageHeight { get; set; } public int ChartImageWidth { get; set; } public int MaxPowerPointColumns { get; set; } public int MaxPowerPointRows { get; set; }
            public string DefaultChartFooterText { get; set; } public string HtmlOutputStyleSheet { get; set; } public string PowerPointOutputTemplate { get; set; } public string HtmlTempFolder { get { return Path.GetTempPath(); } }
            public bool ExcelEmbeddedChart { get; set; } public bool ExportGenerateIndex { get; set; } public bool ExportHeaderVarsAtIndex { get; set; } public bool ExportPageSplit { get; set; }
            public bool ExportSigETA { get; set; } public bool PdfPortrait { get; set; } public bool ExcelInstalled { get { return false; } } public bool PowerPointInstalled { get { return false; } }
            public EExportOutputType ExportOutputItems { get; set; } public EExportSheetType ExportSheetType { get; set; } public EExportSigType ExportSigType { get; set; }
        }

        // The Diamond engine stand-in's calculated table for "CR REGIO*SEX" (Gender by Region, n and column %).
        private static ResultSerializer Serializer()
        {
            TemplateService.TemplateDefault = new FactoryTemplate();
            return new ResultSerializer(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "NIPOXMLTables", "crosstab.xml")));
        }

        [TestMethod]
        public void ChartDataSetHoldsCountsAndPercentages()
        {
            DataTable table = Serializer().CreateChartDataSet(0).Tables[0];
            Assert.AreEqual(9, table.Rows.Count);
            DataRow row = table.Rows[5];
            Assert.AreEqual("Female|East & <West>|2|100", string.Join("|", row["Gender"], row["Region"], row["freq"], row["perc"]));
        }

        [TestMethod]
        public void GridsHoldHeadersAndRows()
        {
            GridCollection grids = Serializer().CreateGrids(0);
            Assert.AreEqual("Region", grids.HeadQuestions.Single());
            Assert.AreEqual("Gender", grids.SideQuestions.Single());
            IGridRowCollection grid = grids[0];
            Assert.AreEqual("|Total|North|South|East & <West>", string.Join("|", grid.Header[1].Select(e => e.Text)));
            Assert.AreEqual("Female|5|55.6|2|50.0|1|33.3|2|100.0", string.Join("|", grid[1].Select(e => e.Text)));
            Assert.AreEqual(4, grid.Count);
        }

        [TestMethod]
        public void CsvExportWritesTheTable()
        {
            ResultSerializer serializer = Serializer();
            var result = new DiamondResult(serializer.CreateChartDataSet(0), serializer.CreateGrids(0),
                serializer.Template, serializer.FormattedXml, serializer.ExportSettings, "job", 0);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            ExportService.Instance.Init(new Settings { ExportOutputItems = EExportOutputType.TablesOnly });
            ExportService.Instance.StartExporting();
            try
            {
                using (IDocumentExportStrategy export = ExportStrategyBuilder.FileExport(EExportType.Csv))
                {
                    Assert.IsTrue(export.Export(new List<IExportable> { result }));
                    export.Save(file);
                }
                List<string> lines = System.IO.File.ReadAllLines(file).Select(l => l.TrimEnd()).ToList();
                Assert.AreEqual(result.Name, lines[0]);
                int male = lines.IndexOf("Male,3,33.3,2,50.0,1,33.3,0,0.0");
                Assert.IsTrue(male > 0);
                CollectionAssert.AreEqual(new[] { "Female,5,55.6,2,50.0,1,33.3,2,100.0", "9,1,11.1,0,0.0,1,33.3,0,0.0", "Total,9,100.0,4,100.0,3,100.0,2,100.0" }, lines.GetRange(male + 1, 3));
            }
            finally { ExportService.Instance.EndExport(); System.IO.File.Delete(file); }
        }

        private class ProgressEvents : ISubscriber
        {
            public readonly List<ProgressPublicationEvent> Events = new List<ProgressPublicationEvent>();
            public bool OnEvent(IPublicationEvent[] events) { Events.AddRange(events.OfType<ProgressPublicationEvent>()); return false; }
        }

        /// <summary>A Diamond job's progress carries its key as the job key, which the progress dialog reads to offer pause and cancel.</summary>
        [TestMethod]
        public void DiamondJobProgressCarriesItsJobKey()
        {
            var progress = new ProgressEvents();
            WorkManager.Instance.Publications.ProgressPublication.Subscribe(progress);
            try
            {
                WorkManager.Instance.RaisePrepareProgress("diamond.execute");
                WorkManager.Instance.RaisePrepareProgress("result.preparing");
            }
            finally { WorkManager.Instance.Publications.ProgressPublication.Unsubscribe(progress); }
            CollectionAssert.AreEqual(new[] { "diamond.execute", null }, progress.Events.Select(e => e.JobKey).ToArray());
        }
    }
}
