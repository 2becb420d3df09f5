/*
 * Declares the callbacks a document tab view uses. They set up its tabs from explorer managers and
 * create tab content. They also open, close and select views, and open or detect temporary ones.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IDocumentTabViewHandler
	{
		ICollection<IExplorerView> Initialize(DocumentTabView parent, ICollection<IExplorerManager> availableTabs, IExplorerManager defaultManager);
		UserControl CreateUserControl(TabViewInit init);
		void OpenView(IExplorerView view);
		IExplorerView OpenTemporaryView(IExplorerManager manager);
		void CloseView(IExplorerView view);
		void SetSelectedView(IExplorerView view, bool makeSelected);
		bool IsTemporaryDocument(IExplorerView view);
	}
}
