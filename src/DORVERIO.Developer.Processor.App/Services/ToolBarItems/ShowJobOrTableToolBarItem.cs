/*
 * Toolbar item named "JobSwitch" bound to F6. It has the same command handler, name and shortcut
 * as ShowJobOrTableMenuItem, so both trigger the same action.
 */
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
  public class ShowJobOrTableToolBarItem : ToolBarItemBase
  {
    public ShowJobOrTableToolBarItem()
      : base()
    {
      CommandHandler = new ShowJobOrTableToolBarCommandHandler();
      Name = "JobSwitch";
      Shortcut = System.Windows.Forms.Keys.F6;
    }
  }
}
