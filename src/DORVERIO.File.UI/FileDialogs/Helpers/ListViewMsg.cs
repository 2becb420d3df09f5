/*
 * Names list-view window messages, each an offset from the 0x1000 list-view base.
 */
namespace DORVERIO.File.UI.FileDialogs.Helpers
{
	internal enum ListViewMsg : uint
	{
		// General
		LVM_FIRST = 0x1000,           // ListView messages
		LVM_GETHEADER = (LVM_FIRST + 31),  // LVM_FIRST + 31

		// Items
		LVM_SETITEM = (LVM_FIRST + 76),
		LVM_INSERTITEM = (LVM_FIRST + 77),
	}
}
