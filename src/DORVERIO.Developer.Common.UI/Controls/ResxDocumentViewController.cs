/*
 * Adds saving a resx DataTable to the document view callbacks, either in place or to another view
 * with an encoding.
 */
using System.Data;
using System.Text;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IResxDocumentViewHandler: IDocumentViewHandler
	{
		bool Save(IExplorerView document, DataTable resxTable);
		bool SaveAs(IExplorerView saveTo, DataTable resxTable, Encoding textEncoding);
	}
}
