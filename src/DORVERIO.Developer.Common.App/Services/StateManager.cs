/*
 * Holds process-wide application state: the global state manager, the registered application and
 * its state manager, and the navigation service that builds menus and toolbars.
 * RegisterApplication creates navigation before calling the application's Initialize. Settings,
 * preferences and context-menu access all go through the registered objects and need them set
 * first. It also probes for PowerPoint and Excel by starting and quitting each through COM interop
 * and records the outcome in the global state.
 */
using System;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DORVERIO.ApplicationFramework.Common;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using ApplicationClass = Microsoft.Office.Interop.Excel.ApplicationClass;

namespace DORVERIO.Developer.Common.App.Services
{
    using DORVERIO.Developer.Infrastructure.Data.Services;

    public class StateManager : INavigationService, IDisposable
    {
        /// <summary>
        /// Created with the instance and never replaced.
        /// </summary>
        private readonly GlobalStateManager _globalStateManager = new GlobalStateManager();

        private IDeveloperApplication _application;
        private IApplicationStateManager _appManager;

        private NavigationService _navigationService;
        public NavigationService NavigationService { get { return _navigationService; } }

        /// <summary>
        /// Static readonly singleton created on first use of the type.
        /// </summary>
        private static readonly StateManager _instance = new StateManager();

        private XtraForm _welcomePage2 = null;
        private bool disposed_;

        public static StateManager Instance
        {
            get { return _instance; }
        }

        public IDeveloperApplication Application
        {
            get { return _application; }
        }

        public GlobalStateManager GlobalStateManager
        {
            get { return _globalStateManager; }
        }

        public IApplicationStateManager ApplicationStateManager
        {
            get { return _appManager; }
        }

        /// <summary>
        /// A null app throws before anything changes. Navigation is created first, so a
        /// NavigationService exists when the application's Initialize runs.
        /// </summary>
        public void RegisterApplication(IDeveloperApplication app)
        {
            if (app == null) throw new ArgumentNullException("app");

            InitializeNavigation();

            _application = app;

            app.Initialize();
        }

        /// <summary>
        /// Creates a new NavigationService on each call and replaces the stored reference.
        /// </summary>
        public void InitializeNavigation()
        {
            _navigationService = new NavigationService();
        }

        public void Register(IApplicationStateManager stateManager)
        {
            _appManager = stateManager;
        }

        /// <summary>
        /// Global settings are restored before the application's; requires Register to have been
        /// called.
        /// </summary>
        public void RestoreSettings()
        {
            this.GlobalStateManager.RestoreSettings();
            _appManager.RestoreSettings();
        }

        /// <summary>
        /// While loading, neither store runs, but Properties.Settings.Default is saved in every
        /// case.
        /// </summary>
        public void StoreSettings()
        {
            if (!this.GlobalStateManager.IsLoading)
            {
                this.GlobalStateManager.StoreSettings();
                _appManager.StoreSettings();
            }
            Properties.Settings.Default.Save();
        }

        #region Methods to handle time taken to open application
        /// <summary>
        /// Holds a form for later retrieval through getWelcomePage2.
        /// </summary>
        public void setWelcomePage2(XtraForm form)
        {
            _welcomePage2 = form;
        }
        public XtraForm getWelcomePage2()
        {
            return _welcomePage2;
        }
        #endregion

        #region Preferences Methods
        /// <summary>
        /// These preference members delegate to the registered application and need
        /// RegisterApplication first.
        /// </summary>
        public XtraUserControl SetupPreferences()
        {
            return _application.SetupPreferences();
        }

        public void SavePreferences()
        {
            _application.SavePreferences();
        }

        public IPreferencePage ModePreferences()
        {
            return _application.PreferencePage;
        }

	    public void SetGlobalApplicationDockMode(DockMode dockMode)
	    {
		    _application.DockMode = dockMode;
	    }
	
	    #endregion

        #region Office Installation Method
        /// <summary>
        /// PowerPoint is probed before Excel; each check sets only its own flag.
        /// </summary>
        public void CheckOfficeInstallations()
        {
            CheckPowerPoint();
            CheckExcel();
        }
        /// <summary>
        /// Skipped once PowerPointInstalled is true. Starting and quitting the COM application
        /// marks it installed; any exception sets the flag to false.
        /// </summary>
        private void CheckPowerPoint()
        {
            try
            {
                if (!_globalStateManager.PowerPointInstalled)
                {
                    var pApp = new Application();
                    pApp.Quit();
                    pApp = null;
                    _globalStateManager.PowerPointInstalled = true;
                }

            }
            catch (Exception)
            {
                _globalStateManager.PowerPointInstalled = false;
            }
        }
        private void CheckExcel()
        {
            try
            {
                if (!_globalStateManager.ExcelInstalled)
                {
                    // ApplicationClass is the Excel alias here, while Application above is
                    // PowerPoint's.
                    var pApp = new ApplicationClass();
                    pApp.Quit();
                    pApp = null;
                    _globalStateManager.ExcelInstalled = true;
                }
            }
            catch (Exception)
            {
                _globalStateManager.ExcelInstalled = false;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing until navigation has been created.
        /// </summary>
        public void Refresh()
        {
            if (_navigationService != null) _navigationService.Refresh();
        }

        public void SetFocusOnOutputExplorer()
        {
        }

        /// <summary>
        /// Requires navigation to exist; before InitializeNavigation the field is null.
        /// </summary>
        public IContextService ContextService
        {
            get { return _navigationService.ContextService; }
        }

        #region IDisposable members

        /// <summary>
        /// Disposes the navigation service once; the finalizer path only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_navigationService != null)
                    {
                        _navigationService.Dispose();
                        _navigationService = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        ~StateManager()
        {
            Dispose(false);
        }
    }
}
