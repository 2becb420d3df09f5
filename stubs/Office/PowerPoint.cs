// Stand-in for Microsoft.Office.Interop.PowerPoint: own code written from this program's callers; not the vendor's library.
// PowerPoint itself is not here: the presentation keeps its slides and shapes and SaveCopyAs writes them out as plain text
// (a pasted picture as its PNG in base64).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutTitleOnly = 11, ppLayoutBlank = 12, ppLayoutMixed = -2 }
    public enum PpMouseActivation { ppMouseClick = 1 }
    public enum PpActionType { ppActionNone = 0, ppActionHyperlink = 7 }
    public enum PpAlertLevel { ppAlertsNone = 1 }
    public enum PpAutoSize { ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }
    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignRight = 3 }
    public enum PpSaveAsFileType { ppSaveAsPresentation = 1 }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
        /// <summary>
        /// Version is fixed at "16.0" in this stub, whereas PowerPoint reports the version that is
        /// installed.
        /// </summary>
        public string Version => "16.0";
        public PpAlertLevel DisplayAlerts { get; set; }
        public void Activate() { }
        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Presentations
    {
        /// <summary>
        /// WithWindow is ignored here, while in PowerPoint msoTrue opens the new presentation in a
        /// visible window.
        /// </summary>
        public _Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue) { return new _Presentation(); }
    }

    public class _Presentation
    {
        public Master SlideMaster { get; } = new Master();
        public Slides Slides { get; } = new Slides();
        internal string Template;

        /// <summary>
        /// Only the file name is kept, for SaveCopyAs to write out; PowerPoint applies the
        /// template's design to the slides.
        /// </summary>
        public void ApplyTemplate(string FileName) { Template = FileName; }
        public void NewWindow() { }

        /// <summary>
        /// FileFormat and EmbedTrueTypeFonts are ignored here, unlike PowerPoint, which picks the
        /// saved format and font embedding from them.
        /// </summary>
        public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsPresentation, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoFalse)
        {
            var sb = new StringBuilder("Presentation\t").AppendLine(FileName);
            if (Template != null) sb.Append("Template\t").AppendLine(Template);
            int index = 1;
            foreach (Slide slide in Slides.List)
            {
                sb.Append("Slide\t").Append(index++).Append('\t').Append(slide.Name).Append('\t').Append(slide.SlideID).AppendLine();
                foreach (Shape shape in slide.Shapes) shape.Write(sb);
            }
            File.WriteAllText(FileName, sb.ToString());
        }
    }

    public class Master
    {
        /// <summary>
        /// Slide size is fixed at 720 by 540 points in this stub; PowerPoint returns the
        /// presentation's own size.
        /// </summary>
        public float Width => 720;
        public float Height => 540;
    }

    public class Slides
    {
        internal readonly List<Slide> List = new List<Slide>();
        private int _nextId = 256;

        public int Count => List.Count;
        public Slide this[object Index] => List[Convert.ToInt32(Index) - 1];

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var slide = new Slide(this, _nextId++);
            slide.Name = "Slide" + slide.SlideID;
            // A title-only layout gets a plain text box at a fixed place here; PowerPoint adds a
            // title placeholder.
            if (Layout == PpSlideLayout.ppLayoutTitleOnly) slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 36, 20, 648, 90);
            List.Insert(Math.Max(0, Math.Min(Index - 1, List.Count)), slide);
            return slide;
        }
    }

    public class Slide
    {
        private readonly Slides _owner;
        internal Slide(Slides owner, int id) { _owner = owner; SlideID = id; Shapes = new Shapes(); }

        public string Name { get; set; }
        public int SlideID { get; }
        public Shapes Shapes { get; }
        public void Delete() { _owner.List.Remove(this); }
    }

    public class Shapes : IEnumerable
    {
        private readonly List<Shape> _list = new List<Shape>();

        /// <summary>
        /// Only a number works as Index here, since a shape name makes Convert.ToInt32 throw;
        /// PowerPoint's Shapes also finds a shape by name.
        /// </summary>
        public Shape this[object Index] => _list[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() { return _list.ToArray().GetEnumerator(); }
        internal void Remove(Shape shape) { _list.Remove(shape); }

        private Shape Add(Shape shape) { _list.Add(shape); return shape; }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add(new Shape(this, MsoShapeType.msoTextBox, Left, Top, Width, Height));
        }

        public Shape AddTable(int NumRows, int NumColumns, float Left = 0, float Top = 0, float Width = 0, float Height = 0)
        {
            var shape = new Shape(this, MsoShapeType.msoTable, Left, Top, Width, Height);
            shape.Table = new Table(NumRows, NumColumns);
            return Add(shape);
        }

        // Takes what is on the clipboard: a picture (its "PNG" form) becomes a picture shape, an HTML table a table shape, other text a text box.
        public object Paste()
        {
            // This stub returns a single Shape, whereas PowerPoint's Shapes.Paste returns a
            // ShapeRange of the pasted shapes.
            if (Clipboard.ContainsData("PNG"))
            {
                var image = System.Drawing.Image.FromStream((Stream)Clipboard.GetData("PNG"));
                return Add(new Shape(this, MsoShapeType.msoPicture, 10, 10, image.Width, image.Height) { Picture = image });
            }
            object data = Clipboard.GetData(DataFormats.Html);
            string html = data is Stream stream ? new StreamReader(stream, Encoding.UTF8).ReadToEnd() : data as string ?? Clipboard.GetText();
            var rows = HtmlTable.Read(html);
            if (rows.Count == 0)
            {
                Shape box = AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 10, 700, 30);
                box.TextFrame.TextRange.Text = html;
                return box;
            }
            int columns = rows.Max(r => r.Sum(c => Math.Max(1, c.Value)));
            Shape shape = AddTable(rows.Count, Math.Max(1, columns), 10, 10, 700, 520);
            for (int i = 0; i < rows.Count; i++)
            {
                int j = 1;
                foreach (var cell in rows[i])
                {
                    Cell target = shape.Table.Columns[j].Cells[i + 1];
                    target.Shape.TextFrame.TextRange.Text = cell.Key;
                    if (cell.Value > 1) target.Merge(shape.Table.Columns[j + cell.Value - 1].Cells[i + 1]);
                    j += Math.Max(1, cell.Value);
                }
            }
            return shape;
        }
    }

    public class Shape
    {
        private readonly Shapes _owner;

        internal Shape(Shapes owner, MsoShapeType type, float left, float top, float width, float height)
        {
            _owner = owner; Type = type; Left = left; Top = top; Width = width; Height = height;
            TextFrame = new TextFrame();
        }

        public MsoShapeType Type { get; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Table Table { get; internal set; }
        public TextFrame TextFrame { get; }
        internal MsoZOrderCmd Order;
        internal System.Drawing.Image Picture;

        public void Delete() { _owner?.Remove(this); }
        /// <summary>
        /// ZOrder only records the command here; PowerPoint moves the shape in the stacking order.
        /// </summary>
        public void ZOrder(MsoZOrderCmd ZOrderCmd) { Order = ZOrderCmd; }

        internal void Write(StringBuilder sb)
        {
            if (Picture != null)
            {
                using (var png = new MemoryStream())
                {
                    Picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    sb.Append("Picture\t").Append(Picture.Width).Append('x').Append(Picture.Height).Append("\tpng ").AppendLine(Convert.ToBase64String(png.ToArray()));
                }
                return;
            }
            if (Table == null)
            {
                var text = TextFrame.TextRange;
                sb.Append("Textbox\t").Append(HtmlTable.Escape(text.Text));
                var click = text.ActionSettings[PpMouseActivation.ppMouseClick];
                if (click.Action == PpActionType.ppActionHyperlink) sb.Append("\tlink ").Append(click.Hyperlink.SubAddress);
                sb.AppendLine();
                return;
            }
            sb.Append("Table\t").Append(Table.Rows.Count).Append('x').Append(Table.Columns.Count).AppendLine();
            for (int r = 1; r <= Table.Rows.Count; r++)
                for (int c = 1; c <= Table.Columns.Count; c++)
                {
                    Cell cell = Table.Columns[c].Cells[r];
                    string text = cell.Shape.TextFrame.TextRange.Text;
                    if (cell.MergedInto == null && !string.IsNullOrEmpty(text))
                        sb.Append(r).Append(',').Append(c).Append('\t').AppendLine(HtmlTable.Escape(text));
                }
        }
    }

    public class TextFrame
    {
        public TextRange TextRange { get; } = new TextRange();
        public PpAutoSize AutoSize { get; set; }
        public MsoHorizontalAnchor HorizontalAnchor { get; set; }
    }

    public class TextRange
    {
        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();
        public ActionSettings ActionSettings { get; } = new ActionSettings();
        /// <summary>
        /// Height is estimated as lines times font size times 1.2, so two lines at 18 points give
        /// 43.2; PowerPoint measures the laid-out text.
        /// </summary>
        public float BoundHeight => Math.Max(1, (Text ?? "").Split('\n').Length) * Font.Size * 1.2f;
    }

    public class Font
    {
        public MsoTriState Bold { get; set; }
        public MsoTriState Underline { get; set; }
        public string Name { get; set; } = "Calibri";
        public float Size { get; set; } = 18;
    }

    public class ParagraphFormat { public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft; }

    public class ActionSettings
    {
        private readonly ActionSetting _click = new ActionSetting();
        /// <summary>
        /// Every activation gives the same setting here; PowerPoint keeps separate settings for
        /// mouse click and mouse over.
        /// </summary>
        public ActionSetting this[PpMouseActivation Index] => _click;
    }

    public class ActionSetting
    {
        public PpActionType Action { get; set; }
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public class Hyperlink { public string SubAddress { get; set; } }

    // Cells are kept row by row; Columns[j].Cells[i] and Rows[i] look into the same grid.
    public class Table
    {
        internal readonly List<List<Cell>> Grid;

        internal Table(int rows, int columns)
        {
            Grid = Enumerable.Range(0, rows).Select(r => Enumerable.Range(0, columns).Select(c => new Cell(this)).ToList()).ToList();
            Columns = new Columns(this, columns);
            Rows = new Rows(this);
        }

        public Columns Columns { get; }
        public Rows Rows { get; }
    }

    public class Columns : IEnumerable
    {
        private readonly List<Column> _list;
        internal Columns(Table table, int count) { _list = Enumerable.Range(0, count).Select(i => new Column(table, i)).ToList(); }

        public int Count => _list.Count;
        public Column this[int Index] => _list[Index - 1];
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class Column
    {
        internal Column(Table table, int index) { Cells = new CellRange(table, index); }
        public CellRange Cells { get; }
        public float Width { get; set; }
    }

    public class CellRange
    {
        private readonly Table _table;
        private readonly int _column;
        internal CellRange(Table table, int column) { _table = table; _column = column; }
        public Cell this[int Index] => _table.Grid[Index - 1][_column];
    }

    public class Cell
    {
        private readonly Table _table;
        internal Cell MergedInto;
        internal Cell(Table table) { _table = table; }
        public Shape Shape { get; } = new Shape(null, MsoShapeType.msoTextBox, 0, 0, 0, 0);

        // Every other cell of the rectangle from this cell to MergeTo becomes part of this one.
        public void Merge(Cell MergeTo)
        {
            int r1 = _table.Grid.FindIndex(r => r.Contains(this)), r2 = _table.Grid.FindIndex(r => r.Contains(MergeTo));
            int c1 = _table.Grid[r1].IndexOf(this), c2 = _table.Grid[r2].IndexOf(MergeTo);
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                    if (_table.Grid[r][c] != this) _table.Grid[r][c].MergedInto = this;
        }
    }

    public class Rows
    {
        private readonly Table _table;
        internal Rows(Table table) { _table = table; }

        public int Count => _table.Grid.Count;
        public Row this[int Index] => new Row(_table, _table.Grid[Index - 1]);
    }

    public class Row
    {
        private readonly Table _table;
        private readonly List<Cell> _cells;
        internal Row(Table table, List<Cell> cells) { _table = table; _cells = cells; }
        public void Delete() { _table.Grid.Remove(_cells); }
    }
}
