/*
 * Shows the same resource caption as the Cut entry but keeps the distinct name CutText, and runs a
 * CutTextCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class CutTextMenuElement : ContextMenuElement
    {
        public CutTextMenuElement()
            : base("CutText", ResourceService.Manager.GetString(EResourceType.MenuItem, "Cut"), new CutTextCommandHandler())
        {
        }
    }
}
