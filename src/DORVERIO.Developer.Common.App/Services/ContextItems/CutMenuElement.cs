/*
 * Context-menu entry named Cut, captioned from resources by that name, that runs a
 * CutCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class CutMenuElement : ContextMenuElement
    {
        public CutMenuElement()
            : base("Cut", null, new CutCommandHandler())
        {
        }
    }
}
