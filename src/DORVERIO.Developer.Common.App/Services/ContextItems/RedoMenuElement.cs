/*
 * Context-menu entry named Redo, captioned from resources by that name, that runs a
 * RedoCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class RedoMenuElement : ContextMenuElement
    {
        public RedoMenuElement()
            : base("Redo", null, new RedoCommandHandler())
        {
        }
    }
}
