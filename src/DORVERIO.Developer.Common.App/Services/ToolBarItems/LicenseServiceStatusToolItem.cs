/*
 * Toolbar button whose handler receives this item itself, before Name and StartNewGroup are
 * assigned in the constructor.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class LicenseServiceStatusToolItem : ToolBarItemBase
    {
        public LicenseServiceStatusToolItem()
        {
            CommandHandler = new CheckLicenseServiceConnectionCommandHandler(this);
            Name = "License Connection Status";
            StartNewGroup = true;
        }
    }
}
