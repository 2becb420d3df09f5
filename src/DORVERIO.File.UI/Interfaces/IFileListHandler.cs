/*
 * Contract through which a FileList hands off its work. The list passes itself in through
 * Initialize. The handler then loads views and tree contents, supplies icon keys and handles disk
 * operations (rename, delete, paste, existence and folder checks) on string paths. Unlike
 * IFileExplorerHandler, it works with paths and IExplorerManager objects rather than plain
 * objects.
 */
using DORVERIO.Developer.Common;
using DORVERIO.File.UI.FileExplorers;
using System.Windows.Forms;

namespace DORVERIO.File.UI.Interfaces
{
	public interface IFileListHandler
	{
		void OpenView(IExplorerView view);
		void RefreshNavigationService();
		bool IsValidFileName(string text);
		string OverrideIcon(string keyName, ImageList images, string resourceKeyName, EImageResourceType imageResourceType);
		string IconKey(IExplorerNode node, ImageList images, bool isExpanded);
		IExplorerView LoadExplorerView(string name, string path, IExplorerManager manager);
		bool LoadFileList(TreeView view, string path, ImageList images);
		void AddInitialIcons(ImageList images);
		void SelectObject(IExplorerManager manager, string path);
		string GetLocalPath(IExplorerManager folder);
		string GetFolderClosedIconKey(ImageList images);
		string GetFileIconKey(ImageList images, string extension, string path);
		bool RenameDiskObject(string path, string newName);
		bool DeleteDiskObject(string name);
		bool IsFolder(string path);
		bool DiskObjectExists(string path);
		/// <summary>
		/// The style chooses copy or cut; because Overwrite equals Cut, an implementation cannot
		/// tell the two apart.
		/// </summary>
		void Paste(string destinationPath, string sourcePath, EPasteStyle style);
		bool ValidateFileLocation(string fileLocation);
		void Initialize(FileList parent);
	}
}
