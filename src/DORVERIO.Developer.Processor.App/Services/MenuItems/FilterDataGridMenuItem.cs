/*
 * Defines the menu entry named "FilterDataGrid", whose command is a
 * NotImplementedYetCommandHandler, set when the entry is constructed.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services.MenuItems;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class FilterDataGridMenuItem : MenuBase
	{
		public FilterDataGridMenuItem()
		{
			CommandHandler = new NotImplementedYetCommandHandler();
			Name = "FilterDataGrid";
		}
	}
}
