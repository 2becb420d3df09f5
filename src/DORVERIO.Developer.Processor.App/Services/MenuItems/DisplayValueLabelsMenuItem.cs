/*
 * Defines the menu entry named "DisplayValueLabels", whose command is a
 * NotImplementedYetCommandHandler, set when the entry is constructed.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services.MenuItems;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class DisplayValueLabelsMenuItem : MenuBase
	{
		public DisplayValueLabelsMenuItem()
		{
			CommandHandler = new NotImplementedYetCommandHandler();
			Name = "DisplayValueLabels";
		}
	}
}
