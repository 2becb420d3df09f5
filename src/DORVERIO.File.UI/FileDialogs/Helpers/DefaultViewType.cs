/*
 * Names five list view modes for a file dialog, each with a fixed numeric value.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal enum DefaultViewType
	{
		Icons = 28713,
		List = 28715,
		Details = 28716,
		Thumbnails = 28717,
		Tiles = 28718
	}
}
