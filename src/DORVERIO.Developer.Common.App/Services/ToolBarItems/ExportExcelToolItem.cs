/*
 * Toolbar button named ExportToExcel, starting a new group, that begins an export through
 * BeginExportCommandHandler with the Excel type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportExcelToolItem : ToolBarItemBase
    {
        public ExportExcelToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.Excel);
            Name = "ExportToExcel";
            StartNewGroup = true;
        }
    }
}
