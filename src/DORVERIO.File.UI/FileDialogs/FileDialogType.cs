/*
 * Names the two kinds of file dialog, open and save.
 */
namespace DORVERIO.File.UI.FileDialogs
{
	public enum FileDialogType
	{
		OpenFileDialog = 0,
		SaveFileDialog
	}
}
