// Stand-in for Microsoft.Office.Interop.Excel: own code written from this program's callers; not the vendor's library.
// Excel itself is not here: the workbook keeps what the export gives it and SaveAs writes it out as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType { xlArea, xlAreaStacked, xlBarClustered, xlBarStacked, xlColumnClustered, xlColumnStacked, xlLine, xlPie, xl3DColumn }
    public enum XlLegendPosition { xlLegendPositionBottom, xlLegendPositionCorner, xlLegendPositionLeft, xlLegendPositionRight, xlLegendPositionTop }
    public enum XlDataLabelsType { xlDataLabelsShowNone, xlDataLabelsShowValue }
    public enum XlHAlign { xlHAlignLeft, xlHAlignCenter }
    public enum XlAxisGroup { xlPrimary = 1 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlRowCol { xlRows = 1, xlColumns = 2 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0 }
    public enum XlCellInsertionMode { xlInsertDeleteCells = 1 }
    public enum XlDataLabelPosition { xlLabelPositionInsideEnd = 3 }
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }
    public enum XlPattern { xlPatternSolid = 1 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlSummaryRow { xlSummaryAbove = 0 }
    public enum XlWebFormatting { xlWebFormattingAll = 1 }
    public enum XlWebSelectionType { xlEntirePage = 1 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(); ActiveWindow = new Window(); }
        public Window ActiveWindow { get; }
        /// <summary>
        /// This is always 0 here, whereas Excel gives the handle of its main window.
        /// </summary>
        public int Hwnd => 0;
        public Workbooks Workbooks { get; }
        public bool DisplayAlerts { get; set; }
        public bool UserControl { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// This does nothing here, whereas Excel's Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Window { public bool FreezePanes { get; set; } }

    public class Workbooks
    {
        public Workbook Add(object Template = null) { return new Workbook(); }
    }

    public class Workbook
    {
        /// <summary>
        /// A new workbook gets exactly one sheet, named Sheet1, here; Excel creates as many sheets
        /// as its SheetsInNewWorkbook setting asks for.
        /// </summary>
        public Workbook() { Sheets = new Sheets(); Sheets.Add(); }
        public Sheets Sheets { get; }

        /// <summary>
        /// Every argument except Filename is ignored, FileFormat included: the file is always
        /// tab-separated text listing sheets, cells, links, pictures and charts, never an Excel
        /// workbook.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            var sb = new StringBuilder("Workbook\t").Append(Filename).AppendLine();
            foreach (Worksheet sheet in Sheets) sheet.Write(sb);
            File.WriteAllText((string)Filename, sb.ToString());
        }
    }

    public class Sheets : IEnumerable
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        private int _made;

        public int Count => List.Count;
        /// <summary>
        /// Only numeric indexes work here, counted from 1; Excel also accepts a sheet name.
        /// </summary>
        public object this[object Index] => List[Convert.ToInt32(Index) - 1];

        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            var sheet = new Worksheet(this, "Sheet" + ++_made);
            // With neither Before nor After, the sheet goes first here, while Excel places it
            // before the active sheet; Count and Type are ignored, so one worksheet is always
            // added.
            int at = After is Worksheet a && List.Contains(a) ? List.IndexOf(a) + 1 : Before is Worksheet b && List.Contains(b) ? List.IndexOf(b) : 0;
            List.Insert(at, sheet);
            return sheet;
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        internal const double RowPoints = 15, ColumnPoints = 48;
        private readonly Sheets _sheets;
        internal readonly SortedDictionary<(int Row, int Column), object> Values = new SortedDictionary<(int, int), object>();
        internal readonly Dictionary<string, object> Styles = new Dictionary<string, object>();

        internal Worksheet(Sheets sheets, string name)
        {
            _sheets = sheets;
            Name = name;
            Hyperlinks = new Hyperlinks();
            Outline = new Outline();
            QueryTables = new QueryTables();
            Shapes = new Shapes(this);
            Visible = XlSheetVisibility.xlSheetVisible;
        }

        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; }
        public Hyperlinks Hyperlinks { get; }
        public Outline Outline { get; }
        public QueryTables QueryTables { get; }
        public Shapes Shapes { get; }
        public Range Cells => new Range(this, 1, 1, MaxRow, MaxColumn);
        public Range Range => Cells;
        public Range Rows => new Range(this, 1, 1, MaxRow, MaxColumn, 1);
        public Range Columns => new Range(this, 1, 1, MaxRow, MaxColumn, 2);

        public Range UsedRange
        {
            get
            {
                var used = Values.Where(v => v.Value != null).Select(v => v.Key).ToList();
                if (used.Count == 0) return new Range(this, 1, 1, 1, 1);
                return new Range(this, used.Min(k => k.Row), used.Min(k => k.Column), used.Max(k => k.Row), used.Max(k => k.Column));
            }
        }

        private ChartObjects _charts;
        /// <summary>
        /// Index is ignored: the whole collection always comes back, whereas Excel returns a single
        /// ChartObject when an index is given.
        /// </summary>
        public object ChartObjects(object Index = null) { return _charts ?? (_charts = new ChartObjects(this)); }

        public void Activate() { }
        /// <summary>
        /// Removal has no prompt and no check here, whereas Excel asks first when DisplayAlerts is
        /// on and refuses to delete the last visible sheet.
        /// </summary>
        public void Delete() { _sheets.List.Remove(this); }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range a = Cell1 as Range ?? Cells[(string)Cell1];
            if (Cell2 == null) return a;
            Range b = Cell2 as Range ?? Cells[(string)Cell2];
            return new Range(this, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        internal Range CellAt(double left, double top)
        {
            // Positions map to cells through fixed sizes of 15 points per row and 48 per column,
            // and any RowHeight or ColumnWidth that has been set is ignored, whereas Excel uses
            // the real sizes; for example, left 100 and top 40 give row 3, column 3.
            return new Range(this, Math.Max(1, (int)(top / RowPoints) + 1), Math.Max(1, (int)(left / ColumnPoints) + 1), 0, 0);
        }

        internal void Write(StringBuilder sb)
        {
            sb.Append("Sheet\t").Append(Name).AppendLine(Visible == XlSheetVisibility.xlSheetHidden ? "\thidden" : "");
            foreach (var v in Values.Where(v => v.Value != null && v.Value.ToString().Length > 0))
                sb.Append(Excel.Range.Address(v.Key.Row, v.Key.Column)).Append('\t').AppendLine(HtmlTable.Escape(v.Value));
            foreach (var link in Hyperlinks.List) sb.Append("Link\t").Append(link.Key).Append('\t').AppendLine(link.Value);
            foreach (var picture in Shapes.List) sb.Append("Picture\t").Append(picture.TopLeftCell).Append('\t').AppendLine(picture.File);
            if (_charts != null)
                foreach (var chart in _charts.List) chart.Chart.Write(sb, chart);
        }
    }

    public class Range
    {
        internal readonly Worksheet Sheet;
        internal readonly int R1, C1, R2, C2, By; // By: 0 cells, 1 rows, 2 columns

        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2, int by = 0)
        {
            Sheet = sheet; R1 = r1; C1 = c1; R2 = Math.Max(r1, r2); C2 = Math.Max(c1, c2); By = by;
        }

        internal static string Column(int c) { string s = ""; for (; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s; return s; }
        internal static string Address(int r, int c) { return Column(c) + r.ToString(CultureInfo.InvariantCulture); }
        internal string Address() { return R1 == R2 && C1 == C2 ? Address(R1, C1) : Address(R1, C1) + ":" + Address(R2, C2); }

        // "B5", "C4:C5", "5:10" (rows), "A:B" (columns); relative to this range's top-left cell.
        public Range this[object address]
        {
            get
            {
                var parts = ((string)address).Replace("$", "").ToUpperInvariant().Split(':').Select(ParseCell).ToArray();
                var first = parts[0];
                var last = parts[parts.Length - 1];
                int r1 = first.Item1 == 0 ? 1 : first.Item1, c1 = first.Item2 == 0 ? 1 : first.Item2;
                int r2 = last.Item1 == 0 ? Worksheet.MaxRow : last.Item1, c2 = last.Item2 == 0 ? Worksheet.MaxColumn : last.Item2;
                return new Range(Sheet, R1 + r1 - 1, C1 + c1 - 1, R1 + r2 - 1, C1 + c2 - 1);
            }
        }

        private static Tuple<int, int> ParseCell(string s)
        {
            int c = 0, i = 0;
            for (; i < s.Length && char.IsLetter(s[i]); i++) c = c * 26 + (s[i] - 'A' + 1);
            return Tuple.Create(i < s.Length ? int.Parse(s.Substring(i), CultureInfo.InvariantCulture) : 0, c);
        }

        public object this[object row, object column]
        {
            get { int r = R1 + Convert.ToInt32(row) - 1, c = C1 + Convert.ToInt32(column) - 1; return new Range(Sheet, r, c, r, c); }
            set { ((Range)this[row, column]).Value2 = value; }
        }

        public object Value2
        {
            // Only the top-left cell is read, whereas Excel returns a two-dimensional array for a
            // range of several cells.
            get { Sheet.Values.TryGetValue((R1, C1), out object v); return v; }
            // The same object is stored in every cell, an array included, whereas Excel spreads a
            // two-dimensional array across the cells.
            set { for (int r = R1; r <= R2; r++) for (int c = C1; c <= C2; c++) Sheet.Values[(r, c)] = value; }
        }

        public int Count => By == 1 ? R2 - R1 + 1 : By == 2 ? C2 - C1 + 1 : (R2 - R1 + 1) * (C2 - C1 + 1);
        public int Row => R1;
        public Range Rows => new Range(Sheet, R1, C1, R2, C2, 1);
        public Range EntireRow => new Range(Sheet, R1, 1, R2, Worksheet.MaxColumn);
        public Range EntireColumn => new Range(Sheet, 1, C1, Worksheet.MaxRow, C2);
        public double Top => (R1 - 1) * Worksheet.RowPoints;
        public double Left => (C1 - 1) * Worksheet.ColumnPoints;
        public double Height => (R2 - R1 + 1) * Worksheet.RowPoints;

        private T Style<T>(string name, T initial)
        {
            // Styles are keyed by the address text, so a font set on A1:B2 is not seen through A1;
            // Excel formats each cell.
            string key = Address() + "|" + name;
            if (!Sheet.Styles.TryGetValue(key, out object v)) Sheet.Styles[key] = v = initial;
            return (T)v;
        }

        private void Style(string name, object value) { Sheet.Styles[Address() + "|" + name] = value; }

        public Font Font => Style("Font", new Font());
        public Interior Interior => Style("Interior", new Interior());
        public double ColumnWidth { get { return Style("ColumnWidth", 8.43); } set { Style("ColumnWidth", value); } }
        public double RowHeight { get { return Style("RowHeight", Worksheet.RowPoints); } set { Style("RowHeight", value); } }
        public object HorizontalAlignment { get { return Style<object>("HorizontalAlignment", null); } set { Style("HorizontalAlignment", value); } }
        public object NumberFormat { get { return Style<object>("NumberFormat", "General"); } set { Style("NumberFormat", value); } }
        public bool WrapText { get { return Style("WrapText", false); } set { Style("WrapText", value); } }

        /// <summary>
        /// AutoFit, Group and Select do nothing here.
        /// </summary>
        public void AutoFit() { }
        public void Group() { }
        public void Select() { }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public double Size { get; set; } = 11;
    }

    public class Interior
    {
        public object Color { get; set; }
        public object Pattern { get; set; }
    }

    public class Border { public object Color { get; set; } }

    public class Outline { public XlSummaryRow SummaryRow { get; set; } }

    public class Hyperlinks
    {
        internal readonly List<KeyValuePair<string, string>> List = new List<KeyValuePair<string, string>>();

        public object Add(object Anchor, string Address, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null)
        {
            var anchor = (Range)Anchor;
            if (TextToDisplay is string text) anchor.Value2 = text;
            // The anchor address and the target are only recorded, and null is returned where
            // Excel returns the new Hyperlink.
            List.Add(new KeyValuePair<string, string>(anchor.Address(), string.IsNullOrEmpty(Address) ? Convert.ToString(SubAddress) : Address + "#" + SubAddress));
            return null;
        }
    }

    public class QueryTables
    {
        private readonly List<QueryTable> _list = new List<QueryTable>();

        public QueryTable Add(object Connection, Range Destination, object Sql = null)
        {
            var table = new QueryTable(this, (string)Connection, Destination);
            _list.Add(table);
            return table;
        }

        public QueryTable this[object Index] => _list[Convert.ToInt32(Index) - 1];
        internal void Remove(QueryTable table) { _list.Remove(table); }
    }

    // A web query on a local HTML file: Refresh copies the cells of its table onto the sheet.
    public class QueryTable
    {
        private readonly QueryTables _owner;
        private readonly string _connection;
        private readonly Range _destination;

        internal QueryTable(QueryTables owner, string connection, Range destination) { _owner = owner; _connection = connection; _destination = destination; }

        public string Name { get; set; }
        public bool AdjustColumnWidth { get; set; }
        public bool BackgroundQuery { get; set; }
        public bool FieldNames { get; set; }
        public bool FillAdjacentFormulas { get; set; }
        public bool PreserveFormatting { get; set; }
        public bool RefreshOnFileOpen { get; set; }
        public int RefreshPeriod { get; set; }
        public XlCellInsertionMode RefreshStyle { get; set; }
        public bool RowNumbers { get; set; }
        public bool SaveData { get; set; }
        public bool SavePassword { get; set; }
        public bool WebConsecutiveDelimitersAsOne { get; set; }
        public bool WebDisableDateRecognition { get; set; }
        public bool WebDisableRedirections { get; set; }
        public XlWebFormatting WebFormatting { get; set; }
        public bool WebPreFormattedTextToColumns { get; set; }
        public XlWebSelectionType WebSelectionType { get; set; }
        public bool WebSingleBlockTextImport { get; set; }

        /// <summary>
        /// Only a local file is read, and synchronously; the formatting and refresh settings above
        /// have no effect here, unlike a real web query.
        /// </summary>
        public bool Refresh(object BackgroundQuery = null)
        {
            string source = _connection.StartsWith("URL;", StringComparison.OrdinalIgnoreCase) ? _connection.Substring(4) : _connection;
            string path = source.StartsWith("file:///", StringComparison.OrdinalIgnoreCase) ? source.Substring(8) : source;
            if (Path.DirectorySeparatorChar == '/' && !path.StartsWith("/")) path = "/" + path;
            int row = _destination.R1;
            foreach (var cells in HtmlTable.Read(File.ReadAllText(path)))
            {
                int column = _destination.C1;
                foreach (var cell in cells)
                {
                    if (cell.Key.Length > 0) _destination.Sheet.Values[(row, column)] = cell.Key;
                    column += Math.Max(1, cell.Value);
                }
                row++;
            }
            return true;
        }

        public void Delete() { _owner.Remove(this); }
    }

    public class Shapes
    {
        private readonly Worksheet _sheet;
        internal readonly List<Shape> List = new List<Shape>();
        internal Shapes(Worksheet sheet) { _sheet = sheet; }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var shape = new Shape(_sheet, Filename, Left, Top, Width, Height);
            List.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        private readonly Worksheet _sheet;
        private float _left, _top, _width, _height;
        internal readonly string File;

        internal Shape(Worksheet sheet, string file, float left, float top, float width, float height)
        {
            _sheet = sheet; File = file; _left = left; _top = top; _width = width; _height = height;
        }

        internal string TopLeftCell => _sheet.CellAt(_left, _top).Address();
        public Range BottomRightCell => _sheet.CellAt(_left + _width - 1, _top + _height - 1);
        /// <summary>
        /// The factor always applies to the current size, from the top-left; RelativeToOriginalSize
        /// and Scale are ignored, whereas Excel scales from the original size when asked.
        /// </summary>
        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom Scale = MsoScaleFrom.msoScaleFromTopLeft) { _height *= Factor; }
        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom Scale = MsoScaleFrom.msoScaleFromTopLeft) { _width *= Factor; }
    }

    public class ChartObjects
    {
        private readonly Worksheet _sheet;
        internal readonly List<ChartObject> List = new List<ChartObject>();
        internal ChartObjects(Worksheet sheet) { _sheet = sheet; }

        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            var chart = new ChartObject(_sheet, Left, Top, Width, Height);
            List.Add(chart);
            return chart;
        }
    }

    public class ChartObject
    {
        private readonly Worksheet _sheet;
        internal readonly double Left, Top, Width;

        internal ChartObject(Worksheet sheet, double left, double top, double width, double height)
        {
            _sheet = sheet; Left = left; Top = top; Width = width; Height = height; Chart = new Chart();
        }

        public Chart Chart { get; }
        public double Height { get; }
        public Range BottomRightCell => _sheet.CellAt(Left + Width - 1, Top + Height - 1);
        internal string TopLeftCell => _sheet.CellAt(Left, Top).Address();
    }

    public class Chart
    {
        private Range _source;
        private XlRowCol _plotBy = XlRowCol.xlColumns;
        private SeriesCollection _series;
        private readonly Dictionary<XlAxisType, Axis> _axes = new Dictionary<XlAxisType, Axis>();

        public ChartTitle ChartTitle { get; } = new ChartTitle();
        public Legend Legend { get; } = new Legend();
        public XlChartType ChartType { get; set; } = XlChartType.xlColumnClustered;
        public bool HasTitle { get; set; }
        public bool PlotVisibleOnly { get; set; }

        public void ApplyDataLabels(XlDataLabelsType Type = XlDataLabelsType.xlDataLabelsShowValue, object LegendKey = null, object AutoText = null,
            object HasLeaderLines = null, object ShowSeriesName = null, object ShowCategoryName = null, object ShowValue = null,
            object ShowPercentage = null, object ShowBubbleSize = null, object Separator = null)
        {
            // Only Type is passed on; every other option is ignored here.
            foreach (Series s in SeriesCollection()) s.ApplyDataLabels(Type);
        }

        public object Axes(object Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            var type = (XlAxisType)Type;
            if (!_axes.TryGetValue(type, out Axis axis)) _axes[type] = axis = new Axis();
            return axis;
        }

        public void ChartWizard(object Source = null, object Gallery = null, object Format = null, object PlotBy = null,
            object CategoryLabels = null, object SeriesLabels = null, object HasLegend = null)
        {
            // Format, CategoryLabels, SeriesLabels and HasLegend are ignored here.
            if (Gallery is XlChartType type) ChartType = type;
            SetSourceData((Range)Source, PlotBy);
        }

        public void SetSourceData(Range Source, object PlotBy = null)
        {
            _source = Source ?? _source;
            if (PlotBy is XlRowCol by) _plotBy = by;
            _series = null;
        }

        // One series per row (or column) of the source after the first, named by its first cell; the first row (or column) holds the categories.
        public SeriesCollection SeriesCollection(object Index = null)
        {
            if (_series != null) return _series;
            _series = new SeriesCollection();
            if (_source == null) return _series;
            bool rows = _plotBy == XlRowCol.xlRows;
            int outer1 = rows ? _source.R1 : _source.C1, outer2 = rows ? _source.R2 : _source.C2;
            int inner1 = rows ? _source.C1 : _source.R1, inner2 = rows ? _source.C2 : _source.R2;
            // Excel decides from the data whether the first row and column hold labels; here they
            // always do, unless the source is a single row or column. For example, A1:C3 plotted
            // by columns gives two series, named by B1 and C1, with the values of rows 2 and 3.
            for (int o = outer1 + (outer2 > outer1 ? 1 : 0); o <= outer2; o++)
            {
                var values = new List<object>();
                for (int i = inner1 + 1; i <= inner2; i++) values.Add(Value(rows ? o : i, rows ? i : o));
                _series.List.Add(new Series(Convert.ToString(Value(rows ? o : inner1, rows ? inner1 : o), CultureInfo.InvariantCulture), values.ToArray()));
            }
            return _series;
        }

        private object Value(int r, int c) { _source.Sheet.Values.TryGetValue((r, c), out object v); return v; }

        internal void Write(StringBuilder sb, ChartObject at)
        {
            sb.Append("Chart\t").Append(at.TopLeftCell).Append('\t').Append(ChartType).Append('\t')
              .Append(_source == null ? "" : "'" + _source.Sheet.Name + "'!" + _source.Address()).Append('\t')
              .AppendLine(HtmlTable.Escape(HasTitle ? ChartTitle.Caption : ""));
            foreach (Series s in SeriesCollection())
                sb.Append("Series\t").Append(HtmlTable.Escape(s.Name)).Append('\t').AppendLine(string.Join("\t", s.Values.Select(HtmlTable.Escape)));
        }
    }

    public class ChartTitle
    {
        public Font Font { get; } = new Font();
        public string Caption { get; set; }
    }

    public class Legend
    {
        public XlLegendPosition Position { get; set; }
        public double Top { get; set; }
    }

    public class Axis
    {
        public AxisTitle AxisTitle { get; } = new AxisTitle();
        public bool HasTitle { get; set; }
        public bool ReversePlotOrder { get; set; }
    }

    public class AxisTitle
    {
        public object Orientation { get; set; }
        public string Text { get; set; }
    }

    public class SeriesCollection : IEnumerable
    {
        internal readonly List<Series> List = new List<Series>();
        public int Count => List.Count;
        public Series Item(object Index) { return List[Convert.ToInt32(Index) - 1]; }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class Series
    {
        private readonly List<DataLabel> _labels;
        internal readonly string Name;

        internal Series(string name, object[] values)
        {
            Name = name; Values = values; _labels = values.Select(v => new DataLabel()).ToList();
        }

        public object[] Values { get; }
        public Interior Interior { get; } = new Interior();
        public Border Border { get; } = new Border();
        public bool HasDataLabels { get; set; }

        public void ApplyDataLabels(XlDataLabelsType Type = XlDataLabelsType.xlDataLabelsShowValue, object LegendKey = null, object AutoText = null,
            object HasLeaderLines = null, object ShowSeriesName = null, object ShowCategoryName = null, object ShowValue = null,
            object ShowPercentage = null, object ShowBubbleSize = null, object Separator = null)
        {
            HasDataLabels = Type != XlDataLabelsType.xlDataLabelsShowNone;
        }

        /// <summary>
        /// Only one label can be looked up here, by its 1-based number, whereas Excel returns the
        /// whole DataLabels collection when no index is given.
        /// </summary>
        public object DataLabels(object Index = null) { return _labels[Convert.ToInt32(Index) - 1]; }
    }

    public class DataLabel
    {
        public Interior Interior { get; } = new Interior();
        public XlDataLabelPosition Position { get; set; }
    }
}
