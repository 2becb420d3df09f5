/*
 * Menu entry named "JobSwitch" bound to F6. It uses the same command handler, name and shortcut as
 * ShowJobOrTableToolBarItem.
 */
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
  public class ShowJobOrTableMenuItem : MenuBase
  {
    public ShowJobOrTableMenuItem()
      : base()
    {
      CommandHandler = new ShowJobOrTableToolBarCommandHandler();
      Name = "JobSwitch";
      Shortcut = System.Windows.Forms.Keys.F6;
    }
  }
}
