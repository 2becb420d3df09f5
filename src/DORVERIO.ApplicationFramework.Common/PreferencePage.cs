using System.Collections.Generic;
using System.Drawing;

namespace DORVERIO.ApplicationFramework.Common
{
    public interface IPreferencePage
    {
        string Name { get; } // Unique Name of the Preference Page
        string Caption { get; } // Localized text to be displayed in the Tree
        Image CaptionImage { get; } // Image to be displayed near Caption in the Tree
        bool MayBeShown { get; } // May be used by the various plug-ins to decide whether to make themselves known to the user

        /// <summary>
        /// Each group carries its own MayBeShown flag, separate from the page's flag.
        /// </summary>
        IEnumerable<IPreferenceGroup> Groups { get; }
    }
}
