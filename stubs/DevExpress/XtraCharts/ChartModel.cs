// Stand-in for DevExpress (XtraCharts): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// This stub's ViewType has only Bar and Pie, while the DevExpress enum names many more chart
    /// types.
    /// </summary>
    public enum ViewType { Bar, Pie }
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop }
    public enum ChartTitleDockStyle { Top, Bottom, Left, Right }
    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns }
    public enum LayoutDirection { Horizontal, Vertical }

    public class PaletteEntry
    {
        public PaletteEntry() { }
        public PaletteEntry(Color color, Color color2) { Color = color; Color2 = color2; }
        public Color Color { get; set; }
        public Color Color2 { get; set; }
    }

    public class Palette : CollectionBase
    {
        public Palette(string name) { Name = name; }
        public string Name { get; }
        public string NameSerializable => Name;
        public PaletteEntry this[int index] => (PaletteEntry)List[index];
        public void Add(PaletteEntry entry) { List.Add(entry); }
        public override string ToString() { return Name; }
        internal static Palette Make(string name, params int[] rgb)
        {
            var p = new Palette(name);
            foreach (int c in rgb) p.Add(new PaletteEntry(Color.FromArgb(255, Color.FromArgb(c)), Color.FromArgb(255, Color.FromArgb(c))));
            return p;
        }
    }

    // The built-in palettes (colours chosen for this stand-in).
    public static class Palettes
    {
        public static Palette Apex { get; } = Palette.Make("Apex", 0x4F81A8, 0xD9893B, 0x6FA257, 0xB8504B, 0x8064A2, 0x4BACC6, 0x9A8B5A, 0x5C5C5C);
        public static Palette PastelKit { get; } = Palette.Make("Pastel Kit", 0xA8C8E8, 0xF4C2A1, 0xB9DDB0, 0xF2B6C4, 0xD0C0E6, 0xFBE3A0, 0xA9DCD9, 0xD8D8D8);
    }

    public class PaletteRepository : Dictionary<string, Palette>
    {
        /// <summary>
        /// Only two palettes are registered in this stub, whereas the DevExpress repository holds
        /// its whole set of built-in palettes.
        /// </summary>
        internal PaletteRepository() { Add(Palettes.Apex.Name, Palettes.Apex); Add(Palettes.PastelKit.Name, Palettes.PastelKit); }
        public string[] PaletteNames => Keys.ToArray();
    }

    public class ChartTitleBase : IDisposable
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 12f);
        public string Text { get; set; } = "";
        public Color TextColor { get; set; } = Color.Black;
        public void Dispose() { }
    }

    public class DockableTitle : ChartTitleBase
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public ChartTitleDockStyle Dock { get; set; } = ChartTitleDockStyle.Top;
    }

    public class ChartTitle : DockableTitle { }

    public class ChartTitleCollection : List<ChartTitle> { }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;
        public LegendDirection Direction { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25f);
        public double MaxHorizontalPercentage { get; set; } = 100;
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class GridLines { public bool Visible { get; set; } }
    public class Tickmarks { public bool Visible { get; set; } = true; }

    public class AxisLabel
    {
        public int Angle { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25f);
        public Color TextColor { get; set; } = Color.Black;
    }

    public class AxisTitle
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 10f);
        public string Text { get; set; } = "";
        public Color TextColor { get; set; } = Color.Black;
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class WholeAxisRange
    {
        bool auto = true; double max;
        public bool Auto { get { return auto; } set { auto = value; } }
        public double MaxValue { get { return max; } set { max = value; auto = false; } }
    }

    public abstract class Axis
    {
        public GridLines GridLines { get; } = new GridLines();
        public AxisLabel Label { get; } = new AxisLabel();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public AxisTitle Title { get; } = new AxisTitle();
    }

    public class AxisX : Axis { }
    public class AxisY : Axis
    {
        public AxisY() { GridLines.Visible = true; }
        public WholeAxisRange WholeRange { get; } = new WholeAxisRange();
    }

    public abstract class Diagram { }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public bool Rotated { get; set; }
    }

    public class SimpleDiagram : Diagram
    {
        public int Dimension { get; set; } = 3;
        public LayoutDirection LayoutDirection { get; set; }
    }

    public abstract class SeriesViewBase { }
    public abstract class BarSeriesView : SeriesViewBase { }
    public class SideBySideBarSeriesView : BarSeriesView { }
    public class StackedBarSeriesView : BarSeriesView { }
    public class LineSeriesView : SeriesViewBase { }
    public class AreaSeriesView : SeriesViewBase { public int Transparency { get; set; } }
    public class StackedAreaSeriesView : AreaSeriesView { }
    public class PieSeriesView : SeriesViewBase { public int Rotation { get; set; } }

    public class SeriesLabelBase
    {
        public string TextPattern { get; set; } = "";
        // Fills {A}, {S}, {V[:format]} and {VP[:format]} of a pattern.
        internal static string Format(string pattern, string arg, double value, double percent, string series)
        {
            return Regex.Replace(pattern, @"\{(A|S|VP|V)(?::([^}]*))?\}", m =>
            {
                string f = m.Groups[2].Success ? m.Groups[2].Value : null;
                switch (m.Groups[1].Value)
                {
                    case "A": return arg;
                    case "S": return series;
                    case "VP": return percent.ToString(f ?? "p0", CultureInfo.CurrentCulture);
                    default: return value.ToString(f ?? "G", CultureInfo.CurrentCulture);
                }
            });
        }
    }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; } = PieSeriesLabelPosition.Outside;
    }

    public class ValueDataMemberCollection : List<string> { }

    public class SeriesPoint
    {
        internal SeriesPoint(string argument, double[] values) { Argument = argument; Values = values; }
        /// <summary>
        /// Argument is internal in this stub, unlike DevExpress, where SeriesPoint.Argument is a
        /// public property.
        /// </summary>
        internal string Argument { get; }
        public double[] Values { get; }
    }

    public class SeriesPointCollection : List<SeriesPoint> { }

    // Settings shared by a series and the chart's series template.
    public class SeriesBase
    {
        SeriesViewBase view = new SideBySideBarSeriesView();
        SeriesLabelBase label = new SeriesLabelBase();
        public SeriesViewBase View
        {
            get { return view; }
            set
            {
                view = value;
                if (value is PieSeriesView && !(label is PieSeriesLabel)) label = new PieSeriesLabel { TextPattern = label.TextPattern };
                else if (!(value is PieSeriesView) && label is PieSeriesLabel) label = new SeriesLabelBase { TextPattern = label.TextPattern };
            }
        }
        public SeriesLabelBase Label => label;
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public string ArgumentDataMember { get; set; } = "";
        public DefaultBoolean LabelsVisibility { get; set; } = DefaultBoolean.Default;
        public string LegendTextPattern { get; set; } = "";
    }

    public class Series : SeriesBase, IDisposable
    {
        internal ChartControl Owner;
        internal SeriesBase Src;
        internal object Key;
        public Series(string name, ViewType viewType)
        {
            Name = name; Src = this;
            View = viewType == ViewType.Pie ? (SeriesViewBase)new PieSeriesView() : new SideBySideBarSeriesView();
        }
        /// <summary>
        /// Name is an internal field in this stub, unlike DevExpress, where Series.Name is a public
        /// property.
        /// </summary>
        internal string Name;
        public object DataSource { get; set; }
        // Points are read from the bound table: one per row (of this series' key when made from the template).
        public SeriesPointCollection Points
        {
            // A new collection is built from the bound table on every read, so points added to it
            // are lost, unlike DevExpress, where Series.Points keeps points that code adds to it.
            get
            {
                var points = new SeriesPointCollection();
                var table = (DataSource ?? Owner?.DataSource) as DataTable;
                if (table == null || !table.Columns.Contains(Src.ArgumentDataMember)) return points;
                var members = Src.ValueDataMembers.Where(table.Columns.Contains).ToList();
                foreach (DataRow row in table.Rows)
                {
                    // Rows whose SeriesDataMember value differs from this series' Key are skipped,
                    // but only for series made from the template, since for a series added by code
                    // Src is the series itself.
                    if (Src != this && !Equals(row[Owner.SeriesDataMember], Key)) continue;
                    // A row gives one value per listed value column that the table has, or a
                    // single zero if it has none of them.
                    double[] values = members.Select(c => ToDouble(row[c])).DefaultIfEmpty(0d).ToArray();
                    points.Add(new SeriesPoint(Convert.ToString(row[Src.ArgumentDataMember], CultureInfo.CurrentCulture), values));
                }
                return points;
            }
        }
        static double ToDouble(object v)
        {
            if (v == null || v == DBNull.Value) return 0;
            try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch (FormatException) { return 0; }
        }
        public void Dispose() { }
    }

    // The chart's series: those added by code, then one per distinct value of SeriesDataMember.
    public class SeriesCollection : IEnumerable<Series>
    {
        readonly ChartControl chart;
        readonly List<Series> added = new List<Series>();
        List<Series> generated = new List<Series>();
        internal SeriesCollection(ChartControl chart) { this.chart = chart; }
        List<Series> All => added.Concat(generated).ToList();
        public int Count => All.Count;
        public Series this[int index] => All[index];
        public void Add(Series series) { series.Owner = chart; added.Add(series); chart.Invalidate(); }
        public IEnumerator<Series> GetEnumerator() { return All.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        internal void Sync()
        {
            var table = chart.DataSource as DataTable;
            string member = chart.SeriesDataMember;
            var keys = new List<object>();
            if (table != null && !string.IsNullOrEmpty(member) && table.Columns.Contains(member))
                foreach (DataRow row in table.Rows) if (!keys.Contains(row[member])) keys.Add(row[member]);
            if (keys.SequenceEqual(generated.Select(s => s.Key))) return;
            generated = keys.Select(k => new Series(Convert.ToString(k, CultureInfo.CurrentCulture), ViewType.Bar) { Owner = chart, Src = chart.SeriesTemplate, Key = k }).ToList();
        }
    }
}
