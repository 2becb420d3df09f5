/*
 * Supplies the preferences dialog with its page list and the localized texts for its title,
 * buttons and commit-error message. Each text is looked up in ResourceService on every property
 * read, and the page list is held as passed in.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.ApplicationFramework.Common;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class PreferencePageManager : IPreferencePageManager
    {
        private readonly IList<IPreferencePage> _pages;

        /// <summary>
        /// A null list is replaced by an empty one, so Pages never returns null. A non-null list is
        /// kept by reference, so later changes to it show through Pages.
        /// </summary>
        public PreferencePageManager( IList<IPreferencePage> pages )
        {
            _pages = pages;

            if (_pages == null)
            {
                _pages = new List<IPreferencePage>();
            }
        }

        #region IPreferencePageManager Members
        public string Caption
        {
            get { return ResourceService.GetLabelText( ETextResource.Preferences ); }
        }

        public string OkButtonCaption
        {
            get { return ResourceService.GetLabelText( ETextResource.OK ); }
        }
        
        public string CancelButtonCaption
        {
            get { return ResourceService.GetLabelText( ETextResource.IDC_CANCEL ); }
        }
        
        /// <summary>
        /// Exposes the stored list itself, typed as IEnumerable.
        /// </summary>
        public IEnumerable<IPreferencePage> Pages
        {
            get { return _pages; }
        }

        public string DetailsButtonCaption
        {
            get { return ResourceService.GetLabelText( ETextResource.More ); }
        }     

        public string ErrorCaption
        {
            get { return ResourceService.GetLabelText( ETextResource.CaptionError ); }
        }

        /// <summary>
        /// Unlike the other captions, this reads message text rather than label text.
        /// </summary>
        public string ErrorMessage
        {
            get { return ResourceService.GetMessageText( ETextResource.CanNotCommitPreferences ); }
        }
        #endregion
    }
}
