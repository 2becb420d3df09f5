/*
 * Toolbar item named "Job" that creates a new file of FileType.Job through the shared new-file
 * command handler.
 */
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
  public class NewJobFileToolItem : ToolBarItemBase
  {
    public NewJobFileToolItem()
      : base()
    {
      CommandHandler = new NewFileCommandHandler(FileType.Job);
      Name = "Job";
    }
  }
}
