/*
 * Toolbar button named ExportToPowerPoint, starting a new group, that begins an export through
 * BeginExportCommandHandler with the PowerPoint type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportPowerPointToolItem : ToolBarItemBase
    {
        public ExportPowerPointToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.PowerPoint);
            Name = "ExportToPowerPoint";
            StartNewGroup = true;
        }
    }
}
