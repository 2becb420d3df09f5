/*
 * Treats a path as a folder: the same as DiskObject except that IsFolder reports true.
 */
namespace DORVERIO.Developer.Infrastructure.Data.Disk
{
	public class DiskFolder : DiskObject
	{
		#region -- INTERNAL --

		internal DiskFolder(string path) : base(path)
		{
		}

		#endregion

		#region -- INTERFACE - IDiskFolder --

		public override bool IsFolder
		{
			get
			{
				return true;
			}
		}

		#endregion
	}
}
