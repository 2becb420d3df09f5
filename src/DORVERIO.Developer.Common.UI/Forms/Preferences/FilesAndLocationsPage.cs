using System.Drawing;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Files and locations preferences page
    /// </summary>
    public class FilesAndLocationsPage : PreferencesPageBase, IPreferencePage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FilesAndLocationsPage"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public FilesAndLocationsPage(IFilesAndLocationsPreferenceHandler handler)
        {
            // Both groups wrap the same handler, so edits made in either group end up on one
            // preference object.
            Groups = new IPreferenceGroup[] { new FilesAndLocationsGroup(handler),new FilesAndLocationAutoCompleteGroup(handler) };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            // Name reads the page-caption resource, while Caption reads
            // PreferencesDialogFilesAndLocations, so the two texts can differ.
            get { return ResourceService.GetLabelText(ETextResource.FilesAndLocationsPageCaption); }
        }

        #endregion

        #region IPreferencePage Members

        /// <summary>
        /// Gets the caption.
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.PreferencesDialogFilesAndLocations); }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public Image CaptionImage
        {
            get { return ResourceService.GetImage(EImageResource.FilesAndLocations); }
        }

        #endregion
    }
}
