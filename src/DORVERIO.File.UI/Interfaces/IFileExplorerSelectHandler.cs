/*
 * One-method contract for selecting an explorer node, with a flag that controls whether the view
 * is updated.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.File.UI.Interfaces
{
	public interface IFileExplorerSelectHandler
	{
		void SelectObject(IExplorerNode diskObject, bool updateView);
	}
}
