// Stand-in for DICALCLib (Diamond table calculation COM helper): own code written from this program's callers; not the vendor's library.
using System.Globalization;
using System.Linq;
using System.Xml;

namespace DICALCLib
{
    // Turns one table of raw counts (from XMLIOClass.GetTableDomDoc) into the <di-table-specs> XML the result serializer reads:
    // the table's <tableexport> if any, a header of column groups (Total first, the engine's r/@total, when there are several
    // columns), one "cat" row per row value with count and percentage of the column's sum, and a "pb" row of those sums.
    public class DiCalcObjClass
    {
        public void GetCalcTable(ref object domDoc, ref object xml)
        {
            var table = ((XmlDocument)domDoc).DocumentElement;
            int dp = int.Parse(table.GetAttribute("dp"), CultureInfo.InvariantCulture);
            var rowVar = (XmlElement)table.SelectSingleNode("var[@side='row']");
            var colVar = (XmlElement)table.SelectSingleNode("var[@side='col']");
            var rowLabels = rowVar.SelectNodes("v").Cast<XmlNode>().Select(v => v.InnerText).ToList();
            var colLabels = colVar.SelectNodes("v").Cast<XmlNode>().Select(v => v.InnerText).ToList();
            var rows = table.SelectNodes("r").Cast<XmlElement>().ToList();
            var counts = rows.Select(r => r.SelectNodes("n").Cast<XmlNode>().Select(n => int.Parse(n.InnerText, CultureInfo.InvariantCulture)).ToArray()).ToList();
            bool withTotal = colLabels.Count > 1;
            if (withTotal)
            {
                colLabels.Insert(0, "Total");
                for (int r = 0; r < counts.Count; r++) counts[r] = new[] { int.Parse(rows[r].GetAttribute("total"), CultureInfo.InvariantCulture) }.Concat(counts[r]).ToArray();
            }
            var colTotals = Enumerable.Range(0, colLabels.Count).Select(c => counts.Sum(r => r[c])).ToArray();

            var doc = new XmlDocument();
            var root = Add(doc, doc, "di-table-specs");
            Add(doc, root, "texts");
            var tables = Add(doc, root, "tables");
            var export = table.SelectSingleNode("tableexport");
            if (export != null) tables.AppendChild(doc.ImportNode(export, true));
            var entry = Add(doc, Add(doc, tables, "table"), "entry", null, "vervar", rowVar.GetAttribute("name"));
            Add(doc, entry, "text", rowVar.GetAttribute("label"));
            var cross = Add(doc, Add(doc, entry, "header", null, "level", "1"), "cross", null, "horvar", colVar.GetAttribute("name"));
            Add(doc, cross, "text", colVar.GetAttribute("label"));
            for (int c = 0; c < colLabels.Count; c++)
            {
                var g = Add(doc, cross, "g", null, "type", withTotal && c == 0 ? "pb" : "cat");
                Add(doc, g, "text", colLabels[c]);
                Add(doc, g, "c", null, "type", "freq", "text", "n");
                Add(doc, g, "c", null, "type", "perc", "text", "%");
            }
            for (int r = 0; r <= counts.Count; r++)
            {
                var row = Add(doc, entry, "row", null, "type", r < counts.Count ? "cat" : "pb");
                Add(doc, row, "text", r < counts.Count ? rowLabels[r] : "Total");
                for (int c = 0; c < colLabels.Count; c++)
                {
                    int n = r < counts.Count ? counts[r][c] : colTotals[c];
                    var g = Add(doc, row, "g");
                    Add(doc, g, "c", n.ToString(CultureInfo.InvariantCulture));
                    Add(doc, g, "c", (colTotals[c] == 0 ? 0.0 : 100.0 * n / colTotals[c]).ToString("F" + dp, CultureInfo.InvariantCulture));
                }
            }
            Add(doc, entry, "stats");
            xml = doc.OuterXml;
        }

        private static XmlElement Add(XmlDocument doc, XmlNode parent, string name, string text = null, params string[] attributes)
        {
            var e = doc.CreateElement(name);
            for (int i = 0; i + 1 < attributes.Length; i += 2) e.SetAttribute(attributes[i], attributes[i + 1]);
            if (text != null) e.InnerText = text;
            parent.AppendChild(e);
            return e;
        }
    }
}
