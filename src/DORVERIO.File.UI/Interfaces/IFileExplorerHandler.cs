/*
 * Contract that a FileExplorer host implements to supply the explorer's behavior. It receives the
 * explorer through Initialize, handles view, navigation, refresh, rename and icon-key requests,
 * and inherits node selection from IFileExplorerSelectHandler.
 */
using DORVERIO.Developer.Common;
using DORVERIO.File.UI.FileExplorers;
using System.Windows.Forms;

namespace DORVERIO.File.UI.Interfaces
{
	public interface IFileExplorerHandler : IFileExplorerSelectHandler
	{
		void Initialize(FileExplorer parent);
		void OpenView(IExplorerView view);
		void RefreshNavigationService();
		void RefreshObjects(object diskObject);
        void OpenNode(object node);
		bool Rename(string name, object diskObject);
		/// <summary>
		/// Takes the same name and object arguments as Rename, but without performing the rename.
		/// </summary>
		bool ValidateRename(string name, object diskObject);
		bool IsValidFileName(string text);
		string IconKey(IExplorerNode node, ImageList images, bool isExpanded);
		string OverrideIcon(string keyName, ImageList images, string resourceKeyName, EImageResourceType imageResourceType);
	}
}
