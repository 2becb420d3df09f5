namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal delegate nint OfnHookProc(nint hWnd, ushort msg, int wParam, int lParam);
}
