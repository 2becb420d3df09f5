using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// The menu to the clear Log Text evet
    /// </summary>
    public class ClearLogTextMenuItem : MenuBase
    {
        public ClearLogTextMenuItem(ILogView handler)
        {
            // The handler is bound to the log view passed to this constructor.
            CommandHandler = new BeginClearLogTextHandler(handler);
            Name = "Clear Log";
        }
    }
}
