/*
 * Check entry named "Log" whose handler wraps the log state passed to the constructor.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class LogMenuItem : CheckMenuBase
    {
        public LogMenuItem(ILogState logManager) 
        {
            CommandHandler = new ShowLogCommandHandler(logManager);
            Name = "Log";
        }
    }
}
