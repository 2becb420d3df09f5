/*
 * Backs the general preferences page: undo depth, recent-file count, language, docking mode, chart
 * footer, table and significance colours, and several display flags. The getters of the first five
 * properties name the GlobalStateManager type directly, and the rest go through
 * StateManager.Instance.GlobalStateManager. Either way, the values live in shared state rather
 * than in the handler. Only the dock mode setter does more than store a value, and Restart is the
 * only value kept on the handler itself.
 */
using System.Collections.Generic;
using DevExpress.XtraBars.Docking.Helpers;

using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.App.Services;
namespace DORVERIO.Developer.Common.App.UIHandlers
{
    public class GeneralPreferencesHandler : IGeneralPreferencesHandler
    {
        /// <summary>
        /// Backing field for Restart. It starts false for each new handler and is never written to
        /// shared state, so it lasts only as long as this instance.
        /// </summary>
        private bool _restart;

        /// <summary>
        /// Stored as given, with no range check here, so zero or a negative count reaches
        /// GlobalStateManager unchanged.
        /// </summary>
        public int MaximumUndoActions
        {
            get { return GlobalStateManager.MaximumUndoActions; }
            set { GlobalStateManager.MaximumUndoActions = value; }
        }

        public int NumberRecentlyOpened
        {
            get { return GlobalStateManager.NumberOfRecentlyOpenedFiles; }
            set { GlobalStateManager.NumberOfRecentlyOpenedFiles = value; }
        }

        /// <summary>
        /// Stores the chosen name only. Nothing here checks that the name is one of
        /// AvailableLanguages.
        /// </summary>
        public string CurrentLanguage
        {
            get { return GlobalStateManager.CurrentLanguage; }
            set { GlobalStateManager.CurrentLanguage = value; }
        }

        /// <summary>
        /// Read-only property that returns what GlobalStateManager.SupportedLanguages exposes.
        /// There is no setter, so the list cannot be replaced through this handler.
        /// </summary>
        public ICollection<string> AvailableLanguages
        {
            get { return GlobalStateManager.SupportedLanguages; }
        }

        public DockMode CurrentDockMode
        {
            get
            {
                return GlobalStateManager.DefaultDockMode;
            }
            set
            {
                // The mode is stored first and then handed to
                // StateManager.Instance.SetGlobalApplicationDockMode, so the saved default is
                // already updated when that call runs.
                GlobalStateManager.DefaultDockMode = value;
                StateManager.Instance.SetGlobalApplicationDockMode(value);
            }
        }

        /// <summary>
        /// Plain flag held on this instance. Nothing in this handler reads it, so acting on it is
        /// left to whoever reads the property.
        /// </summary>
        public bool Restart
        {
            get { return _restart; }
            set { _restart = value; }
        }

        public string Footer
        {
            get { return StateManager.Instance.GlobalStateManager.DefaultChartFooterText; }
            set { StateManager.Instance.GlobalStateManager.DefaultChartFooterText = value; }
        }

        public bool GeneralSettingIfHPL
        {
            get { return StateManager.Instance.GlobalStateManager.ifHPL; }
            set { StateManager.Instance.GlobalStateManager.ifHPL = value; }
        }

        public bool GeneralSettingIfSIGALL
        {
            get { return StateManager.Instance.GlobalStateManager.ifSIGALL; }
            set { StateManager.Instance.GlobalStateManager.ifSIGALL = value; }
        }

        public bool addPercentSignToValues
        {
            get { return StateManager.Instance.GlobalStateManager.addPercentSignToValues; }
            set { StateManager.Instance.GlobalStateManager.addPercentSignToValues = value; }
        }

        public bool showToastNotifications
        {
            get { return StateManager.Instance.GlobalStateManager.showToastNotifications; }
            set { StateManager.Instance.GlobalStateManager.showToastNotifications = value; }
        }
        public bool showTablePageHeader
        {
            get { return StateManager.Instance.GlobalStateManager.showTablePageHeader; }
            set { StateManager.Instance.GlobalStateManager.showTablePageHeader = value; }
        }
        /// <summary>
        /// Table colours for the header, alternate header, data, alternate data and total rows are
        /// each stored unchanged in shared state.
        /// </summary>
        public System.Drawing.Color tabHeadColor
        {
            get { return StateManager.Instance.GlobalStateManager.tabHeadColor; }
            set { StateManager.Instance.GlobalStateManager.tabHeadColor = value; }
        }
        public System.Drawing.Color tabHeadAltColor
        {
            get { return StateManager.Instance.GlobalStateManager.tabHeadAltColor; }
            set { StateManager.Instance.GlobalStateManager.tabHeadAltColor = value; }
        }
        public System.Drawing.Color tabDataColor
        {
            get { return StateManager.Instance.GlobalStateManager.tabDataColor; }
            set { StateManager.Instance.GlobalStateManager.tabDataColor = value; }
        }
        public System.Drawing.Color tabDataAltColor
        {
            get { return StateManager.Instance.GlobalStateManager.tabDataAltColor; }
            set { StateManager.Instance.GlobalStateManager.tabDataAltColor = value; }
        }
        public System.Drawing.Color tabTotalColor
        {
            get { return StateManager.Instance.GlobalStateManager.tabTotalColor; }
            set { StateManager.Instance.GlobalStateManager.tabTotalColor = value; }
        }
        /// <summary>
        /// The positive, negative and neutral significance colours and the two ETA colours are
        /// stored unchanged. The sigETA flag below is a separate setting.
        /// </summary>
        public System.Drawing.Color sigPosColor
        {
            get { return StateManager.Instance.GlobalStateManager.sigPosColor; }
            set { StateManager.Instance.GlobalStateManager.sigPosColor = value; }
        }
        public System.Drawing.Color sigNegColor
        {
            get { return StateManager.Instance.GlobalStateManager.sigNegColor; }
            set { StateManager.Instance.GlobalStateManager.sigNegColor = value; }
        }
        public System.Drawing.Color sigNeuColor
        {
            get { return StateManager.Instance.GlobalStateManager.sigNeuColor; }
            set { StateManager.Instance.GlobalStateManager.sigNeuColor = value; }
        }
        public System.Drawing.Color sigETAColor1
        {
            get { return StateManager.Instance.GlobalStateManager.sigETAColor1; }
            set { StateManager.Instance.GlobalStateManager.sigETAColor1 = value; }
        }
        public System.Drawing.Color sigETAColor2
        {
            get { return StateManager.Instance.GlobalStateManager.sigETAColor2; }
            set { StateManager.Instance.GlobalStateManager.sigETAColor2 = value; }
        }
        public bool sigETA
        {
            get { return StateManager.Instance.GlobalStateManager.sigETA; }
            set { StateManager.Instance.GlobalStateManager.sigETA = value; }
        }

        public bool GeneralSettingShowHelpDisplay
        {
            get { return StateManager.Instance.GlobalStateManager.showHelpDisplay; }
            set { StateManager.Instance.GlobalStateManager.showHelpDisplay = value; }
        }

    }
}
