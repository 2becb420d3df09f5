/*
 * Shows a document in either a DataEditor or a DataViewer, whichever type the document view
 * handler creates for it. The constructor keeps the handler and the document so that ReloadView
 * can later rebuild the viewer from the same source. DocumentControl prefers the editor when both
 * exist. Dispose tears down the child controls and both fields, Print copies the editor text into
 * a temporary text editor, and the clipboard actions do nothing.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common.UI.Controls.DataEditor;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;


namespace DORVERIO.Developer.Common.UI.Controls
{
    public class DataDocumentView : DocumentView
    {
        private IExplorerView _document;
        private IDocumentViewHandler _documentViewHandler;
        private DataEditor.DataEditor _dataEditor;
        private DataEditor.DataViewer _dataViewer;

        public override IExplorerView Document
        {
            get { return null; }
        }

		public override UserControl DocumentControl
		{
			get
			{
                // Returns the editor when one exists, otherwise the viewer, which is null if the
                // handler created neither.
                UserControl ctrl;

                if (_dataEditor != null)
                    ctrl = _dataEditor;
                else
                    ctrl = _dataViewer;
                return ctrl;
			}
		}

        public DataDocumentView(DocumentViewInit init)
            : base(init.DocumentViewHandler)
        {
            _document = init.Document;
            _documentViewHandler = init.DocumentViewHandler;
            UserControl ctrl = _documentViewHandler.CreateEditor(init.Document);

            // Each cast gives null when the created control is of another type, so only the
            // matching field is filled.
            _dataEditor = ctrl as DataEditor.DataEditor;

            _dataViewer = ctrl as DataEditor.DataViewer;
            if (_dataEditor != null)
            {
                this.Controls.Add(_dataEditor);
            }

            if (_dataViewer != null)
            {
                _dataViewer.ContextMenu = init.ContextMenu;
                this.Controls.Add(_dataViewer);
            }

            // Requires the handler to return one of the two types; otherwise DocumentControl is
            // null and this line throws.
            DocumentControl.ContextMenu = init.ContextMenu;

            RefreshDocument( this, new UIChangeEventArgs( init.Font, init.ShowSpaces, init.ShowLineNumbers, null ) );

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (this.Controls.Count > 0)
            {
                foreach (Control ctrl in this.Controls)
                {
                    ctrl.Dispose();
                }
            }

            // The static helper skips null or already disposed controls, so a viewer or editor
            // disposed in the loop above is not disposed a second time.
            Dispose(_dataViewer);
            _dataViewer = null;

            Dispose(_dataEditor);
            _dataEditor = null;

            _document = null;
           
        }

        private static void Dispose(Control ctrl)
        {
            if (ctrl != null && !ctrl.IsDisposed)
            {
                ctrl.Dispose();
            }
        }

        public override void Print(System.Drawing.Printing.PrinterSettings settings)
        {
            // Only the editor's text is printed; with a viewer alone nothing happens. The
            // temporary control is disposed by the using block once printing has been started.
            if (_dataEditor != null)
            {
                using (TextEditorControl textDocument = new TextEditorControl())
                {
                    textDocument.Text = _dataEditor.Text;
                    textDocument.PrintDocument.PrinterSettings = settings;
                    textDocument.PrintDocument.Print();
                }
            }
        }

        public override void CopySelection()
        {
        }

        public override void CutSelection()
        {
        }

        public override void PasteSelection()
        {
        }

        public override void DeleteSelection()
        {
        }

        /// <summary>
        /// Forces the document to refresh the data grid view.
        /// </summary>
        public void ReloadView()
        {
            this.SuspendLayout();

            DataViewer oldView = _dataViewer;
            // Captured before the viewer is replaced; if an editor exists, this is the editor's
            // menu.
            ContextMenu menu = DocumentControl.ContextMenu;
            _dataViewer = _documentViewHandler.CreateEditor(_document) as DataViewer;
            GC.Collect();

            if (_dataViewer != null)
            {
                _dataViewer.ContextMenu = menu;
                // The new viewer is added and sized before the old one is removed. Its first child
                // control must exist, because it is resized to this view's client area.
                this.Controls.Add(_dataViewer);
                _dataViewer.Dock = DockStyle.Fill;
                _dataViewer.Controls[0].ClientSize = this.ClientSize;
            }

            if (oldView != null)
            {
                this.Controls.Remove(oldView);
                oldView.Dispose();
            }
            
            this.ResumeLayout(true);
        }
    }
}
