using System.Drawing;
using System.Resources;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Contained data layer server logon page locates a server on a network.
    /// </summary>
    /// <remarks></remarks>
    public class CommunicationPreferencesPage : PreferencesPageBase, IPreferencePage
    {
        /// <summary>
        /// Initializes a new instance of the CommunicationPreferencePage class.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="openTableDialogHandler"></param>
        /// <remarks></remarks>
        public CommunicationPreferencesPage(IDatabaseCommunicationHandler handler, 
                                            IOpenTableDialogHandler openTableDialogHandler)
        {
            // The page holds exactly one group, and both handlers are passed through to it
            // unchanged.
            Groups = new IPreferenceGroup[] { new CommunicationGroup(handler, openTableDialogHandler) };
        }

        /// <summary>
        /// Property Name the name of this preferences page into the preferences dialog.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public override string Name
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.Tab_GroupComm);
            }
        }

        /// <summary>
        /// Property Caption the caption of this page's navbar element.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string Caption
        {
            get
            {
                // This uses the same text resource as Name, so the navbar caption always matches
                // the page name.
                return ResourceService.GetLabelText(ETextResource.Tab_GroupComm);
            }
        }

        /// <summary>
        /// Property CaptionImage a visual of the caption image.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public Image CaptionImage
        {
            get
            {
                // The page builds no image of its own; the navbar image comes from the shared
                // resource service.
                return ResourceService.GetImage(EImageResource.PngCommunications);
            }
        }
    }
}
