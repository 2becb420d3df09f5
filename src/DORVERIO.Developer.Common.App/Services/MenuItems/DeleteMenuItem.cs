/*
 * Menu entry named "Delete" that starts a new group and uses the Delete key alone as its shortcut,
 * running the delete handler.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class DeleteMenuItem : MenuBase
    {
        public DeleteMenuItem()
        {
            CommandHandler = new DeleteCommandHandler();
            Name = "Delete";
            StartNewGroup = true;
            Shortcut = Keys.Delete;
        }
    }
}
