/*
 * Plain menu entry named "CloseAllDocuments" that runs its close-all handler on click, with no
 * shortcut and no group break.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class CloseAllDocumentsMenuItem : MenuBase
    {
        public CloseAllDocumentsMenuItem()
        {
            CommandHandler = new CloseAllDocumentsCommandHandler();
            Name = "CloseAllDocuments";
        }
    }
}
