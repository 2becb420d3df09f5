/*
 * Toolbar item named "Variable" that creates a new file of FileType.Variable through the shared
 * new-file command handler.
 */
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
  public class NewVarFileToolItem : ToolBarItemBase
  {
    public NewVarFileToolItem()
      : base()
    {
      CommandHandler = new NewFileCommandHandler(FileType.Variable);
      Name = "Variable";
    }
  }
}
