/*
 * Menu entry named "Edit Template" whose action comes from EditTemplateCommandHandler.
 */
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
  public class EditTemplateMenuItem : MenuBase
  {
    public EditTemplateMenuItem()
      : base()
    {
      CommandHandler = new EditTemplateCommandHandler();
      Name = "Edit Template";
    }
  }
}
