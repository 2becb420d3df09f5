/*
 * A disposable handler that fills an open-table dialog view with databases and tables and browses
 * for a server, each call returning a bool.
 */
using System;
using DORVERIO.Developer.Common.UI.Interfaces;

namespace DORVERIO.Developer.Common.UI.Forms
{
	public interface IOpenTableDialogHandler: IDisposable
	{
		bool LoadDatabases(IOpenTableDialogView view);
		bool LoadTables(IOpenTableDialogView view);
		bool BrowseForServer(IOpenTableDialogView view);
	}
}
