/*
 * Names the special window-handle values used to place a window in Z order.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal enum ZOrderPos
	{
		HWND_TOP = 0,
		HWND_BOTTOM = 1,
		HWND_TOPMOST = -1,
		HWND_NOTOPMOST = -2
	}
}
