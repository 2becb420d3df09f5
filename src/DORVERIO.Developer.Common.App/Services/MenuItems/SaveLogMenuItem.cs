using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// The menu to the save log event
    /// </summary>
    public class SaveLogMenuItem : MenuBase
    {
        public SaveLogMenuItem()
        {
            // Clicking starts saving the log view through this handler.
            CommandHandler = new BeginSaveLogViewCommandHandler();
            Name = "SaveLog";
        }
    }
}
