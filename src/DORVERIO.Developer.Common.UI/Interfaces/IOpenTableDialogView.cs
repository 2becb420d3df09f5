/*
 * A dialog view that receives databases and tables through write-only setters and inherits
 * IDatabaseConnectable.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IOpenTableDialogView: IDatabaseConnectable
	{
		ICollection<string> Databases { set; }
		ICollection<IDatabaseTableEntry> Tables { set; }
	}
}
