/*
 * Logging preferences page: wraps one LogPreferencesGroup built around the given handler and
 * supplies its localized name, caption and bug icon to the preferences dialog.
 */
using System.Drawing;

using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.ApplicationFramework.Common;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class LoggingPreferencePage : PreferencesPageBase, IPreferencePage
    {
        public LoggingPreferencePage(ILogPreferencesHandler handler)
        {
            // The base Groups setter copies this array into its own list, so the page holds
            // exactly this one group.
            Groups = new IPreferenceGroup[]
                     {
                        new LogPreferencesGroup(handler)
                     };
        }

        #region IPreferencesPage Members
        
        /// <summary>
        /// Name and Caption read the same resource text; through the base class, Name is also what
        /// ToString returns.
        /// </summary>
        public override string Name
        {
            get { return ResourceService.GetLabelText( ETextResource.Logging ); }
        }

        public string Caption
        {
            get { return ResourceService.GetLabelText( ETextResource.Logging ); }
        }

        public Image CaptionImage
        {
            get { return ResourceService.GetImage( EImageResource.Bug ); }
        }
        #endregion
    }
}
