/*
 * Renders a preference group into a DevExpress layout group and keeps its settings in a
 * string-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using OurPreferenceGroup = DevExpress.XtraLayout.LayoutControlGroup;

namespace DORVERIO.ApplicationFramework.Common
{
    public interface IPreferenceGroup
    {
        Guid Id { get; }
        string Caption { get; }
        bool MayBeShown { get; }

        void RenderGroup(OurPreferenceGroup groupControl);

        void SaveState(IDictionary<string, object> stateContainer);
        /// <summary>
        /// Returns whether savedState may be committed, with error texts given back through the out
        /// parameter.
        /// </summary>
        bool CanCommit(IDictionary<string, object> savedState, out IEnumerable<string> errors);
        void Commit(IDictionary<string, object> savedState);

    }
}
