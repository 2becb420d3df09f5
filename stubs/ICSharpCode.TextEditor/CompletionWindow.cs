// Stand-in for ICSharpCode.TextEditor (code completion window): own code written from this program's callers; not the vendor's library.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
    public enum CompletionDataProviderKeyResult { NormalKey, InsertionKey, BeforeStartKey }

    /// <summary>
    /// The library's ICompletionData also carries an image index, a description and a priority, and
    /// lets Text be set; this stub asks only for the text and the insert action.
    /// </summary>
    public interface ICompletionData
    {
        string Text { get; }
        bool InsertAction(TextArea textArea, char ch);
    }

    /// <summary>
    /// The library's provider also has a PreSelection property; this stub's provider does not.
    /// </summary>
    public interface ICompletionDataProvider
    {
        ImageList ImageList { get; }
        int DefaultIndex { get; }
        CompletionDataProviderKeyResult ProcessKey(char key);
        bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key);
        ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped);
    }

    public class DefaultCompletionData : ICompletionData
    {
        public DefaultCompletionData(string text, string description, int imageIndex) { Text = text; Description = description; ImageIndex = imageIndex; }
        public string Text { get; }
        public string Description { get; }
        public int ImageIndex { get; }
        public bool InsertAction(TextArea textArea, char ch) { textArea.InsertString(Text); return false; }
        public override string ToString() => Text;
    }

    public class CodeCompletionListView : UserControl
    {
        /// <summary>
        /// Items show as their ToString text in a plain list box; unlike the library's list, no
        /// icon from the provider's ImageList is drawn beside them.
        /// </summary>
        internal readonly ListBox List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        internal CodeCompletionListView(ICompletionData[] data) { List.Items.AddRange(data); Controls.Add(List); }

        public void SelectItemWithStart(string startText)
        {
            if (string.IsNullOrEmpty(startText)) return;
            for (int i = 0; i < List.Items.Count; i++)
                if (((ICompletionData)List.Items[i]).Text.StartsWith(startText, StringComparison.OrdinalIgnoreCase)) { List.SelectedIndex = i; return; }
        }

        internal ICompletionData SelectedData => List.SelectedItem as ICompletionData;
    }

    // A list shown under the caret; the editor keeps the focus and passes navigation keys to it.
    public class CodeCompletionWindow : Form
    {
        readonly TextArea area;
        readonly ICompletionDataProvider provider;
        readonly CodeCompletionListView view;
        string typed;

        CodeCompletionWindow(TextArea area, ICompletionDataProvider provider, ICompletionData[] data, string currentWord)
        {
            this.area = area; this.provider = provider; typed = currentWord ?? "";
            FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; Size = new Size(260, 160);
            view = new CodeCompletionListView(data) { Dock = DockStyle.Fill };
            Controls.Add(view);
            if (provider.DefaultIndex >= 0 && provider.DefaultIndex < data.Length) view.List.SelectedIndex = provider.DefaultIndex;
            view.SelectItemWithStart(typed);
            view.List.DoubleClick += (s, e) => Insert('\0');
            var box = area.Box;
            var p = box.PointToScreen(box.GetPositionFromCharIndex(area.Doc.BoxOffset(area.Caret.Offset)));
            Location = new Point(p.X, p.Y + area.Font.Height);
            area.CompletionKeys = Key;
            FormClosed += (s, e) => { if (area.CompletionKeys == Key) area.CompletionKeys = null; };
        }

        protected override bool ShowWithoutActivation => true;

        public static CodeCompletionWindow ShowCompletionWindow(Form parent, TextEditorControl control, string fileName, ICompletionDataProvider completionDataProvider, char firstChar, string currentWord)
        {
            var area = control.ActiveTextAreaControl.TextArea;
            var data = completionDataProvider.GenerateCompletionData(fileName, area, firstChar);
            if (data == null || data.Length == 0) return null;
            var window = new CodeCompletionWindow(area, completionDataProvider, data, currentWord);
            window.Show(parent);
            return window;
        }

        public bool ProcessKeyEvent(char ch)
        {
            switch (provider.ProcessKey(ch))
            {
                case CompletionDataProviderKeyResult.NormalKey:
                    typed += ch;
                    view.SelectItemWithStart(typed);
                    return false;
                case CompletionDataProviderKeyResult.InsertionKey:
                    return Insert(ch);
                default:
                    return false;
            }
        }

        bool Key(Keys key)
        {
            var list = view.List;
            switch (key)
            {
                case Keys.Up: if (list.SelectedIndex > 0) list.SelectedIndex--; return true;
                case Keys.Down: if (list.SelectedIndex < list.Items.Count - 1) list.SelectedIndex++; return true;
                case Keys.Enter: case Keys.Tab: Insert('\n'); return true;
                case Keys.Escape: Close(); return true;
            }
            return false;
        }

        bool Insert(char ch)
        {
            var data = view.SelectedData;
            bool result = data != null && provider.InsertAction(data, area, area.Caret.Offset, ch);
            Close();
            return result;
        }
    }
}
