/*
 * Exposes eight on/off editor preferences, autosuggestion and command completion for variable,
 * job, XML and CSS files, to the preferences UI through IFilesAndLocationsPreferenceHandler. The
 * handler keeps no state of its own: each getter reads, and each setter writes, the matching
 * property on StateManager.Instance.GlobalStateManager at the moment it is called.
 */
namespace DORVERIO.Developer.Common.App.UIHandlers
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DORVERIO.Developer.Common.UI;
    using DORVERIO.Developer.Common.UI.Interfaces;
    using DORVERIO.Developer.Common.App.Services;

    /// <summary>
    /// No fields are cached, so every access resolves StateManager.Instance.GlobalStateManager
    /// again. A value set here is read back from the global state manager, not from this object.
    /// </summary>
    public class FilesAndLocationsPreferenceHandler : IFilesAndLocationsPreferenceHandler
    {
        /// <summary>
        /// The four Autosuggest properties each map to a DefaultShow...Autosuggestion setting. For
        /// example, AutosuggestVariableFiles reads and writes DefaultShowVarAutosuggestion.
        /// </summary>
        public bool AutosuggestVariableFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowVarAutosuggestion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowVarAutosuggestion = value; }
        }

        public bool AutosuggestJobFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowJobAutosuggestion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowJobAutosuggestion = value; }
        }

        public bool AutosuggestXmlFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowXmlAutosuggestion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowXmlAutosuggestion = value; }
        }

        public bool AutosuggestCssFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowCssAutosuggestion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowCssAutosuggestion = value; }
        }

        /// <summary>
        /// The four AutoComplete properties map to the DefaultShow...CommandCompletion settings,
        /// not to the autosuggestion ones. AutoCompleteVariableFiles reads and writes
        /// DefaultShowVarCommandCompletion.
        /// </summary>
        public bool AutoCompleteVariableFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowVarCommandCompletion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowVarCommandCompletion = value; }
        }

        public bool AutoCompleteJobFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowJobCommandCompletion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowJobCommandCompletion = value; }
        }

        public bool AutoCompleteXmlFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowXmlCommandCompletion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowXmlCommandCompletion = value; }
        }

        /// <summary>
        /// When a file kind is added, it needs both an Autosuggest property and an AutoComplete
        /// property, each bound to its own DefaultShow setting, following the same pattern.
        /// </summary>
        public bool AutoCompleteCssFiles
        {
            get { return DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowCssCommandCompletion; }
            set { DORVERIO.Developer.Common.App.Services.StateManager.Instance.GlobalStateManager.DefaultShowCssCommandCompletion = value; }
        }
    }
}
