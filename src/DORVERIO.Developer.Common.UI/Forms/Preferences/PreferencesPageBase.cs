/*
 * Base for preference pages: derived pages supply Name, which also serves as ToString, and set
 * their groups through the protected Groups setter.
 */
using System.Collections.Generic;

using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.ApplicationFramework.Common;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public abstract class PreferencesPageBase
    {
        private List<IPreferenceGroup> _groups;

        #region IPreferencesPage Members
        public abstract string Name
        {
            get;
        }

        public override string ToString()
        {
            return Name;
        }

        public virtual bool MayBeShown
        {
            get { return true; }
        }

        public IEnumerable<IPreferenceGroup> Groups
        {
            get
            {
                return _groups;
            }
            // Copies the given sequence into a new list. Until a derived class sets it, the getter
            // returns null, and a null value throws ArgumentNullException from the List
            // constructor.
            protected set { _groups = new List<IPreferenceGroup>(value); }
        }
        #endregion
    }
}
