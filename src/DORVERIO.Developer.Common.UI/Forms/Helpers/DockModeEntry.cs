/*
 * Wraps a DockMode so that a list can display it. ToString returns a localized label for Standard
 * and VS2005 and an empty string for any other mode. The field initializer is always overwritten
 * by the constructor.
 */
using DevExpress.XtraBars.Docking.Helpers;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Helpers
{
    class DockModeEntry
    {
        readonly DockMode _dockMode = DockMode.Standard;

        public DockModeEntry(DockMode dockMode)
        {
            _dockMode = dockMode;
        }

        public override string ToString()
        {
            if (_dockMode == DockMode.Standard)
            {
                return ResourceService.GetLabelText(ETextResource.Normal);
            }
            else if (_dockMode == DockMode.VS2005)
            {
                return ResourceService.GetLabelText(ETextResource.VisualStudio2012);
            }

            return string.Empty;
        }

        public DockMode DockMode { get { return _dockMode; } }
    }
}
