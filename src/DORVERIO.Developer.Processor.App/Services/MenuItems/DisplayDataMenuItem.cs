/*
 * Defines the menu entry named "DisplayData", whose command is a NotImplementedYetCommandHandler,
 * set when the entry is constructed.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services.MenuItems;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class DisplayDataMenuItem : MenuBase
	{
		public DisplayDataMenuItem()
		{
			CommandHandler = new NotImplementedYetCommandHandler();
			Name = "DisplayData";
		}
	}
}
