/*
 * Paste modes for explorer items; Overwrite has the same value as Cut.
 */
namespace DORVERIO.File.UI.FileExplorers
{
	public enum EPasteStyle
	{
		None,
		Copy,
		Cut,
		Overwrite = Cut
	}
}
