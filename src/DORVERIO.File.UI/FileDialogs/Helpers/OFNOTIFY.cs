/*
 * Lays out a file dialog notification: the header first, then two native pointers.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal struct OFNOTIFY
	{
		public NMHDR hdr;
		public nint OpenFileName;
		public nint fileNameShareViolation;
	}
}
