using System.Drawing;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// General page class.
    /// </summary>
    public class GeneralPage : PreferencesPageBase, IPreferencePage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralPage"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public GeneralPage(IGeneralPreferencesHandler handler)
        {
            // Both groups share one handler instance, and GeneralSettingsGroup is listed first.
            Groups = new IPreferenceGroup[] { new GeneralSettingsGroup(handler), new TableSettingsGroup(handler)};
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            // Name and Caption read the same resource, so they always show the same text.
            get { return ResourceService.GetLabelText(ETextResource.GeneralPage); }
        }

        #endregion

        #region IPreferencePage Members

        /// <summary>
        /// Gets the caption.
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.GeneralPage); }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public Image CaptionImage
        {
            get { return ResourceService.GetImage(EImageResource.GeneralSettings); }
        }

        #endregion
    }
}
