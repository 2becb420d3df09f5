/*
 * Defines the "LoadDataSet" menu entry with a NotImplementedYetCommandHandler and StartNewGroup
 * set to true.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services.MenuItems;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class LoadDataSetMenuItem : MenuBase
	{
		public LoadDataSetMenuItem()
		{
			CommandHandler = new NotImplementedYetCommandHandler();
			Name = "LoadDataSet";
			StartNewGroup = true;
		}
	}
}
