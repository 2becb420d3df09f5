/*
 * Context-menu entry named GoTo, captioned from resources by that name, that runs a
 * GoToCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class GoToMenuElement : ContextMenuElement
    {
        public GoToMenuElement()
            : base("GoTo", null, new GoToCommandHandler())
        {
        }
    }
}
