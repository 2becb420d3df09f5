/*
 * Context-menu entry whose resource key is "Go to folder", spaces included, and which runs a
 * GoToFolderCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class GoToFolderMenuElement : ContextMenuElement
    {
        public GoToFolderMenuElement()
            : base("Go to folder", null, new GoToFolderCommandHandler())
        {
        }
    }
}
