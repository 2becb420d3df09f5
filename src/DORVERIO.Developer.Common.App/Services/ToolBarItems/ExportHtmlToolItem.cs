/*
 * Toolbar button named ExportToHtml, starting a new group, that begins an export through
 * BeginExportCommandHandler with the Html type.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class ExportHtmlToolItem : ToolBarItemBase
    {
        public ExportHtmlToolItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.Html);
            Name = "ExportToHtml";
            StartNewGroup = true;
        }
    }
}
