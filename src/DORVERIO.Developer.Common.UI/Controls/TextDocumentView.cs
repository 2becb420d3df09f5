/*
 * Hosts a text editor control and a hidden status label as a document view. The constructor asks
 * the handler for the editor and subscribes to the document, caret, selection, key and focus
 * events of the active text area. Each event is routed back to the handler for menu, undo-state,
 * caret and key handling, and the line/column status text is kept current. Save and save-as hand
 * the editor's text to the handler, RefreshDocument applies font, whitespace and line-number
 * settings, and the clipboard methods act on the active selection or, for delete, on the character
 * after the caret.
 */
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using Point = System.Drawing.Point;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public class TextDocumentView : DocumentView
    {
        /// <summary>
        /// Both status labels are looked up once per view instance at construction and reused by
        /// every status update.
        /// </summary>
        private readonly string _columnNumberLabel = ResourceService.GetLabelText(ETextResource.Exp_ColumnNumberStatus);
        private readonly string _lineNumberLabel = ResourceService.GetLabelText(ETextResource.Exp_LineNumberStatus);
        private ITextDocumentViewHandler _documentViewHandler;
        private FileType _documentFileType = FileType.Unknown;
        private IExplorerView _document;
        private Label _statusLabel = new Label();
        private TextEditorControl _textEditorControl;

        public FileType DocumentFileType => _documentFileType;

        public TextEditorControl TextEditor => _textEditorControl;

        public override IExplorerView Document => _document;

        public override UserControl DocumentControl => _textEditorControl;

        public override bool GoToCommandEnabled
        {
            get
            {
                // True only when the active area has a document of more than one line, so a
                // one-line or empty document leaves go-to disabled; a missing text area or
                // document also gives false.
                var result = false;

                var textArea = TextEditor.ActiveTextAreaControl;

                if (textArea != null)
                    if (textArea.Document != null)
                        if (textArea.Document.TotalNumberOfLines > 1)
                            result = true;

                return result;
            }
        }

        public override string Text => TextEditor.Text;

        public TextDocumentView(DocumentViewInit init, FileType fileType) : base(init.DocumentViewHandler)
        {
            _document = init.Document;
            _documentFileType = fileType;
            // The handler must implement ITextDocumentViewHandler and CreateEditor must return a
            // TextEditorControl; a failed cast gives null here and a NullReferenceException on the
            // next line or on the first event routed to the handler.
            _documentViewHandler = init.DocumentViewHandler as ITextDocumentViewHandler;
            _textEditorControl = init.DocumentViewHandler.CreateEditor(init.Document) as TextEditorControl;

            _textEditorControl.ContextMenu = init.ContextMenu;

            _textEditorControl.Document.DocumentChanged += DocumentDocumentChanged;

            // The focus, mouse, key, caret and selection handlers below are attached to the text
            // area that is active at this point.
            var c = _textEditorControl.ActiveTextAreaControl;

            c.Enter += ActiveTextAreaControlEnter;
            c.Leave += ActiveTextAreaControlLeave;
            c.TextArea.MouseClick += TextAreaMouseClick;
            c.TextArea.DoProcessDialogKey += TextAreaDoProcessDialogKey;
            c.TextArea.KeyEventHandler += TextAreaKeyEventHandler;
            c.TextArea.Caret.PositionChanged += CaretPositionChanged;
            c.SelectionManager.SelectionChanged += SelectionChanged;

            InitializeStatusLabel(_statusLabel);

            Controls.Add(_textEditorControl);
            Controls.Add(_statusLabel);

            DocumentControl.ContextMenu = init.ContextMenu;
            _textEditorControl.ContextMenu = init.ContextMenu;

            // The status text is filled in before RefreshDocument, so it is correct even before
            // the first caret movement.
            UpdateStatusAreaPanelLabel();

            // This calls the override below; with null Args it takes the plain path and applies
            // the init font and flags.
            RefreshDocument(this, new UIChangeEventArgs(init.Font, init.ShowSpaces, init.ShowLineNumbers, null));
        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            _documentViewHandler.RefreshMenus(this);
        }

        private void CaretPositionChanged(object sender, EventArgs e)
        {
            UpdateStatusAreaPanelLabel();
            _documentViewHandler.HandleCaretChange(this);
        }

        private void TextAreaKeyEventHandler(object sender, ICSharpCode.TextEditor.KeyEventArgs e)
        {
            // Only the backtick and tilde keys are passed to the handler, whose return value
            // becomes e.Done; every other key is left to the editor.
            if (e.Key.ToString().Equals("`") || e.Key.ToString().Equals("~"))
                e.Done = _documentViewHandler.HandleKeyPress(this, e.Key);
        }

        private void TextAreaDoProcessDialogKey(object sender, DialogKeyEventArgs e)
        {
            // Every dialog key goes to the handler, and its result decides e.Done.
            e.Done = _documentViewHandler.ProcessDialogKey(this, e.Keys);
        }

        private void TextAreaMouseClick(object sender, MouseEventArgs e)
        {
            _documentViewHandler.SetUndoState(this);
            UpdateStatusAreaPanelLabel();
        }

        private void ActiveTextAreaControlEnter(object sender, EventArgs e)
        {
            EditCommandsEnabled = true;
            _documentViewHandler.RefreshMenus(this);
            UpdateStatusAreaPanelLabel();
        }

        private void ActiveTextAreaControlLeave(object sender, EventArgs e)
        {
            _documentViewHandler.SetUndoState(this);
            EditCommandsEnabled = false;
            _documentViewHandler.RefreshMenus(this);
        }

        private void DocumentDocumentChanged(object sender, DocumentEventArgs e)
        {
            OnDocumentChanged();

            // Single-character changes, such as typing one letter, increment CountUndoActions;
            // anything else, such as a three-character paste or an event with null Text,
            // increments ActionsRemaining instead.
            if (e.Text == null || e.Text.Length != 1)
                ActionsRemaining = ActionsRemaining + 1;
            else
                CountUndoActions = CountUndoActions + 1;

            // Menus are refreshed after the counters change, so undo-related menu state sees the
            // updated counts.
            _documentViewHandler.RefreshMenus(this);

            UpdateStatusAreaPanelLabel();
        }

        public override bool Save()
        {
            return _documentViewHandler.Save(_document, TextEditor.TextArray());
        }

        public override bool SaveAs(IExplorerView saveTo, System.Text.Encoding textEncoding)
        {
            return _documentViewHandler.SaveAs(saveTo, TextEditor.TextArray(), textEncoding);
        }

        public override void Print(PrinterSettings settings)
        {
            if (_textEditorControl != null)
            {
                _textEditorControl.PrintDocument.PrinterSettings = settings;
                _textEditorControl.PrintDocument.Print();
            }
        }

        public override void RefreshDocument(object sender, UIChangeEventArgs e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));

            // For SQL files a non-empty Args array overrides the font: the first element is taken
            // as a Font, or null if it is not one, and a new args object is built with it,
            // dropping e's own font; other file types, or null or empty Args, pass e through
            // unchanged.
            if (e.Args != null && (e.Args.Length != 0 && DocumentFileType == FileType.Sql))
            {
                base.RefreshDocument(sender, new UIChangeEventArgs(e.Args[0] as Font, e.ShowSpaces, e.ShowLineNumbers, null));
            }
            else
                base.RefreshDocument(sender, e);

            // special treatment for text editors
            if (_textEditorControl != null)
            {
                // ShowSpaces is set on the document's editor properties as well as on the control,
                // so both copies agree.
                _textEditorControl.Document.TextEditorProperties.ShowSpaces = e.ShowSpaces;
                _textEditorControl.ShowSpaces = e.ShowSpaces;
                _textEditorControl.ShowLineNumbers = e.ShowLineNumbers;

                // After the settings change, the view is recentred on the caret line so the caret
                // stays visible.
                _textEditorControl.ActiveTextAreaControl.CenterViewOn(_textEditorControl.ActiveTextAreaControl.Caret.Line, 3);
            }
        }

        public override bool Clear()
        {
            // Always returns true, whatever the previous content.
            TextEditor.Text = string.Empty;
            return true;
        }

        public override void CopySelection()
        {
            var selectedText = string.Empty;

            if (_textEditorControl != null)
                selectedText = _textEditorControl.ActiveTextAreaControl.SelectionManager.SelectedText;

            // Clipboard.SetText rejects an empty string, so an empty selection or a null editor
            // leaves the clipboard untouched.
            if (selectedText.Length > 0)
                Clipboard.SetText(selectedText);
        }

        public override void CutSelection()
        {
            var selectedText = string.Empty;

            if (_textEditorControl != null)
            {
                if (_textEditorControl.ActiveTextAreaControl.SelectionManager.HasSomethingSelected)
                {
                    // The caret is moved to the selection start before removal, so after the cut
                    // it sits where the removed text began, even for a backward selection.
                    _textEditorControl.ActiveTextAreaControl.Caret.Position =
                        _textEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].StartPosition;
                }

                selectedText = _textEditorControl.ActiveTextAreaControl.SelectionManager.SelectedText;

                _textEditorControl.ActiveTextAreaControl.SelectionManager.RemoveSelectedText();
            }

            // With nothing selected, selectedText is empty and the clipboard keeps its previous
            // content.
            if (selectedText.Length > 0)
                Clipboard.SetText(selectedText);
        }

        public override void PasteSelection()
        {
            // A read-only document or an empty clipboard leaves the text unchanged; otherwise the
            // clipboard text is inserted at the caret through the text area.
            if (_textEditorControl != null && !_textEditorControl.Document.ReadOnly)
            {
                String text = Clipboard.GetText();

                if (!string.IsNullOrEmpty(text))
                    _textEditorControl.ActiveTextAreaControl.TextArea.InsertString(text);
            }
        }

        public override void DeleteSelection()
        {
            if (_textEditorControl != null)
            {
                // we are having selected text
                if (_textEditorControl.ActiveTextAreaControl.SelectionManager.HasSomethingSelected)
                {
                    // we must be sure that the caret is at the start of the selection cause somehow the hass selection
                    // also applies when the selection is in the backward direction
                    _textEditorControl.ActiveTextAreaControl.Caret.Position =
                        _textEditorControl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].StartPosition;
                }
                else
                {
                    // calculate the selection from the caret position to one forward
                    // if we are at the end do not select anything
                    if (_textEditorControl.ActiveTextAreaControl.Caret.Offset !=
                        _textEditorControl.ActiveTextAreaControl.Document.TextLength)
                    {
                        // Example: a caret at offset 5 in a 10-character text selects offsets 5 to
                        // 6, converted to line/column positions, so the single character after the
                        // caret is removed.
                        var startPoint =
                            _textEditorControl.Document.OffsetToPosition(_textEditorControl.ActiveTextAreaControl.Caret.Offset);
                        var endPoint =
                            _textEditorControl.Document.OffsetToPosition(_textEditorControl.ActiveTextAreaControl.Caret.Offset + 1);

                        _textEditorControl.ActiveTextAreaControl.SelectionManager.SetSelection(startPoint, endPoint);
                    }
                }

                // remove the selected text, this will also remove the selection
                _textEditorControl.ActiveTextAreaControl.SelectionManager.RemoveSelectedText();
            }
        }

        private static void InitializeStatusLabel(Label label)
        {
            label.Dock = DockStyle.Bottom;
            // The label is docked at the bottom and starts hidden; StatusLabelVisibility is the
            // only member here that shows it.
            label.Size = new Size(300, 20);
            label.Padding = new Padding(5, 2, 0, 0);
            label.BackColor = Color.White;
            label.Font = new Font("Tahoma", 8F);
            label.Visible = false;
        }

        public void UpdateStatusAreaPanelLabel()
        {
            var line = "";
            var column = "";
            var totalLines = "";

            var lineNumberLabel = _lineNumberLabel;
            var columnNumberLabel = _columnNumberLabel;

            var textArea = TextEditor.ActiveTextAreaControl;

            if (textArea != null)
            {
                if (textArea.Caret != null)
                {
                    // Caret line and column are zero-based and are shown one-based.
                    line = (textArea.Caret.Line + 1).ToString(CultureInfo.InvariantCulture);
                    column = (textArea.Caret.Column + 1).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    line = "0";
                    column = "0";
                }

                if (textArea.Document != null)
                    totalLines = textArea.Document.TotalNumberOfLines.ToString(CultureInfo.InvariantCulture);
                else
                    totalLines = "0";
            }

            _statusLabel.Text = string.Format(CultureInfo.InvariantCulture, @"{0} {1}:{2}  {3} {4}", lineNumberLabel, line, totalLines, columnNumberLabel, column);
        }

        public void StatusLabelVisibility(bool isVisible)
        {
            _statusLabel.Visible = isVisible;
        }
    }
}
