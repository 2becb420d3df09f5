/*
 * Backs the UI preferences page by mapping each property onto application state. Icon size,
 * toolbar text, and the data and window fonts use static GlobalStateManager members. Line numbers,
 * spaces and the editor font use the global state manager of StateManager.Instance. The skin uses
 * the DevExpress default look and feel, and Restart is simply kept in this instance.
 */
using System.Drawing;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    class UIPreferencesPageHandler : IUIPreferencesPageHandler
    {
        private bool _restart = false;

        public bool ShowLargeIcons
        {
            get { return GlobalStateManager.LargeIcons; }
            set { GlobalStateManager.LargeIcons = value; }
        }

        public bool DisplayToolBarText
        {
            get { return GlobalStateManager.ToolBarText; }
            set { GlobalStateManager.ToolBarText = value; }
        }

        public bool ShowLineNumbers
        {
            get { return StateManager.Instance.GlobalStateManager.DefaultLineNumbers; }
            set { StateManager.Instance.GlobalStateManager.DefaultLineNumbers = value; }
        }

        public bool ShowSpaces
        {
            get { return StateManager.Instance.GlobalStateManager.DefaultShowSpaces; }
            set { StateManager.Instance.GlobalStateManager.DefaultShowSpaces = value; }
        }

        public string SelectedSkin
        {
            get { return DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName; }
            // SetSkinStyle applies the named skin to the default look and feel, so the getter then
            // returns the new name.
            set { DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(value); }
        }

        public Font SelectedFont
        {
            get { return StateManager.Instance.GlobalStateManager.SelectedFont; }
            set { StateManager.Instance.GlobalStateManager.SelectedFont = value; }
        }

        public Font SelectedDataFont
        {
            get { return GlobalStateManager.DataFileFont; }
            set { GlobalStateManager.DataFileFont = value; }
        }

        public Font SelectedWindowFont
        {
            get { return GlobalStateManager.WindowFont; }
            set
            {
                GlobalStateManager.WindowFont = value;
                // The window font is stored as given, even when null. It is also applied at once
                // to the DevExpress default appearance font and the main form; a null value makes
                // both fall back to the system default font.
                if (value != null)
                {
                    DevExpress.Utils.AppearanceObject.DefaultFont = value;
                    FormMain.Instance.Font = value;
                }
                else
                {
                    DevExpress.Utils.AppearanceObject.DefaultFont = SystemFonts.DefaultFont;
                    FormMain.Instance.Font = SystemFonts.DefaultFont;
                }
            }
        }

        /// <summary>
        /// Held only in this handler instance and not persisted by this class.
        /// </summary>
        public bool Restart
        {
            get { return _restart; }
            set { _restart = value; }
        }
    }
}
