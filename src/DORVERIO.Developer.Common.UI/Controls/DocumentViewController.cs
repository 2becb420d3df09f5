/*
 * Declares the callbacks a document view uses for its editor, undo limit and menus.
 */
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IDocumentViewHandler
	{
		int MaxUndoActions { get; }
		UserControl CreateEditor(IExplorerView document);
		void RefreshMenus(DocumentView documentView);
	}
}
