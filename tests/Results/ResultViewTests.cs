using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Controls.DataEditor;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Data.Exports.Charts;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization;
using ICSharpCode.TextEditor;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>A result's views (table, chart, XML) as the document tab view makes them, from the stand-in engine's crosstab.</summary>
    [TestClass]
    public class ResultViewTests
    {

        internal static DiamondResult Result(string tableExport = "")
        {
            ResultTests.ProgramSettings();
            string xml = System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "NIPOXMLTables", "crosstab.xml"));
            // The optional export element goes right after the tables tag; an empty string leaves
            // the XML unchanged.
            var serializer = new ResultSerializer(xml.Replace("<tables>", "<tables>" + tableExport));
            return new DiamondResult(serializer.CreateChartDataSet(0), serializer.CreateGrids(0), serializer.Template, serializer.FormattedXml, serializer.ExportSettings, "survey", 0);
        }

        // As DocumentTabViewHandler.CreateUserControl makes them (which also needs the application's explorer state).
        private static DocumentViewInit Init(DiamondResult result, IDocumentViewHandler handler)
        {
            // Only the handler, the font and the result are given; null goes where the
            // application's explorer state would.
            return new DocumentViewInit(null, handler, null, SystemFonts.DefaultFont, false, false, result);
        }

        // The table view's HTML, as the job's end queues the result for the HTML grid (ExportToNvisionService).
        private static string Html(DiamondResult result)
        {
            // Export(false) builds the HTML of the queued result, which is then read through the
            // private _resultToStrategy map, so renaming that field breaks this helper.
            ExportService.Instance.ExportToNvision.AddResult(null, result);
            ExportService.Instance.ExportToNvision.Export(false);
            var strategies = (System.Collections.IDictionary)typeof(ExportToNvisionService).GetField("_resultToStrategy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ExportService.Instance.ExportToNvision);
            return ((HtmlDocumentCreator)((DocumentExportStrategy)strategies[result]).Creator).Html;
        }

        [TestMethod]
        public void TableViewShowsTheHtmlGrid()
        {
            DiamondResult queued = Result();
            string html = Html(queued);
            StringAssert.Contains(html, "Female");
            // The exact cell markup is checked, class included.
            StringAssert.Contains(html, "<td colSpan=\"1\" class=\"varDataAlt\">Female</td>");
            StringAssert.Contains(html, "55.6");
            Assert.IsInstanceOfType(new DataDocumentView(Init(queued, new DataDocumentViewHandler())).DocumentControl, typeof(DataViewer));
        }

        /// <summary>The general settings' footer placements (Left, Center, Right, None, Top, Bottom) give the page footer's alignment, or none.</summary>
        [TestMethod]
        public void GeneralSettingsFooterPlacementAlignsThePageFooter()
        {
            DiamondResult result = Result();
            ((Template)result.Template).FooterPlacement = Positioning.Right;
            StringAssert.Contains(Html(result), "text-align: right;");
            result = Result();
            ((Template)result.Template).FooterPlacement = Positioning.Bottom;
            // Bottom must leave no unfilled {0} placeholder in the page.
            Assert.IsFalse(Html(result).Contains("{0}"));
        }

        /// <summary>The table colours of Preferences › Table fill the style sheet's placeholders for the classes that the grid's cells carry.</summary>
        [TestMethod]
        public void TableHeaderColourReachesTheTableHtml()
        {
            Color before = GlobalSettings.Globals.tabHeadColor;
            GlobalSettings.Globals.tabHeadColor = Color.FromArgb(12, 34, 56);   // as TableSettingsGroup's OK does
            try
            {
                string html = Html(Result());
                StringAssert.Contains(html, ".tableHeader { background: rgb(12, 34, 56); }");
                StringAssert.Contains(html, "class=\"tableHeader");
                // Neither the colour placeholder nor #tablewidth# may be left in the page.
                Assert.IsFalse(html.Contains("tab_head_color") || html.Contains("#tablewidth#"));
            }
            finally { GlobalSettings.Globals.tabHeadColor = before; }
        }

        [TestMethod]
        public void ChartViewShowsTheChartTypeChosen()
        {
            DiamondResult result = Result();
            // The chart type and display type are set before the view is built.
            result.Template.SetChartType(EChartType.Pie);   // as Output > View as chart > Pie does
            result.Template.SetDefaultDisplayType(ExportDisplayType.Chart);

            var view = new ChartDocumentView(Init(result, new ChartDocumentViewHandler()));

            Assert.IsInstanceOfType(view.DocumentControl, typeof(VallenoChartPie2D));
            ChartControl chart = ((VallenoChartBase)view.DocumentControl).Charts.First();
            Assert.IsTrue(chart.Series.Count > 0);
            // Series made from the chart's series template take its view.
            Assert.IsTrue(chart.Series.Select(s => s.View).Concat(new[] { chart.SeriesTemplate.View }).Any(v => v is PieSeriesView));
            // The percentages of the crosstab: Male 50/50/33.3/0, Female 50/50/33.3/100 by region (one pie per region).
            CollectionAssert.IsSubsetOf(new[] { 100d }, chart.Series.SelectMany(s => s.Points).SelectMany(p => p.Values).Concat(((VallenoChartBase)view.DocumentControl).Charts.SelectMany(c => c.Series).SelectMany(s => s.Points).SelectMany(p => p.Values)).ToList());
        }

        /// <summary>A table whose second column holds values is charted as a single series, and its chart is shown.</summary>
        [TestMethod]
        public void SingleSeriesTableMakesItsChart()
        {
            DiamondResult result = Result();
            // Removing Region leaves Gender and the value columns, which makes a single series.
            result.ChartDataSet.Tables[0].Columns.Remove("Region");
            Assert.AreEqual(1, new VallenoChartBarSideBySide(null, result).Charts.Count);
        }

        [TestMethod]
        public void XmlViewShowsTheResultXml()
        {
            DiamondResult result = Result();
            // ShowXml and the Text display type are both set before the text view is built.
            result.ShowXml = true;   // as Output > View as XML does
            result.Template.SetDefaultDisplayType(ExportDisplayType.Text);

            var view = new TextDocumentView(Init(result, new TextDocumentViewHandler()), FileType.Xml);

            var editor = (TextEditorControl)view.DocumentControl;
            // The editor must hold the result's XML exactly.
            Assert.AreEqual(result.Xml, editor.Text);
            StringAssert.Contains(editor.Text, "<text>Gender</text>");
        }
    }
}
