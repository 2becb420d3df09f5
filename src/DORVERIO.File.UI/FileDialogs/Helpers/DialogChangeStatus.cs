/*
 * Lists the Win32 common dialog notification codes as unsigned values, so they can be compared
 * directly with the uint code field of a notification header.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal enum DialogChangeStatus : uint
	{
		CDN_FIRST = unchecked((uint)(-601)),
		/// <summary>
		/// Shares its value with CDN_FIRST, because the notification range begins with init-done.
		/// </summary>
		CDN_INITDONE = unchecked((uint)(-601)),
		CDN_SELCHANGE = unchecked((uint)(-602)),
		CDN_FOLDERCHANGE = unchecked((uint)(-603)),
		CDN_SHAREVIOLATION = unchecked((uint)(-604)),
		CDN_HELP = unchecked((uint)(-605)),
		CDN_FILEOK = unchecked((uint)(-606)),
		CDN_TYPECHANGE = unchecked((uint)(-607)),
		CDN_INCLUDEITEM = unchecked((uint)(-608))
	}
}
