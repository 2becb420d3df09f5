/*
 * Toolbar button named ExportToCSV, starting a new group, that begins an export through
 * BeginExportCommandHandler with the CSV type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportCsvToolItem : ToolBarItemBase
    {
        public ExportCsvToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.CSV);
            Name = "ExportToCSV";
            StartNewGroup = true;
        }
    }
}
