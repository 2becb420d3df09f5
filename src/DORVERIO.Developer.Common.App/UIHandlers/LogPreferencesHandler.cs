/*
 * Passes the log preferences page's values straight through to the global state manager. Each
 * property reads and writes the matching setting on StateManager.Instance.GlobalStateManager, with
 * no validation and no storage of its own, so a change made on the page takes effect on the shared
 * global state at once.
 */
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Interfaces;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// Handler class for LogPreferencesPage
    /// </summary>
    public class LogPreferencesHandler : ILogPreferencesHandler
    {
        public bool PopupErrors
        {
            get { return StateManager.Instance.GlobalStateManager.PopupErrors; }
            set { StateManager.Instance.GlobalStateManager.PopupErrors = value; }
        }

        public int LogLevel
        {
            // The level is passed through without any range check.
            get { return StateManager.Instance.GlobalStateManager.LogLevel; }
            set { StateManager.Instance.GlobalStateManager.LogLevel = value; }
        }

        public bool ShowScriptLines
        {
            get { return StateManager.Instance.GlobalStateManager.ShowScriptLines; }
            set { StateManager.Instance.GlobalStateManager.ShowScriptLines = value; }
        }

        public bool ShowPrint
        {
            get { return StateManager.Instance.GlobalStateManager.ShowPrint; }
            set { StateManager.Instance.GlobalStateManager.ShowPrint = value; }
        }
    }
}
