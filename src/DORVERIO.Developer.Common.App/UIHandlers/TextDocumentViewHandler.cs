/*
 * Creates and services the text editor for an explorer item. CreateEditor builds an ICSharpCode
 * TextEditorControl: editable and highlighted by file name for a Document, or read-only XML for an
 * IDiamondResult. Key presses and caret moves go to command handler objects owned by this
 * instance, and undo button state is refreshed through the app's TextEditor. Save writes through
 * the Document, or offers Save As when the document is read-only or locked. SaveAs opens a closed
 * document just long enough to write it.
 */
#region using

using System;
using System.Text;
using System.Windows.Forms;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.Developer.Common.App.CommandHandlers;

#endregion

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// The TextDocumentViewHandler defines a collection of event handlers associated with the TextDocumentView.
    /// </summary>
    /// <seealso cref="ITextDocumentViewHandler" />
    public class TextDocumentViewHandler : DocumentViewHandler, ITextDocumentViewHandler
    {
        /// <summary>
        /// KeyPressCommand instance
        /// </summary>
        private KeyPressCommandHandler _keyPressCommand = new KeyPressCommandHandler();
        /// <summary>
        /// Created once per handler and run on every caret change reported through
        /// HandleCaretChange.
        /// </summary>
        private CaretChangeCommandHandler _caretChangeCommand = new CaretChangeCommandHandler();
        /// <summary>
        /// Guards Dispose so the key-press command is released only once.
        /// </summary>
        private bool disposed_;

        /// <summary>
        /// Message and label for the file-too-large popup, shown when reading a document throws
        /// OutOfMemoryException.
        /// </summary>
        private static string Message
        {
            get { return ResourceService.GetMessageText(ETextResource.FileTooLarge); }
        }

        private static string Label
        {
            get { return ResourceService.GetLabelText(ETextResource.FileTooLarge); }
        }

        /// <summary>
        /// The CreateEditor operation provides a method to create the UI editor control for an item.
        /// </summary>
        /// <param name="document">A reference to the explorer item the editor is to manage.</param>
        /// <returns>If successful, a UserControl instance; otherwise, a value of null.</returns>
        /// <seealso cref="IExplorerView" />
        /// <seealso cref="UserControl" />
        public override UserControl CreateEditor(IExplorerView document)
        {
            // If any exception leaves the try, the success flag and the finally block dispose this
            // control so that a half-built control is not left behind. On normal exit the control
            // is returned, and the caller owns it.
            TextEditorControl editorControl = new TextEditorControl();
            bool success = false;

            try
            {
                editorControl.ShowEndOfLineMarkers = false;
                editorControl.ShowTabs = true;
                editorControl.ShowVRuler = false;
                editorControl.TextEditorProperties.ShowInvalidLines = false;

                string text = string.Empty;

                Document explorerDocument = document as Document;

                if (explorerDocument != null)
                {
                    // The highlighting is chosen from the document's name, so a file ending in
                    // .xml gets the XML strategy.
                    editorControl.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategyForFile(explorerDocument.Name);

                    // The wait cursor is shown only while the file is read, and the previous
                    // cursor is put back afterwards.
                    Cursor currentCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    try
                    {
                        text = explorerDocument.Open();
                    }
                    catch (OutOfMemoryException /*exp*/)
                    {
                        // On OutOfMemoryException the document is closed and the user is told the
                        // file is too large. The text stays empty, so an empty editor is still
                        // returned rather than null.
                        explorerDocument.Close();
                        PopupService.Instance.PopupErrorOk(Message, Label);
                    }

                    Cursor.Current = currentCursor;
                }
                else
                {
                    // Results are shown read-only. An item that is neither a Document nor an
                    // IDiamondResult falls through both branches and gets an empty, editable
                    // editor.
                    IDiamondResult result = document as IDiamondResult;
                    if (result != null)
                    {
                        text = result.Xml;

                        // FileType.Xml.ToString() yields the enum member name, which is
                        // upper-cased here, so Xml becomes XML before the strategy lookup.
                        editorControl.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy(FileType.Xml.ToString().ToUpperInvariant());
                        editorControl.IsReadOnly = true;
                    }
                }

                editorControl.Text = text;
                success = true;
            }
            finally
            {
                if (!success) editorControl.Dispose();
            }

            return editorControl;
        }
        /// <summary>
        /// The SetUndoState operation provides a method to force an update to the associated undo and redo buttons.
        /// </summary>
        public void SetUndoState(TextDocumentView documentView)
        {
            DORVERIO.Developer.Common.App.TextEditor.SetUndoState(documentView);
        }

        /// <summary>
        /// The ProcessDialogKey operation provides a method for applications to trap key
        /// </summary>
        /// <param name="documentView">A reference to the TextDocumentView control instance.</param>
        /// <param name="keyData">One of the Keys values that represents the key that was pressed.</param>
        /// <returns>If the host processes the key, a value of true; otherwise a value of false.</returns>
        public bool ProcessDialogKey(TextDocumentView documentView, Keys keyData)
        {
            bool handled = false;

            // Only the exact keys Up, Down and Return match, because keyData includes modifiers.
            // Shift+Up, for example, does not refresh the undo state.
            if (keyData == Keys.Up ||
                keyData == Keys.Down ||
                keyData == Keys.Return ||
                keyData == Keys.Return)
            {
                SetUndoState(documentView);
            }

            // Ctrl+Z is reported as handled and nothing else is done with it here. Every other key
            // returns false.
            if (keyData == (Keys.Z | Keys.Control))
            {
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// The HandleKeyPress operation
        /// </summary>
        public bool HandleKeyPress(TextDocumentView documentView, char key)
        {
            // Passes the character to this handler's KeyPressCommandHandler and returns what its
            // Execute reports.
            return _keyPressCommand.Execute(key);
        }

        public bool HandleCaretChange(TextDocumentView documentView)
        {
            return _caretChangeCommand.Execute();
        }

        public bool Save(IExplorerView document, char[] data)
        {
            bool result = false;

            // Any item that is not a Document makes Save return false without doing anything.
            Document document_ = document as Document;

            if (document_ != null)
            {
                // A read-only or locked document is never written here. The user is asked whether
                // to Save As; the result is that command's outcome, or false if the user declines.
                if (document_.IsReadOnly || document_.IsLocked)
                {
                    #region Popup save as
                    string text = ResourceService.GetMessageText(ETextResource.CannotSave);
                    string message = ResourceService.GetMessageText(ETextResource.CannotSave_SaveAs);

                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(
                        message, text, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.Yes)
                    {
                        using (BeginSaveAsCommandHandler saveAs = new BeginSaveAsCommandHandler())
                        {
                            result = saveAs.Execute();
                        }
                    }
                    #endregion
                }
                else
                {
                    document_.Save(data);
                    result = true;
                }
            }

            return result;
        }

        public bool SaveAs(IExplorerView document, char[] data, Encoding textEncoding)
        {
            bool result = false;

            Document document_ = document as Document;

            if (document_ != null)
            {
                // A closed document is opened, written and closed again, so it is left in the
                // state it was found in. The text that Open returns is not used.
                if (document_.IsOpen)
                {
                    document_.Save(data, textEncoding);
                }
                else
                {
                    document_.Open();
                    document_.Save(data, textEncoding);
                    document_.Close();
                }

                // Returns true for any Document once the save completes. Exceptions from Open or
                // Save propagate to the caller.
                result = true;
            }

            return result;
        }

        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                // Only the key-press command is released, and only on an explicit Dispose. The
                // finalizer path passes false and releases nothing.
                if (disposing)
                {
                    if (_keyPressCommand != null)
                    {
                        _keyPressCommand.Dispose();
                        _keyPressCommand = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~TextDocumentViewHandler()
        {
            Dispose(false);
        }
    }
}
