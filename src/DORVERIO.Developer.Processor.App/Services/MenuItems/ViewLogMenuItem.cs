/*
 * Defines the menu entry named "View Log", which runs a ShowLogCommandHandler when chosen.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services.MenuItems;
namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class ViewLogMenuItem : MenuBase
	{
		public ViewLogMenuItem()
		{
			CommandHandler = new ShowLogCommandHandler();
			Name = "View Log";
		}
	}
}
