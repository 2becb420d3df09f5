// Stand-in for ICSharpCode.TextEditor (control, text area, caret): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public struct TextLocation
    {
        public TextLocation(int column, int line) { X = column; Y = line; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class KeyEventArgs : EventArgs
    {
        internal KeyEventArgs(char key) { Key = key; }
        public char Key { get; }
        public bool Done { get; set; }
    }

    public class DialogKeyEventArgs : EventArgs
    {
        internal DialogKeyEventArgs(Keys keys) { Keys = keys; }
        public Keys Keys { get; }
        public bool Done { get; set; }
    }

    // Line and column are kept as set (callers may step past the end); Offset is the clamped document offset.
    public class Caret
    {
        readonly DefaultDocument doc;
        int line, column;
        internal event Action Moved;
        internal Caret(DefaultDocument doc) { this.doc = doc; }

        public event EventHandler PositionChanged;
        public int Line { get { return line; } set { Set(column, value, false); } }
        public int Column { get { return column; } set { Set(value, line, false); } }
        public TextLocation Position { get { return new TextLocation(column, line); } set { Set(value.X, value.Y, false); } }
        public int Offset => doc.PositionToOffset(Position);

        internal void Set(int col, int ln, bool fromView)
        {
            bool changed = col != column || ln != line;
            column = col; line = ln;
            if (!fromView) Moved?.Invoke();
            if (changed) PositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TextView
    {
        readonly TextArea area;
        internal TextView(TextArea area) { this.area = area; }
        public int FirstVisibleLine => area.FirstVisibleLine;
        public int FontHeight => area.Font.Height;
        public int GetDrawingXPos(int logicalLine, int logicalColumn) =>
            area.Box.Left + area.Box.GetPositionFromCharIndex(area.Doc.BoxOffset(area.Doc.PositionToOffset(new TextLocation(logicalColumn, logicalLine)))).X;
    }

    class EditBox : RichTextBox
    {
        internal TextArea Area;
        // Keys are taken at WM_KEYDOWN (after the form's menus had them on .NET; Mono sends them here only), before the box's own undo/clipboard.
        protected override void WndProc(ref Message m)
        {
            int w = (int)(m.WParam.ToInt64() & 0xFFFF);
            if ((m.Msg == 0x100 || m.Msg == 0x104) && Area.HandleKey((Keys)w | ModifierKeys)) return;
            if (m.Msg == 0x102 && (w == 3 || w == 0x16 || w == 0x18 || w == 0x19 || w == 0x1A)) return; // WM_CHAR of Ctrl+C/V/X/Y/Z
            if (m.Msg == 0x7B && Area.Editor.ContextMenu != null) // WM_CONTEXTMENU: show the editor's menu with the editor as source control
            {
                Area.Editor.ContextMenu.Show(Area.Editor, Area.Editor.PointToClient(Cursor.Position));
                return;
            }
            base.WndProc(ref m);
            if (m.Msg == 0x0F && (Area.Doc.TextEditorProperties.ShowSpaces || Area.Editor.ShowTabs)) DrawMarkers(); // WM_PAINT
        }

        // Over the painted text: a dot on each space (ShowSpaces) and an arrow on each tab (ShowTabs) of the lines in view, as the editor marks them.
        // Mono places a line's start and the character after a tab right, not the characters after those: they are measured from there.
        void DrawMarkers()
        {
            var doc = Area.Doc;
            var flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
            int last = GetLineFromCharIndex(GetCharIndexFromPosition(new Point(ClientSize.Width, ClientSize.Height)));
            using (var g = CreateGraphics())
            using (var measure = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap })
                for (int l = Area.FirstVisibleLine; l <= last && l < doc.TotalNumberOfLines; l++)
                {
                    var seg = doc.GetLineSegment(l);
                    string line = doc.GetText(seg.Offset, seg.Length);
                    int start = doc.BoxLineStart(l), from = 0;
                    Point at = GetPositionFromCharIndex(start);
                    for (int k = 0; k < line.Length; k++)
                    {
                        char c = line[k];
                        if (c != ' ' && c != '\t') continue;
                        int x = at.X + (int)g.MeasureString(line.Substring(from, k - from), Font, int.MaxValue, measure).Width;
                        if (x > ClientSize.Width) break;
                        if (c == ' ' && doc.TextEditorProperties.ShowSpaces || c == '\t' && Area.Editor.ShowTabs)
                            TextRenderer.DrawText(g, c == ' ' ? "\u00B7" : "\u00BB", Font, new Rectangle(x, at.Y, (int)g.MeasureString(" ", Font, int.MaxValue, measure).Width, Font.Height),
                                SystemColors.GrayText, flags | (c == ' ' ? TextFormatFlags.HorizontalCenter : 0));
                        if (c == '\t') { from = k + 1; at = GetPositionFromCharIndex(start + from); }
                    }
                }
        }
    }

    class LineNumbers : Control
    {
        readonly TextArea area;
        public LineNumbers(TextArea area) { this.area = area; Dock = DockStyle.Left; DoubleBuffered = true; BackColor = SystemColors.Control; }
        internal void Refit()
        {
            Width = TextRenderer.MeasureText(new string('9', Math.Max(2, area.Doc.TotalNumberOfLines.ToString().Length)), area.Font).Width + 8;
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            var box = area.Box;
            int total = area.Doc.TotalNumberOfLines;
            for (int l = area.FirstVisibleLine; l < total; l++)
            {
                int y = box.Top + box.GetPositionFromCharIndex(area.Doc.BoxLineStart(l)).Y;
                if (y > Height) break;
                TextRenderer.DrawText(e.Graphics, (l + 1).ToString(), area.Font, new Rectangle(0, y, Width - 4, area.Font.Height), Color.Teal, TextFormatFlags.Right);
            }
        }
    }

    // Shows the document in a RichTextBox; edits typed there go into the document, document changes go back into the box.
    public class TextArea : Control
    {
        internal readonly EditBox Box = new EditBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, WordWrap = false, ScrollBars = RichTextBoxScrollBars.Both, HideSelection = false, AcceptsTab = true, DetectUrls = false };
        internal readonly DefaultDocument Doc;
        internal readonly TextEditorControl Editor;
        internal readonly LineNumbers Gutter;
        internal Func<Keys, bool> CompletionKeys;
        string shown = "";
        int mute;

        internal TextArea(TextEditorControl editor, DefaultDocument doc)
        {
            Editor = editor; Doc = doc;
            Caret = new Caret(doc);
            SelectionManager = new SelectionManager(doc, Caret);
            TextView = new TextView(this);
            Box.Area = this;
            Gutter = new LineNumbers(this);
            Controls.Add(Box);
            Controls.Add(Gutter);
            doc.DocumentChanged += DocumentChanged;
            doc.HighlightingChanged += Render;
            doc.MarkerStrategy.Changed += m => ColorLines(doc.OffsetToPosition(m.Offset).Y, doc.OffsetToPosition(m.Offset + m.Length).Y);
            Caret.Moved += Reveal;
            SelectionManager.Shown += Reveal;
            Box.TextChanged += BoxTextChanged;
            Box.SelectionChanged += (s, e) => { FromBox(); Gutter.Invalidate(); };
            Box.MouseUp += (s, e) => FromBox();
            Box.KeyUp += (s, e) => FromBox();
            Box.VScroll += (s, e) => Gutter.Invalidate();
            Box.Resize += (s, e) => Gutter.Invalidate();
            Box.MouseClick += (s, e) => OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X + Box.Left, e.Y + Box.Top, e.Delta));
            Box.KeyPress += BoxKeyPress;
            Gutter.Refit();
        }

        public Caret Caret { get; }
        public IDocument Document => Doc;
        public SelectionManager SelectionManager { get; }
        public TextView TextView { get; }
        /// <summary>
        /// Both events differ from ICSharpCode.TextEditor, whose handlers return true when they
        /// handled the key; here handlers set Done on the arguments instead, and HandleKey and
        /// BoxKeyPress read it after invoking.
        /// </summary>
        public event EventHandler<DialogKeyEventArgs> DoProcessDialogKey;
        public event EventHandler<KeyEventArgs> KeyEventHandler;

        public void InsertString(string text)
        {
            if (Doc.ReadOnly || string.IsNullOrEmpty(text)) return;
            if (SelectionManager.HasSomethingSelected)
            {
                Caret.Position = SelectionManager.SelectionCollection[0].StartPosition;
                SelectionManager.RemoveSelectedText();
            }
            int offset = Caret.Offset;
            Doc.Replace(offset, 0, text);
            Caret.Position = Doc.OffsetToPosition(offset + text.Length);
        }

        internal int FirstVisibleLine => Box.GetLineFromCharIndex(Box.GetCharIndexFromPosition(new Point(1, 1)));

        internal void ScrollTo(int line)
        {
            mute++;
            Box.Select(Doc.BoxLineStart(Math.Max(0, Math.Min(line, Doc.TotalNumberOfLines - 1))), 0);
            Box.ScrollToCaret();
            mute--;
            Reveal();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Box.Focus(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Gutter.Refit(); }

        // Keys the editor itself acts on (see EditBox.WndProc).
        internal bool HandleKey(Keys key)
        {
            if (CompletionKeys != null && CompletionKeys(key)) return true;
            var args = new DialogKeyEventArgs(key);
            DoProcessDialogKey?.Invoke(this, args);
            if (args.Done) return true;
            switch (key)
            {
                case Keys.Control | Keys.Z: Editor.Undo(); return true;
                case Keys.Control | Keys.Y: Editor.Redo(); return true;
                case Keys.Control | Keys.C: case Keys.Control | Keys.Insert:
                    if (SelectionManager.HasSomethingSelected) Clipboard.SetText(SelectionManager.SelectedText);
                    return true;
                case Keys.Control | Keys.X: case Keys.Shift | Keys.Delete:
                    if (SelectionManager.HasSomethingSelected && !Doc.ReadOnly)
                    {
                        Clipboard.SetText(SelectionManager.SelectedText);
                        Caret.Position = SelectionManager.SelectionCollection[0].StartPosition;
                        SelectionManager.RemoveSelectedText();
                    }
                    return true;
                case Keys.Control | Keys.V: case Keys.Shift | Keys.Insert:
                    if (Clipboard.ContainsText()) InsertString(Clipboard.GetText());
                    return true;
            }
            return false;
        }

        void BoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < ' ') return;
            var args = new KeyEventArgs(e.KeyChar);
            KeyEventHandler?.Invoke(this, args);
            if (args.Done) e.Handled = true;
        }

        // A change typed in the box: find the changed range against what was shown and apply it to the document.
        void BoxTextChanged(object sender, EventArgs e)
        {
            if (mute > 0) return;
            string now = Box.Text;
            int p = 0, max = Math.Min(now.Length, shown.Length);
            while (p < max && now[p] == shown[p]) p++;
            int s = 0;
            while (s < max - p && now[now.Length - 1 - s] == shown[shown.Length - 1 - s]) s++;
            int start = Doc.DocOffset(p), end = Doc.DocOffset(shown.Length - s);
            string inserted = now.Substring(p, now.Length - s - p).Replace("\n", Doc.NewLine);
            shown = now;
            mute++;
            try { Doc.Replace(start, end - start, inserted); }
            finally { mute--; }
            FromBox();
        }

        void DocumentChanged(object sender, DocumentEventArgs e)
        {
            if (mute > 0) // came from the box: it already shows the text
            {
                int l = Doc.OffsetToPosition(e.Offset).Y;
                ColorLines(l, Doc.OffsetToPosition(e.Offset + e.Text.Length).Y);
            }
            else if (e.Whole)
            {
                SelectionManager.Set(null, true);
                Caret.Set(0, 0, true);
                Render();
            }
            else
            {
                mute++;
                Box.Select(e.BoxStart, e.BoxLength);
                Box.SelectedText = e.Text.Replace("\r\n", "\n").Replace('\r', '\n');
                shown = Box.Text;
                mute--;
                SelectionManager.Set(null, true);
                ColorLines(Doc.OffsetToPosition(e.Offset).Y, Doc.OffsetToPosition(e.Offset + e.Text.Length).Y);
                Reveal();
            }
            Gutter.Refit();
        }

        void FromBox()
        {
            if (mute > 0) return;
            int bs = Box.SelectionStart, bl = Box.SelectedText.Length; // Mono's SelectionLength counts a line break as two
            var a = Doc.OffsetToPosition(Doc.DocOffset(bs));
            var b = Doc.OffsetToPosition(Doc.DocOffset(bs + bl));
            if (bl > 0) SelectionManager.Set(new DefaultSelection(Doc, a, b), true);
            else if (SelectionManager.SelectionCollection.Count > 0) SelectionManager.Set(null, true);
            Caret.Set(b.X, b.Y, true);
        }

        // Puts the model's selection (or caret) into the box.
        void Reveal()
        {
            mute++;
            var sel = SelectionManager.SelectionCollection.FirstOrDefault();
            int from = Doc.BoxOffset(sel != null ? sel.Offset : Caret.Offset), to = sel != null ? Doc.BoxOffset(sel.EndOffset) : from;
            Box.Select(from, to - from);
            if (!Editor.Updating) Box.ScrollToCaret();
            mute--;
            Gutter.Invalidate();
        }

        void ColorLines(int first, int last)
        {
            var hl = Doc.HighlightingStrategy as DefaultHighlightingStrategy;
            var marks = Doc.MarkerStrategy.Markers;
            mute++;
            int ss = Box.SelectionStart, sl = Box.SelectedText.Length;
            for (int l = first; l <= last && l < Doc.TotalNumberOfLines; l++)
            {
                int bs = Doc.BoxLineStart(l), len = Doc.LineLength(l), off = Doc.GetLineSegment(l).Offset;
                Tint(bs, len, Box.ForeColor, Box.BackColor);
                if (hl != null && hl.Colours)
                    foreach (var span in hl.Spans(Doc.GetText(off, len))) Tint(bs + span.Start, span.Length, span.Color, Color.Empty);
                foreach (var m in marks)
                {
                    int a = Math.Max(m.Offset, off), b = Math.Min(m.Offset + m.Length, off + len);
                    if (b > a) Tint(bs + a - off, b - a, m.ForeColor, m.Color);
                }
            }
            Box.Select(ss, sl);
            mute--;
        }

        void Tint(int start, int length, Color fore, Color back)
        {
            if (length <= 0) return;
            Box.Select(start, length);
            Box.SelectionColor = fore;
            if (!back.IsEmpty) Box.SelectionBackColor = back;
        }

        // Whole text: one RTF stream with the highlighting colours (fast), then the markers.
        void Render()
        {
            string expected = Doc.BoxText;
            var hl = Doc.HighlightingStrategy as DefaultHighlightingStrategy;
            mute++;
            if (hl != null && hl.Colours)
            {
                Box.Rtf = Rtf(hl);
                string got = Box.Text;
                if (got != expected && expected.StartsWith(got, StringComparison.Ordinal))
                {
                    Box.Select(got.Length, 0);
                    Box.SelectedText = expected.Substring(got.Length);
                }
                if (Box.Text != expected) Box.Text = expected;
            }
            else
            {
                Box.Text = expected;
                Box.SelectAll();
                Box.SelectionColor = Box.ForeColor;
                Box.SelectionBackColor = Box.BackColor;
            }
            shown = Box.Text;
            mute--;
            foreach (var m in Doc.MarkerStrategy.Markers.ToList())
                ColorLines(Doc.OffsetToPosition(m.Offset).Y, Doc.OffsetToPosition(m.Offset + m.Length).Y);
            Reveal();
            Gutter.Refit();
        }

        string Rtf(DefaultHighlightingStrategy hl)
        {
            var colors = new List<Color> { Box.ForeColor };
            var body = new StringBuilder();
            for (int l = 0; l < Doc.TotalNumberOfLines; l++)
            {
                if (l > 0) body.Append("\\par\n");
                var seg = Doc.GetLineSegment(l);
                string line = Doc.GetText(seg.Offset, seg.Length);
                int pos = 0;
                foreach (var span in hl.Spans(line))
                {
                    Escape(body, line, pos, span.Start);
                    int ci = colors.IndexOf(span.Color);
                    if (ci < 0) { colors.Add(span.Color); ci = colors.Count - 1; }
                    body.Append("{\\cf").Append(ci + 1).Append(' ');
                    Escape(body, line, span.Start, span.Start + span.Length);
                    body.Append('}');
                    pos = span.Start + span.Length;
                }
                Escape(body, line, pos, line.Length);
            }
            var rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil ").Append(Font.Name).Append(";}}{\\colortbl ;");
            foreach (var c in colors) rtf.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            rtf.Append("}\\f0\\fs").Append((int)Math.Round(Font.SizeInPoints * 2)).Append("\\cf1 ");
            return rtf.Append(body).Append('}').ToString();
        }

        static void Escape(StringBuilder sb, string s, int from, int to)
        {
            for (int i = from; i < to; i++)
            {
                char c = s[i];
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append("\\tab ");
                else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
                else sb.Append(c);
            }
        }
    }

    public class TextAreaControl : Panel
    {
        internal TextAreaControl(TextEditorControl editor, DefaultDocument doc)
        {
            TextArea = new TextArea(editor, doc) { Dock = DockStyle.Fill };
            Controls.Add(TextArea);
        }

        public TextArea TextArea { get; }
        public Caret Caret => TextArea.Caret;
        public IDocument Document => TextArea.Document;
        public SelectionManager SelectionManager => TextArea.SelectionManager;

        /// <summary>
        /// treshold is ignored and the line is only scrolled into view, wherever ScrollToCaret
        /// leaves it, not centred as in ICSharpCode.TextEditor; ScrollTo then puts the model's
        /// selection back into the box.
        /// </summary>
        public void CenterViewOn(int line, int treshold) => TextArea.ScrollTo(line);

        public void JumpTo(int line)
        {
            SelectionManager.ClearSelection();
            Caret.Position = new TextLocation(0, line);
        }
    }

    public class TextEditorControl : UserControl
    {
        readonly DefaultDocument doc = new DefaultDocument();
        PrintDocument printDocument;
        int updates;

        public TextEditorControl()
        {
            ActiveTextAreaControl = new TextAreaControl(this, doc) { Dock = DockStyle.Fill };
            Controls.Add(ActiveTextAreaControl);
            doc.DocumentChanged += (s, e) => OnTextChanged(EventArgs.Empty);
        }

        public TextAreaControl ActiveTextAreaControl { get; }
        public IDocument Document => doc;
        public ITextEditorProperties TextEditorProperties => doc.TextEditorProperties;
        public bool EnableUndo => doc.UndoItems.UndoItemCount > 0;
        public bool EnableRedo => doc.UndoItems.RedoItemCount > 0;
        public int TextLength => doc.TextLength;
        public override string Text { get { return doc.TextContent; } set { doc.SetText(value); } }
        public char[] TextArray() => doc.TextContent.ToCharArray();

        public bool IsReadOnly
        {
            get { return doc.ReadOnly; }
            set { doc.ReadOnly = value; ActiveTextAreaControl.TextArea.Box.ReadOnly = value; }
        }
        public bool ShowSpaces { get { return doc.TextEditorProperties.ShowSpaces; } set { doc.TextEditorProperties.ShowSpaces = value; ActiveTextAreaControl.TextArea.Box.Invalidate(); } }
        public bool ShowLineNumbers { get { return ActiveTextAreaControl.TextArea.Gutter.Visible; } set { ActiveTextAreaControl.TextArea.Gutter.Visible = value; } }
        public bool ShowTabs { get; set; }
        /// <summary>
        /// These two are stored but never read in this stub, so no end-of-line markers and no
        /// vertical ruler are drawn; in ICSharpCode.TextEditor they turn both on.
        /// </summary>
        public bool ShowEndOfLineMarkers { get; set; }
        public bool ShowVRuler { get; set; }

        public void Undo() => MoveCaret(doc.UndoItems.Undo());
        public void Redo() => MoveCaret(doc.UndoItems.Redo());
        void MoveCaret(int offset) { if (offset >= 0) ActiveTextAreaControl.Caret.Position = doc.OffsetToPosition(offset); }

        internal bool Updating => updates > 0;
        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0 && --updates == 0) Refresh(); }

        public PrintDocument PrintDocument => printDocument ?? (printDocument = CreatePrintDocument());

        PrintDocument CreatePrintDocument()
        {
            var pd = new PrintDocument();
            int next = 0;
            pd.BeginPrint += (s, e) => next = 0;
            // Each line is printed as plain black text in the control's font, with tabs as four
            // spaces and no highlighting colours, unlike ICSharpCode.TextEditor, which prints with
            // the document's highlighting.
            pd.PrintPage += (s, e) =>
            {
                var area = e.MarginBounds;
                float h = Font.GetHeight(e.Graphics), y = area.Top;
                // Each line drawn from its origin: on a printer page libgdiplus draws no text laid out in a rectangle without wrapping.
                using (var format = new StringFormat(StringFormatFlags.NoWrap))
                    while (next < doc.TotalNumberOfLines && (y == area.Top || y + h <= area.Bottom))
                    {
                        var seg = doc.GetLineSegment(next++);
                        e.Graphics.DrawString(doc.GetText(seg.Offset, seg.Length).Replace("\t", "    "), Font, Brushes.Black, area.Left, y, format);
                        y += h;
                    }
                e.HasMorePages = next < doc.TotalNumberOfLines;
            };
            return pd;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) printDocument?.Dispose();
            base.Dispose(disposing);
        }
    }
}
