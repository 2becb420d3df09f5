/*
 * Toolbar item named "OpenFile" that opens a file dialog through its command handler and starts a
 * new toolbar group.
 */
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
  public class OpenFileToolItem : ToolBarItemBase
  {
    public OpenFileToolItem()
      : base()
    {
      CommandHandler = new OpenFileDialogCommandHandler();
      Name = "OpenFile";
      StartNewGroup = true;
    }
  }
}
