/*
 * Toolbar item named "ExecuteJob", bound to F5. Its command handler is built around the job
 * manager passed in, so that manager decides what gets run.
 */
using DORVERIO.Developer.Common.App.Services.ToolBarItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
  public class ExecuteJobToolItem : ToolBarItemBase
  {
    public ExecuteJobToolItem(DiamondJobManager jobManager)
      : base()
    {
      CommandHandler = new ExecuteJobCommandHandler(jobManager);
      Name = "ExecuteJob";
      Shortcut = System.Windows.Forms.Keys.F5;
     
    }
  }
}
