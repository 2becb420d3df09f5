/*
 * Context-menu entry named Find, captioned from resources by that name, that runs a
 * FindCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FindMenuElement : ContextMenuElement
    {
        public FindMenuElement()
            : base("Find", null, new FindCommandHandler())
        {
        }
    }
}
