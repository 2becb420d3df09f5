/*
 * Context-menu entry named Copy, captioned from resources by that name, that runs a
 * CopyCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class CopyMenuElement : ContextMenuElement
    {
        public CopyMenuElement()
            : base("Copy", null, new CopyCommandHandler())
        {
        }
    }
}
