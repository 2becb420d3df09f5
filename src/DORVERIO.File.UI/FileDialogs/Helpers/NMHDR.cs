/*
 * Mirrors the Win32 notification header: sender window, sender ID and notification code.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal struct NMHDR
	{
		public nint hwndFrom;
		public nuint idFrom;
		public uint code;         // NM_ code
	}
}
