/*
 * Check entry named "ShowLineNumbers" with CanPressDown set; Update refreshes its enabled, checked
 * and visible state from the line-numbers handler.
 */
namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    using DORVERIO.Developer.Common.App.CommandHandlers;

    public class ShowLineNumbersMenuItem : CheckMenuBase
    {
        public ShowLineNumbersMenuItem()
        {
            CommandHandler = new ShowLineNumbersMenuCommandHandler();
            Name = "ShowLineNumbers";
            CanPressDown = true;
        }
    }
}
