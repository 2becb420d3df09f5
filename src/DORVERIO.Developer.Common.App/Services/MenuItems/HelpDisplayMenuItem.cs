/*
 * Check entry named "Help", the same name as HelpMenuItem, whose handler is built from the help
 * state passed in and drives its checked state.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class HelpDisplayMenuItem : CheckMenuBase
    {
        public HelpDisplayMenuItem(IHelpState helpManager)
        {
            CommandHandler = new ShowHelpDisplayCommandHandler(helpManager);
            Name = "Help";
        }
    }
}
