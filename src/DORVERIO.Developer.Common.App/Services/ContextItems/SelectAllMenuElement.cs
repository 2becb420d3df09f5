/*
 * Context-menu entry named SelectAll, captioned from resources by that name, that runs a
 * SelectAllCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class SelectAllMenuElement : ContextMenuElement
    {
        public SelectAllMenuElement()
            : base("SelectAll", null, new SelectAllCommandHandler())
        {
        }
    }
}
