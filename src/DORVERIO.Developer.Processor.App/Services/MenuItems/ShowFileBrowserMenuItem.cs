/*
 * Defines a checkable menu entry whose name is the localized file explorer label. Its
 * ShowFileExplorerCommandHandler is bound, at construction, to the FileExplorer held by the
 * application state manager, so that state must exist before the entry is created.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Processor.UI.Services;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
	public class ShowFileBrowserMenuItem : CheckMenuBase
	{
		public ShowFileBrowserMenuItem()
		{
			CommandHandler = new ShowFileExplorerCommandHandler(DORVERIOProcessorApplication.App.ApplicationStateManager.FileExplorer);
			Name = ResourceService.GetLabelText(ProcessorUIResource.FileExplorer);
		}
	}
}
