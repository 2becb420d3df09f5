/*
 * Adds callbacks for a text view to the document view ones: undo state, and key, key-press and
 * caret handling that each return a bool. It also adds saving the character buffer, optionally
 * with an encoding.
 */
using System.Text;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface ITextDocumentViewHandler: IDocumentViewHandler
	{
		void SetUndoState(TextDocumentView documentView);
		bool ProcessDialogKey(TextDocumentView documentView, Keys keyData);
		bool HandleKeyPress(TextDocumentView documentView, char key);
		bool HandleCaretChange(TextDocumentView documentView);

		bool Save(IExplorerView document, char[] data);
		bool SaveAs(IExplorerView document, char[] data, Encoding textEncoding);
	}
}
