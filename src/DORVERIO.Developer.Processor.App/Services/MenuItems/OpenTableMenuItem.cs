/*
 * Defines the "OpenTable" menu entry, which runs OpenDatabaseTableCommandHandler to choose and
 * open a database table.
 */
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Processor.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class OpenTableMenuItem : MenuBase
	{
		public OpenTableMenuItem()
		{
			CommandHandler = new OpenDatabaseTableCommandHandler();
			Name = "OpenTable";
		}
	}
}
