/*
 * Shows the same resource caption as the Copy entry but keeps the distinct name CopyText, and runs
 * a CopyTextCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class CopyTextMenuElement : ContextMenuElement
    {
        public CopyTextMenuElement()
            : base("CopyText", ResourceService.Manager.GetString(EResourceType.MenuItem, "Copy"), new CopyTextCommandHandler())
        {
        }
    }
}
