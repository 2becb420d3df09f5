/*
 * Context-menu entry named Delete, captioned from resources by that name, that runs a
 * DeleteCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class DeleteMenuElement : ContextMenuElement
    {
        public DeleteMenuElement()
            : base("Delete", null, new DeleteCommandHandler())
        {
        }
    }
}
