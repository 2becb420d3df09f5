/*
 * Hosts one editor control that the document view handler builds for the given document, gives it
 * the initial context menu, and applies the initial font, space and line-number settings through
 * RefreshDocument. It exposes no explorer document and reports Save as not done. Printing and the
 * clipboard actions are left empty.
 */
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public class ChartDocumentView : DocumentView
    {
        public ChartDocumentView(DocumentViewInit init)
            : base(init.DocumentViewHandler)
        {
            _documentControl = init.DocumentViewHandler.CreateEditor(init.Document);
            this.Controls.Add(_documentControl);

            // The handler may return null, so the context menu is set only when an editor exists.
            if (DocumentControl != null)
            {
                DocumentControl.ContextMenu = init.ContextMenu;
            }

            RefreshDocument(this, new UIChangeEventArgs(init.Font, init.ShowSpaces, init.ShowLineNumbers, null));
        }

        private UserControl _documentControl;

        public override IExplorerView Document
        {
            get { return null; }
        }

        public override UserControl DocumentControl
        {
            get
            {
                return _documentControl;
            }
        }

        public override bool Save()
        {
            return false;
        }

        public override void Print(System.Drawing.Printing.PrinterSettings settings)
        {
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
    }
}
