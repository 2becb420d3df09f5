/*
 * Context-menu entry named Undo, captioned from resources by that name, that runs an
 * UndoCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class UndoMenuElement : ContextMenuElement
    {
        public UndoMenuElement()
            : base("Undo", null, new UndoCommandHandler())
        {
        }
    }
}
