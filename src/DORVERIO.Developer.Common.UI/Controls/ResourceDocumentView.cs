/*
 * Wraps a resource editor control as a document view. The constructor asks the handler to create
 * the editor, hooks the editor's change, enter and leave events, and docks the editor into this
 * view. Those events come back to the handler as menu refreshes. Save, save-as and print read the
 * editor's table or text and pass them on, while cut, paste and delete are refused for a document
 * that exists and is read-only.
 */
using System;
using DORVERIO.Developer.Common.UI.Controls.ResourceEditor;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public class ResourceDocumentView : DocumentView
    {
        private IExplorerView _document;
        private IResxDocumentViewHandler _documentViewHandler;
        private ResourceEditor.ResourceEditor _resourceEditor;

        public override IExplorerView Document => _document;

        public override System.Windows.Forms.UserControl DocumentControl => _resourceEditor;

        public ResourceDocumentView(DocumentViewInit init) : base(init.DocumentViewHandler)
        {
            _document = init.Document;
            // The handler must implement IResxDocumentViewHandler and CreateEditor must return a
            // ResourceEditor; otherwise the cast yields null and the event subscriptions below or
            // the later handler calls throw NullReferenceException.
            _documentViewHandler = init.DocumentViewHandler as IResxDocumentViewHandler;
            _resourceEditor = (init.DocumentViewHandler.CreateEditor(init.Document)) as ResourceEditor.ResourceEditor;

            _resourceEditor.OnDocumentChanged += ResourceEditorOnDocumentChanged;
            _resourceEditor.Enter += ResourceEditorEnter;
            _resourceEditor.Leave += ResourceEditorLeave;

            Controls.Add(_resourceEditor);

            // DocumentControl returns the editor, so the context menu lands on the editor itself
            // rather than on this container.
            DocumentControl.ContextMenu = init.ContextMenu;

            RefreshDocument(this, new UIChangeEventArgs(init.Font, init.ShowSpaces, init.ShowLineNumbers, null));
        }

        private void ResourceEditorOnDocumentChanged(object sender, EventArgs e)
        {
            OnDocumentChanged();
            _documentViewHandler.RefreshMenus(this);
        }

        void ResourceEditorEnter(object sender, EventArgs e)
        {
            // The flag is set before RefreshMenus so the handler sees the new edit state when it
            // rebuilds the menus.
            EditCommandsEnabled = true;
            _documentViewHandler.RefreshMenus(this);
        }

        void ResourceEditorLeave(object sender, EventArgs e)
        {
            EditCommandsEnabled = false;
            _documentViewHandler.RefreshMenus(this);
        }

        public override bool Save()
        {
            return _documentViewHandler.Save(_document, _resourceEditor.Table);
        }

        public override bool SaveAs(IExplorerView saveTo, System.Text.Encoding textEncoding)
        {
            return _documentViewHandler.SaveAs(saveTo, _resourceEditor.Table, textEncoding);
        }

        public override void Print(System.Drawing.Printing.PrinterSettings settings)
        {
            if (_resourceEditor != null)
            {
                // A temporary TextEditorControl, disposed after printing, is loaded with the
                // editor's text only to borrow its PrintDocument; nothing is printed when the
                // editor is null.
                using (ICSharpCode.TextEditor.TextEditorControl textEditorControl = new ICSharpCode.TextEditor.TextEditorControl())
                {
                    textEditorControl.Text = _resourceEditor.Text;
                    textEditorControl.PrintDocument.PrinterSettings = settings;
                    textEditorControl.PrintDocument.Print();
                }
            }
        }

        public override void CopySelection()
        {
            if (_resourceEditor != null)
                _resourceEditor.CopyText();
        }

        public override void CutSelection()
        {
            // Editing is blocked only when the document is read-only and also exists, so a
            // read-only flag on a document that does not exist yet still lets this through; copy
            // has no such check because it changes nothing.
            if (_resourceEditor != null && (!(_document.IsReadOnly && _document.DoesExist)))
                _resourceEditor.CutText();
        }

        public override void PasteSelection()
        {
            if (_resourceEditor != null && (!(_document.IsReadOnly && _document.DoesExist)))
                _resourceEditor.PasteText();
        }

        public override void DeleteSelection()
        {
            if (_resourceEditor != null && (!(_document.IsReadOnly && _document.DoesExist)))
                _resourceEditor.Delete();
        }
    }
}
