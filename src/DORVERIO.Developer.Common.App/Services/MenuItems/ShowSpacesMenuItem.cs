/*
 * Check entry named "ShowSpaces" that starts a new group and has CanPressDown set; its checked
 * state comes from the show-spaces handler.
 */
namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    using DORVERIO.Developer.Common.App.CommandHandlers;

    public class ShowSpacesMenuItem : CheckMenuBase
    {
        public ShowSpacesMenuItem()
        {
            CommandHandler = new ShowSpacesMenuCommandHandler();
            Name = "ShowSpaces";
            StartNewGroup = true;
            CanPressDown = true;
        }
    }
}
