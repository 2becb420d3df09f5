/*
 * Toolbar button named ExportToXML, starting a new group, that begins an export through
 * BeginExportCommandHandler with the Xml type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportXmlToolItem : ToolBarItemBase
    {
        public ExportXmlToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.Xml);
            Name = "ExportToXML";
            StartNewGroup = true;
        }
    }
}
