/*
 * Toolbar button named ExportToPDF, starting a new group, that begins an export through
 * BeginExportCommandHandler with the Pdf type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportPdfToolItem :ToolBarItemBase
    {
        public ExportPdfToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.Pdf);
            Name = "ExportToPDF";
            StartNewGroup = true;
        }
    }
}
