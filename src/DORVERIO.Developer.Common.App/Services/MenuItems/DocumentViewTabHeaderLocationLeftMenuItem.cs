/*
 * Check entry named "Left" that is built on the tab-header location handler for the given tab
 * view; a click calls Execute("Left") through CheckMenuBase.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.UI.Controls;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class DocumentViewTabHeaderLocationLeftMenuItem : CheckMenuBase
    {
        public DocumentViewTabHeaderLocationLeftMenuItem(DocumentTabView documentTabV)
        {
            CommandHandler = new DocumentViewTabHeaderLocationCommandHandler(documentTabV);
            Name = "Left";
        }
    }
}
