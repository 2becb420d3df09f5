/*
 * Context-menu entry named Close; its caption is looked up from menu-item resources by that name,
 * and clicking runs a CloseCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class CloseMenuElement : ContextMenuElement
    {
        public CloseMenuElement()
            : base("Close", null, new CloseCommandHandler())
        {
        }
    }
}
