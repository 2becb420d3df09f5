/*
 * Check entry named "Off" that uses the tab-header location handler for the given tab view; a
 * click calls Execute("Off") through CheckMenuBase.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class DocumentViewTabHeaderLocationOffMenuItem : CheckMenuBase
    {
        public DocumentViewTabHeaderLocationOffMenuItem(DocumentTabView documentTabV)
        {
            CommandHandler = new DocumentViewTabHeaderLocationCommandHandler(documentTabV);
            Name = "Off";
        }
    }
}
