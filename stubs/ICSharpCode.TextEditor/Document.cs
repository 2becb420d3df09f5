// Stand-in for ICSharpCode.TextEditor (Document): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.TextEditor.Util;

namespace ICSharpCode.TextEditor.Document
{
    public class DocumentEventArgs : EventArgs
    {
        internal DocumentEventArgs(int offset, int length, string text) { Offset = offset; Length = length; Text = text; }
        public int Offset { get; }
        public int Length { get; }
        public string Text { get; }
        internal int BoxStart, BoxLength;
        internal bool Whole;
    }

    public interface IDocument
    {
        IHighlightingStrategy HighlightingStrategy { get; set; }
        MarkerStrategy MarkerStrategy { get; }
        bool ReadOnly { get; }
        ITextEditorProperties TextEditorProperties { get; }
        int TextLength { get; }
        int TotalNumberOfLines { get; }
        UndoStack UndoItems { get; }
        LineSegment GetLineSegment(int lineNumber);
        void Insert(int offset, string text);
        TextLocation OffsetToPosition(int offset);
        event EventHandler<DocumentEventArgs> DocumentChanged;
    }

    // Text with a line index; offsets in the editing box differ only where a line ends in "\r\n" (shown as "\n").
    public class DefaultDocument : IDocument
    {
        string text = "";
        readonly List<int> starts = new List<int> { 0 }, lens = new List<int> { 0 }, boxStarts = new List<int> { 0 };
        IHighlightingStrategy strategy = HighlightingStrategyFactory.Plain;
        internal bool Recording = true;
        internal event Action HighlightingChanged;

        public DefaultDocument() { UndoItems = new UndoStack(this); }

        public event EventHandler<DocumentEventArgs> DocumentChanged;
        public IHighlightingStrategy HighlightingStrategy
        {
            get { return strategy; }
            set { strategy = value ?? HighlightingStrategyFactory.Plain; HighlightingChanged?.Invoke(); }
        }
        public MarkerStrategy MarkerStrategy { get; } = new MarkerStrategy();
        public bool ReadOnly { get; set; }
        public ITextEditorProperties TextEditorProperties { get; } = new DefaultTextEditorProperties();
        public int TextLength => text.Length;
        public int TotalNumberOfLines => starts.Count;
        public UndoStack UndoItems { get; }

        public LineSegment GetLineSegment(int lineNumber)
        {
            if (lineNumber < 0 || lineNumber >= starts.Count) throw new ArgumentOutOfRangeException(nameof(lineNumber));
            return new LineSegment(starts[lineNumber], lens[lineNumber], text.Substring(starts[lineNumber], lens[lineNumber]));
        }

        /// <summary>
        /// The library's document ignores Insert when ReadOnly is set; this stub inserts
        /// regardless, and only RemoveSelectedText checks ReadOnly.
        /// </summary>
        public void Insert(int offset, string text) => Replace(offset, 0, text);

        public TextLocation OffsetToPosition(int offset)
        {
            offset = Clamp(offset, 0, text.Length);
            int l = LineOf(starts, offset);
            return new TextLocation(Math.Min(offset - starts[l], lens[l]), l);
        }

        internal string TextContent => text;
        internal string BoxText => text.Replace("\r\n", "\n").Replace('\r', '\n');
        internal string NewLine => text.Contains("\r\n") ? "\r\n" : text.IndexOf('\n') >= 0 ? "\n" : Environment.NewLine;
        internal string GetText(int offset, int length) => text.Substring(offset, length);
        internal int LineLength(int line) => lens[line];
        internal int BoxLineStart(int line) => boxStarts[line];
        internal int PositionToOffset(TextLocation p)
        {
            int l = Clamp(p.Y, 0, starts.Count - 1);
            return starts[l] + Clamp(p.X, 0, lens[l]);
        }
        internal int BoxOffset(int offset) { var p = OffsetToPosition(offset); return boxStarts[p.Y] + p.X; }
        internal int DocOffset(int box)
        {
            int l = LineOf(boxStarts, Math.Max(0, box));
            return starts[l] + Math.Min(box - boxStarts[l], lens[l]);
        }

        internal void SetText(string value) => Replace(0, text.Length, value, true);

        internal void Replace(int offset, int length, string s, bool whole = false)
        {
            s = s ?? "";
            offset = Clamp(offset, 0, text.Length);
            length = Clamp(length, 0, text.Length - offset);
            int bs = BoxOffset(offset);
            var e = new DocumentEventArgs(offset, length, s) { BoxStart = bs, BoxLength = BoxOffset(offset + length) - bs, Whole = whole };
            string old = text.Substring(offset, length);
            text = text.Substring(0, offset) + s + text.Substring(offset + length);
            Index();
            MarkerStrategy.Shift(offset, length, s.Length);
            if (whole) UndoItems.Clear();
            else if (Recording) UndoItems.Push(offset, old, s);
            DocumentChanged?.Invoke(this, e);
        }

        void Index()
        {
            starts.Clear(); lens.Clear(); boxStarts.Clear();
            int s = 0, shift = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\r' && c != '\n') continue;
                int d = c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                starts.Add(s); lens.Add(i - s); boxStarts.Add(s - shift);
                shift += d - 1; i += d - 1; s = i + 1;
            }
            starts.Add(s); lens.Add(text.Length - s); boxStarts.Add(s - shift);
        }

        static int LineOf(List<int> list, int v) { int i = list.BinarySearch(v); return i >= 0 ? i : Math.Max(0, ~i - 1); }
        static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
    }

    public class LineSegment
    {
        internal LineSegment(int offset, int length, string text)
        {
            Offset = offset; Length = length;
            // Words here are just the runs between spaces and tabs, with no colour and no
            // whitespace entries, whereas in the library a line's words come from the highlighting
            // strategy's parse of that line.
            Words = TextUtilities.SplitWords(text).Select(w => new TextWord(w)).ToList();
        }
        public int Offset { get; }
        public int Length { get; }
        public List<TextWord> Words { get; }
    }

    public class TextWord
    {
        internal TextWord(string word) { Word = word; }
        public string Word { get; }
    }

    public class UndoStack
    {
        class Op { public int Offset; public string Old, New; }
        readonly DefaultDocument doc;
        readonly List<List<Op>> undo = new List<List<Op>>(), redo = new List<List<Op>>();
        internal UndoStack(DefaultDocument doc) { this.doc = doc; }

        /// <summary>
        /// In the library Undo and Redo are public methods of this class that return nothing; here
        /// they are internal and report a caret offset instead.
        /// </summary>
        public int UndoItemCount => undo.Count;
        public int RedoItemCount => redo.Count;

        public void CombineLast(int actionCount)
        {
            actionCount = Math.Min(actionCount, undo.Count);
            if (actionCount < 2) return;
            int from = undo.Count - actionCount;
            var group = undo.Skip(from).SelectMany(g => g).ToList();
            undo.RemoveRange(from, actionCount);
            undo.Add(group);
        }

        internal void Push(int offset, string old, string neu) { undo.Add(new List<Op> { new Op { Offset = offset, Old = old, New = neu } }); redo.Clear(); }
        internal void Clear() { undo.Clear(); redo.Clear(); }

        // Both return the offset the caret goes to, or -1 when there was nothing to do.
        internal int Undo() => Apply(undo, redo, true);
        internal int Redo() => Apply(redo, undo, false);

        int Apply(List<List<Op>> from, List<List<Op>> to, bool back)
        {
            if (from.Count == 0) return -1;
            var group = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            int caret = -1;
            doc.Recording = false;
            try
            {
                for (int i = 0; i < group.Count; i++)
                {
                    var op = group[back ? group.Count - 1 - i : i];
                    string remove = back ? op.New : op.Old, insert = back ? op.Old : op.New;
                    doc.Replace(op.Offset, remove.Length, insert);
                    caret = op.Offset + insert.Length;
                }
            }
            finally { doc.Recording = true; }
            to.Add(group);
            return caret;
        }
    }

    public interface ISelection
    {
        TextLocation StartPosition { get; }
        TextLocation EndPosition { get; }
        int Offset { get; }
        int EndOffset { get; }
        int Length { get; }
    }

    public class DefaultSelection : ISelection
    {
        readonly DefaultDocument doc;
        public DefaultSelection(IDocument document, TextLocation startPosition, TextLocation endPosition)
        {
            // The library accepts any IDocument here; this stub casts to DefaultDocument, so any
            // other IDocument implementation throws InvalidCastException.
            doc = (DefaultDocument)document;
            bool back = endPosition.Y < startPosition.Y || endPosition.Y == startPosition.Y && endPosition.X < startPosition.X;
            StartPosition = back ? endPosition : startPosition;
            EndPosition = back ? startPosition : endPosition;
        }
        public TextLocation StartPosition { get; }
        public TextLocation EndPosition { get; }
        public int Offset => doc.PositionToOffset(StartPosition);
        public int EndOffset => doc.PositionToOffset(EndPosition);
        public int Length => EndOffset - Offset;
    }

    public class SelectionManager
    {
        readonly DefaultDocument doc;
        readonly Caret caret;
        internal event Action Shown;
        internal SelectionManager(DefaultDocument doc, Caret caret) { this.doc = doc; this.caret = caret; }

        public event EventHandler SelectionChanged;
        public List<ISelection> SelectionCollection { get; } = new List<ISelection>();
        public bool HasSomethingSelected => SelectionCollection.Count > 0 && SelectionCollection[0].Length > 0;
        public string SelectedText => HasSomethingSelected ? doc.GetText(SelectionCollection[0].Offset, SelectionCollection[0].Length) : "";
        public int SelectedTextLength => HasSomethingSelected ? SelectionCollection[0].Length : 0;

        public void SetSelection(ISelection selection) => Set(selection, false);
        public void SetSelection(TextLocation startPosition, TextLocation endPosition) => Set(new DefaultSelection(doc, startPosition, endPosition), false);
        public void ClearSelection() => Set(null, false);

        public void RemoveSelectedText()
        {
            if (!HasSomethingSelected || doc.ReadOnly) return;
            int offset = SelectionCollection[0].Offset, length = SelectionCollection[0].Length;
            Set(null, false);
            doc.Replace(offset, length, "");
            if (caret.Offset > offset) caret.Position = doc.OffsetToPosition(offset);
        }

        internal void Set(ISelection selection, bool fromView)
        {
            bool had = SelectionCollection.Count > 0;
            SelectionCollection.Clear();
            if (selection != null) SelectionCollection.Add(selection);
            if (!fromView) Shown?.Invoke();
            if (had || selection != null) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum TextMarkerType { Invisible, SolidBlock }

    public class TextMarker
    {
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color, Color foreColor)
        {
            Offset = offset; Length = length; TextMarkerType = textMarkerType; Color = color; ForeColor = foreColor;
        }
        public int Offset { get; internal set; }
        public int Length { get; }
        public TextMarkerType TextMarkerType { get; }
        public Color Color { get; }
        public Color ForeColor { get; }
    }

    public class MarkerStrategy
    {
        internal readonly List<TextMarker> Markers = new List<TextMarker>();
        internal event Action<TextMarker> Changed;

        public void AddMarker(TextMarker marker) { Markers.Add(marker); Changed?.Invoke(marker); }
        public void RemoveMarker(TextMarker marker) { if (Markers.Remove(marker)) Changed?.Invoke(marker); }

        internal void Shift(int offset, int removed, int inserted)
        {
            for (int i = Markers.Count - 1; i >= 0; i--)
            {
                var m = Markers[i];
                if (m.Offset >= offset + removed) m.Offset += inserted - removed;
                else if (m.Offset + m.Length > offset) Markers.RemoveAt(i);
            }
        }
    }

    public interface ITextEditorProperties
    {
        bool ShowInvalidLines { get; set; }
        bool ShowSpaces { get; set; }
    }

    public class DefaultTextEditorProperties : ITextEditorProperties
    {
        public bool ShowInvalidLines { get; set; }
        public bool ShowSpaces { get; set; }
    }

    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    // Colours a line by regular expressions; the leftmost match wins, ties go to the earlier rule.
    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        readonly Regex regex;
        readonly Color[] colors;
        internal readonly string[] Extensions;

        internal DefaultHighlightingStrategy(string name, string extensions, RegexOptions options, params (string Pattern, Color Color)[] rules)
        {
            Name = name;
            Extensions = extensions.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            colors = rules.Select(r => r.Color).ToArray();
            if (rules.Length > 0) regex = new Regex(string.Join("|", rules.Select(r => "(" + r.Pattern + ")")), options | RegexOptions.Compiled);
        }

        public string Name { get; }
        internal bool Colours => regex != null;

        /// <summary>
        /// Each line is coloured on its own, so a comment or string that runs past the end of a
        /// line leaves the following line uncoloured, whereas the library's highlighting
        /// definitions carry such spans across lines.
        /// </summary>
        internal IEnumerable<(int Start, int Length, Color Color)> Spans(string line)
        {
            if (regex == null) yield break;
            foreach (Match m in regex.Matches(line))
                for (int g = 1; g < m.Groups.Count; g++)
                    if (m.Groups[g].Success && m.Length > 0) { yield return (m.Index, m.Length, colors[g - 1]); break; }
        }
    }

    public static class HighlightingStrategyFactory
    {
        internal static readonly DefaultHighlightingStrategy Plain = new DefaultHighlightingStrategy("Default", "", RegexOptions.None);
        const string Str = "\"[^\"]*\"?|'[^']*'?";
        static readonly DefaultHighlightingStrategy[] known =
        {
            Plain,
            new DefaultHighlightingStrategy("XML", ".xml .xsl .xslt .xsd .config .resx .htm .html", RegexOptions.None,
                (@"<!--.*?(?:-->|$)", Color.Green), (@"(?<==\s*)(?:" + Str + ")", Color.Blue), (@"</?[\w:.\-]+|/?>|<\?[\w:.\-]*|\?>", Color.Maroon),
                (@"[\w:.\-]+(?=\s*=\s*[""'])", Color.Red), (@"&[#\w]+;", Color.Teal)),
            new DefaultHighlightingStrategy("SQL", ".sql", RegexOptions.IgnoreCase,
                (@"--.*$", Color.Green), (@"'(?:[^']|'')*'?", Color.Red),
                (@"\b(?:SELECT|FROM|WHERE|AND|OR|NOT|INSERT|INTO|VALUES|UPDATE|SET|DELETE|CREATE|TABLE|DROP|ALTER|JOIN|INNER|LEFT|RIGHT|OUTER|ON|AS|ORDER|BY|GROUP|HAVING|NULL|IS|IN|LIKE|DISTINCT|UNION|ALL|CASE|WHEN|THEN|ELSE|END|EXISTS|BETWEEN|TOP|DESC|ASC|INDEX|VIEW|PRIMARY|KEY)\b", Color.Blue),
                (@"\b\d+(?:\.\d+)?\b", Color.DarkRed)),
            new DefaultHighlightingStrategy("CSS", ".css", RegexOptions.None,
                (@"/\*.*?(?:\*/|$)", Color.Green), (Str, Color.Blue), (@"[\w\-]+(?=\s*:)", Color.Red), (@"#[0-9a-fA-F]{3,6}\b|\b\d+(?:\.\d+)?(?:px|em|pt|%)?", Color.DarkRed)),
        };

        /// <summary>
        /// The library loads many more named definitions, C# among them; here any name other than
        /// Default, XML, SQL or CSS gives the uncoloured plain strategy.
        /// </summary>
        public static IHighlightingStrategy CreateHighlightingStrategy(string name) =>
            known.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? Plain;

        /// <summary>
        /// Extensions are matched only against this stub's three coloured rule sets, so an
        /// extension such as .cs gives plain text here, while the library picks from its larger
        /// list of file extensions.
        /// </summary>
        public static IHighlightingStrategy CreateHighlightingStrategyForFile(string fileName)
        {
            string ext = string.IsNullOrEmpty(fileName) ? "" : Path.GetExtension(fileName).ToLowerInvariant();
            return known.FirstOrDefault(s => s.Extensions.Contains(ext)) ?? Plain;
        }
    }
}

namespace ICSharpCode.TextEditor.Util
{
    public static class TextUtilities
    {
        public static string[] SplitWords(string line) => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
