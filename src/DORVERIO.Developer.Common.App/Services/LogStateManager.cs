using DORVERIO.Developer.Common.App.Properties;
using DORVERIO.Developer.Common.UI.Controls;
using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App.Services
{
    /// <summary>
    /// Owns the LogDisplay it creates and mirrors that display's focus in HasFocus. Every focus
    /// change triggers a navigation refresh.
    /// </summary>
    public class LogStateManager : ILogState, IStateManager, IDisposable
    {
        #region Private members
        private bool _hasFocus;
        private LogDisplay _logDisplay;
        private LogDisplaySettings _settings;
        private bool disposed_;
        #endregion

        public bool HasFocus
        {
            get
            {
                return _hasFocus;
            }
        }

        protected LogDisplaySettings Settings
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

        public ILogView LogDisplay
        {
            get
            {
                return _logDisplay;
            }
        }

        #region Constructors
        public LogStateManager(LogDisplaySettings settings)
        {
            // The display is created here rather than passed in, so this instance owns it and
            // releases it in Dispose.
            this._logDisplay = new LogDisplay(new DORVERIO.Developer.Common.App.UIHandlers.LogDisplayHandler());
            this.Settings = settings;
            this._logDisplay.Enter += new System.EventHandler(_logDisplay_Enter);
            this._logDisplay.Leave += new System.EventHandler(_logDisplay_Leave);
        }

        #endregion

        #region Public methods
        /// <summary>
        /// The flag is set before Refresh so the navigation service reads the new focus state.
        /// </summary>
        void _logDisplay_Enter(object sender, EventArgs e)
        {
            this._hasFocus = true;
            StateManager.Instance.NavigationService.Refresh();
        }
        void _logDisplay_Leave(object sender, EventArgs e)
        {
            this._hasFocus = false;
            StateManager.Instance.NavigationService.Refresh();
        }
        public void RestoreSettings()
        {

        }
        public void StoreSettings()
        {
            // Nothing is saved while the global state manager reports loading. Outside loading,
            // Settings must not be null or Save throws.
            if (!StateManager.Instance.GlobalStateManager.IsLoading)
            {
                this.Settings.Save();
            }
        }
        #endregion

        #region Dispose

        // Use C# destructor syntax for finalization code.
        /// <summary>
        /// This destructor will run only if the Dispose method
        /// does not get called.
        /// </summary>
        ~LogStateManager()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Releases the managed resources held by this instance
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        private void Dispose(bool disposing)
        {
            // disposed_ is set before any cleanup, so a second Dispose, or the finalizer after an
            // explicit Dispose, does nothing.
            if (!this.disposed_)
            {
                this.disposed_ = true;
                // On the finalizer path (false) the display is left alone and only the flag
                // changes.
                if (disposing)
                {
                    // The idea here is that Dispose(Boolean) knows whether it is 
                    // being called to do explicit cleanup (the Boolean is true) 
                    // versus being called due to a garbage collection (the Boolean 
                    // is false). This distinction is useful because, when being 
                    // disposed explicitly, the Dispose(Boolean) method can safely 
                    // execute code using reference type fields that refer to other 
                    // objects knowing for sure that these other objects have not been 
                    // finalized or disposed of yet. When the Boolean is false, 
                    // the Dispose(Boolean) method should not execute code that 
                    // refer to reference type fields because those objects may 
                    // have already been finalized."

                    //Clean up managed objects
                    if (_logDisplay != null)
                    {
                        _logDisplay.Dispose();
                        _logDisplay = null;
                    }
                }
            }
        }

        /// <remarks>
        /// Implemented from the IDisposable interface to provide a mechanism for releasing unmanaged and managed resources
        /// </remarks>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(Boolean) above.
            Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
