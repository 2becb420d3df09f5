/*
 * Shared base for preference groups: holds the group Id, default MayBeShown and CanCommit answers,
 * and a helper that writes one setting into a state dictionary.
 */
using System;
using System.Collections.Generic;

using DORVERIO.ApplicationFramework.Common;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public abstract class PreferencesGroupBase
    {
        private Guid _id = new Guid();                

        public Guid Id
        {
            get { return _id; }
            // Derived groups set their own fixed Id in their constructors.
            protected set { _id = value; }
        }

        #region IPreferenceGroup Members
        public virtual bool MayBeShown
        {
            get { return true; }
        }

        /// <summary>
        /// Accepts every saved state and reports no errors; errors is set to null, not to an empty
        /// sequence.
        /// </summary>
        public virtual bool CanCommit(IDictionary<string, object> savedState, out IEnumerable<string> errors )
        {
            errors = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Keys the value by the enum member's name, so States.Footer becomes "Footer", and
        /// overwrites any existing value under that key.
        /// </summary>
        protected static void SaveState(IDictionary<string, object> stateContainer, Enum state, object value)
        {
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");
            if (state == null) throw new ArgumentNullException("state");

            stateContainer[state.ToString()] = value;
        }
    }
}
