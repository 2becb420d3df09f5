/*
 * Signature of a dialog hook callback: window handle, message, two parameters, native-sized
 * result.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal delegate nint OfnHookProc(nint hWnd, ushort msg, nint wParam, nint lParam);
}
