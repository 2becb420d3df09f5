/*
 * Owns the help display view and records whether it has input focus. The constructor creates the
 * display and hooks its Enter and Leave events. These events update HasFocus and then refresh the
 * navigation service. StoreSettings saves the settings object, and Dispose releases the display.
 */
using System;
using DORVERIO.Developer.Common.App.Properties;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.Services
{
    public class HelpStateManager : IHelpState, IStateManager, IDisposable
    {
        #region Declarations

        /// <summary>
        /// Changes only through the display's Enter and Leave events; it starts false.
        /// </summary>
        private bool _hasFocus;
        private HelpDisplay _helpDisplay;
        private HelpDisplaySettings _settings;

        private bool disposed_;

        #endregion Declarations

        #region Constructor
        
        public HelpStateManager(HelpDisplaySettings settings)
        {
            _helpDisplay = new HelpDisplay(new HelpDisplayHandler());
            _settings = settings;
            _helpDisplay.Enter += _helpDisplay_Enter;
            _helpDisplay.Leave += _helpDisplay_Leave;
        }
        #endregion Constructor

        #region Properties
        
        public bool HasFocus
        {
            get
            {
                return _hasFocus;
            }
        }
        
        protected HelpDisplaySettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        public IHelpView HelpDisplay
        {
            get
            {
                return _helpDisplay;
            }
        }
        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// The flag changes before the refresh runs, so any check of HasFocus made during the
        /// refresh already sees the new value.
        /// </summary>
        void _helpDisplay_Enter(object sender, EventArgs e)
        {
            _hasFocus = true;
            StateManager.Instance.NavigationService.Refresh();
        }

        void _helpDisplay_Leave(object sender, EventArgs e)
        {
            _hasFocus = false;
            StateManager.Instance.NavigationService.Refresh();
        }
        #endregion Event Handlers

        #region Public Methods
        public void RestoreSettings()
        {
        }
        
        /// <summary>
        /// Saves through the settings object given to the constructor or set later through
        /// Settings. Calls made during loading are dropped, not deferred.
        /// </summary>
        public void StoreSettings()
        {
            // If the application is starting don't bother storing the settings.
            if (!StateManager.Instance.GlobalStateManager.IsLoading)
            {
                Settings.Save();
            }
        }
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// The flag is set first, so repeated Dispose calls do nothing. From the finalizer,
        /// disposing is false and the display is not touched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    // Dispose managed resources.
                    if (_helpDisplay != null)
                    {
                        _helpDisplay.Dispose();
                        _helpDisplay = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~HelpStateManager()
        {
            Dispose(false);
        }

        #endregion
    }
}
