/*
 * Context-menu entry named Replace, captioned from resources by that name, that runs a
 * ReplaceCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class ReplaceMenuElement : ContextMenuElement
    {
        public ReplaceMenuElement()
            : base("Replace", null, new ReplaceCommandHandler())
        {
        }
    }
}
