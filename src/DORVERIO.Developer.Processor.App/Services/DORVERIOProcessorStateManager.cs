/*
 * Holds the processor application's state: explorer, log and help state managers, the default root
 * folder, open items, and the database and job managers. It also builds the document-tab,
 * file-explorer and output-explorer views lazily on first read. The constructor creates these in
 * dependency order: the root folder and job manager come before the open-items manager that lists
 * them, and that manager comes before the explorer state that uses it. Settings live in the
 * Properties settings classes. RestoreSettings registers the root folder and sets a default
 * selection, and StoreSettings writes the state back unless the app is still loading.
 * StoreSettings reads _docTabView directly, so DocumentTabView must have been read before it is
 * called.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Processor.App.Services
{
  using System.Drawing;
  using System.Windows.Forms;
  using DORVERIO.Developer.Common;
  using DORVERIO.Developer.Infrastructure.Common.Logging;
  using DORVERIO.Developer.Infrastructure.Explorer;
  using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
  using DORVERIO.Developer.Processor.App.UIHandlers;
  using Common.App.UIHandlers;
  using DORVERIO.Developer.Processor.UI.Controls;
  using Common.UI.Controls;
  using DORVERIO.Developer.Common.App;

  public class DORVERIOProcessorStateManager : IApplicationStateManager, IStateManager, INavigationService, IDisposable
  {
    #region Private Fields
    private ExplorerStateManager _explorerState;
    private LogStateManager _logExplorerState;
    private HelpStateManager _helpExplorerState;
    private DocumentTabView _docTabView;
    private OpenItemManager _openItems;
    private FastRootFolder _defaultFolderList;
    private VallenoNavigationBar _fileExplorer;
    private DatabaseManager _dbManager;
    private readonly DiamondJobManager _defaultJobManager;
    private VallenoNavigationBar _outputExplorer;
    private bool disposed_;
    #endregion

    #region Public Properties

    /// <summary>
    /// Static and backed straight by the default user settings; nothing here saves it, which
    /// happens when Properties.Settings.Default.Save runs.
    /// </summary>
    public static string DockingState
    {
      get { return Properties.Settings.Default.DefaultDockingState; }
      set { Properties.Settings.Default.DefaultDockingState = value; }
    }

    #endregion

    #region Properties
    
    public IExplorerState ExplorerState
    {
      get
      {
        return _explorerState;
      }
    }

    public ILogState LogStateManager
    {
      get
      {
        return _logExplorerState;
      }
    }

    public IHelpState HelpStateManager
    {
      get
      {
        return _helpExplorerState;
      }
    }

    /// <summary>
    /// The getter returns the Personal special folder when the stored setting is null or empty. The
    /// setter creates the root folder if none exists. Otherwise it assigns LocalPath and re-reads
    /// it, so the change event fires only if the folder actually took the new path. The saved
    /// setting is taken from LocalPath, not from value.
    /// </summary>
    public string DefaultFileLocation
    {
      get
      {
        if (string.IsNullOrEmpty(Properties.Settings.Default.DefaultFileLocation))
        {
          return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        else
        {
          return Properties.Settings.Default.DefaultFileLocation;
        }
      }
      set
      {
        if (_defaultFolderList == null)
        {
        _defaultFolderList = new FastRootFolder(StateManager.Instance, value, ResourceService.GetLabelText(ETextResource.StandardFilesLabel));
      }
      else if (_defaultFolderList.LocalPath != value)
      {
        _defaultFolderList.LocalPath = value;
        if(_defaultFolderList.LocalPath == value)
        {
          // The event is raised on the application-wide explorer state reached through
          // StateManager, not on _explorerState directly.
          StateManager.Instance.ApplicationStateManager.ExplorerState.FireDefaultFileLocationChanged();
        }
      }
      Properties.Settings.Default.DefaultFileLocation = _defaultFolderList.LocalPath;
      GlobalStateManager.Logger.Info("Explorer path changed to {0}", Properties.Settings.Default.DefaultFileLocation);
      }
    }

    /// <summary>
    /// A null setting comes back as string.Empty, so callers can check only for an empty string.
    /// </summary>
    public static string DefaultTemplateLocation
    {
      get
      {
        if (string.IsNullOrEmpty(Properties.Settings.Default.DefaultTemplateLocation) ) return string.Empty;
        else return Properties.Settings.Default.DefaultTemplateLocation;
      }
      set
      {
        Properties.Settings.Default.DefaultTemplateLocation = value;
      }
    }

    public static Size ContainerClientSize
    {
      get
      {
        return Properties.Settings.Default.ContainerClientSize;
      }
      set
      {
        Properties.Settings.Default.ContainerClientSize = value;
      }
    }

    public FileType DefaultFileType
    {
      get
      {
        return Properties.Settings.Default.DefaultFileType;
      }
      set
      {
        Properties.Settings.Default.DefaultFileType = value;
      }
    }

    public FastRootFolder FastRootFolder
    {
      get
      {
        return _defaultFolderList;
      }
    }

    public DatabaseManager DatabaseManager
    {
      get
      {
        return _dbManager;
      }
    }

    public DiamondJobManager JobManager
    {
      get
      {
        return _defaultJobManager;
      }
    }

    /// <summary>
    /// Built on first read with both the folder manager and the job manager as explorer managers.
    /// Font, line-number and space settings are taken from the global state at that moment and are
    /// not re-read by this getter.
    /// </summary>
    public DocumentTabView DocumentTabView
    {
      get
      {
        if (_docTabView == null)
        {
          // The first argument is the root folder itself; the list passes its Manager, not the
          // folder.
          _docTabView = new DocumentTabView (_defaultFolderList,
                                            new List<IExplorerManager>(new IExplorerManager[] {
																															        _defaultFolderList.Manager,
                                                                      _defaultJobManager}),
                                            new DocumentTabViewHandler(),
                                            StateManager.Instance.GlobalStateManager.SelectedFont,
                                            StateManager.Instance.GlobalStateManager.LineNumbers,
                                            StateManager.Instance.GlobalStateManager.ShowSpaces);
        }
        return _docTabView;  
      }
    }

    /// <summary>
    /// Built on first read, listing the root folder's manager and the open-items manager. Entering
    /// it runs _fileExplorer_Enter.
    /// </summary>
    public VallenoNavigationBar FileExplorer
    {
      get
      {
        if (_fileExplorer == null)
        {
          _fileExplorer = new VallenoNavigationBar(_fileExplorer_Enter,
                                                new VallenoNavigationBarHandler(),
                                                _defaultFolderList,
                                                new List<IExplorerManager>(new IExplorerManager[] { 
                                                                                            _defaultFolderList.Manager,
                                                                                            _openItems}));
        }
        return _fileExplorer;
      }
    }

    /// <summary>
    /// Built on first read with the job manager as both its root and its only explorer manager.
    /// </summary>
    public VallenoNavigationBar OutputExplorer
    {
      get
      {
        if (_outputExplorer == null)
        {
          _outputExplorer = new VallenoNavigationBar(_outputExplorer_Enter,
                                                  new VallenoNavigationBarHandler(),
                                                  _defaultJobManager,
                                                  new List<IExplorerManager>(new IExplorerManager[] {
                                                                                                    _defaultJobManager,
                                                                                                  }));
        }
        return _outputExplorer;
      }
    }

    public IHelpView HelpDisplay { get; }

    /// <summary>
    /// Returns the root folder, the same object as FastRootFolder, typed as IExplorerManager.
    /// </summary>
    public IExplorerManager ExplorerManager
    {
      get
      {
        return _defaultFolderList;
      }
    }

    #endregion
    /// <summary>
    /// The order matters: _defaultFolderList and _defaultJobManager must exist before _openItems
    /// and the views that list them, and _openItems before _explorerState.
    /// </summary>
    public DORVERIOProcessorStateManager()
    {
      _dbManager= new DatabaseManager(this);
      _defaultJobManager = new DiamondJobManager(this, new List<Control>(new Control[] { new JobNavigator(new JobNavigatorHandler()), new ResultCustomizationBar(new ResultCustomizationBarHandler()) }));
      // Reads DefaultFileLocation, so an empty stored location makes the root folder start at the
      // Personal folder.
      _defaultFolderList = new FastRootFolder(this, DefaultFileLocation, ResourceService.GetLabelText(ETextResource.StandardFilesLabel));
      _logExplorerState = new LogStateManager(Developer.Processor.App.Properties.LogDisplaySettings.Default);
      // The root folder and the job manager are passed in separate lists, with the flag set to
      // true and a localized label.
      _openItems = new OpenItemManager(this,
                                       new List<IExplorerManager>(new IExplorerManager[] { _defaultFolderList }),
                                       true,
                                       new List<IExplorerManager>(new IExplorerManager[] { _defaultJobManager }),
                                       ResourceService.GetLabelText(ETextResource.OpenFilesLabel));
      _explorerState = new ExplorerStateManager(Developer.Processor.App.Properties.FileExplorerSettings.Default, _openItems);
      _helpExplorerState = new HelpStateManager(Developer.Processor.App.Properties.HelpDisplaySettings.Default);
      // Must come after _logExplorerState is created, because the screen logger is bound to its
      // log display.
      ScreenLogger.Instance.Init(_logExplorerState.LogDisplay);
      ProgressDialogHandler.SetJobManager(_defaultJobManager);
    }

    #region Public Methods

    /// <summary>
    /// Runs Upgrade and then Save on Settings and on FileExplorerSettings only. Log and help
    /// display settings are not touched here.
    /// </summary>
    public static void UpgradeUserSettings()
    {
      Properties.Settings.Default.Upgrade();
      Properties.Settings.Default.Save();
      Properties.FileExplorerSettings.Default.Upgrade();
      Properties.FileExplorerSettings.Default.Save();
    }
    
    /// <summary>
    /// Only switches the selection when the job manager is not already selected, so re-entering the
    /// output explorer does not reselect it each time.
    /// </summary>
    private void _outputExplorer_Enter(object sender, EventArgs e)
    {
      if (_explorerState.SelectedManager != _defaultJobManager)
      {
        _explorerState.SetSelectedObject(sender, _defaultJobManager, true);
      }
    }

    /// <summary>
    /// The manager comes from the active nav-bar group when that group provides an
    /// IExplorerManager; otherwise it falls back to the root folder. The selection is also reset
    /// when a view is currently selected, even if the manager is unchanged.
    /// </summary>
    private void _fileExplorer_Enter(object sender, EventArgs e)
    {
      IExplorerManager manager = null;
      INavBarGroupable group = _fileExplorer.ActiveUserControl as INavBarGroupable;
      if (group != null) manager = group.GroupControlManager as IExplorerManager;
      if (manager == null) manager = _defaultFolderList;

      if (_explorerState.SelectedManager != manager || _explorerState.CurrentSelectedView != null)
      {
        _explorerState.SetSelectedObject(sender, manager, true);
      }
    }

    /// <summary>
    /// The root folder is added before the explorer state restores, so a restored selection can
    /// refer to it. If nothing ends up selected, the root folder is selected.
    /// </summary>
    public void RestoreSettings()
    {
      _explorerState.AddManager(_defaultFolderList);
      _explorerState.RestoreSettings();
      LogStateManager.RestoreSettings();
      HelpStateManager.RestoreSettings();

      if(_explorerState.SelectedManager == null)
      {
          _explorerState.SetSelectedObject(null, _defaultFolderList, true);
      }
    }

    public void StoreSettings()
    {
      // Skipped while the global state is loading, so a half-restored state is not written back.
      if (!StateManager.Instance.GlobalStateManager.IsLoading)
      {
      // _docTabView is read without a null check, so the DocumentTabView property must have been
      // read before this runs.
      _explorerState.DocumentsTabLocation = _docTabView.GetTabsLocation();
      _explorerState.StoreSettings();
      LogStateManager.StoreSettings();
      HelpStateManager.StoreSettings();
      Properties.Settings.Default.Save();
      }
    }
    #endregion

    #region IDisposable Members
    /// <summary>
    /// Each owned object is disposed and cleared in turn. _defaultJobManager is readonly, so it is
    /// disposed but cannot be set to null. With disposing false, nothing is released.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!disposed_)
      {
        disposed_ = true;
        if (disposing)
        {
          if( _docTabView != null )
          {
            _docTabView.Dispose();
            _docTabView = null;
          }

          if (_fileExplorer != null)
          {
            _fileExplorer.Dispose();
            _fileExplorer = null;
          }

          if (_dbManager != null)
          {
            _dbManager.Dispose();
            _dbManager = null;
          }

          if (_logExplorerState != null)
          {
            _logExplorerState.Dispose();
            _logExplorerState = null;
          }

          if (_helpExplorerState != null)
          {
            _helpExplorerState.Dispose();
            _helpExplorerState = null;
          }

          if (_outputExplorer != null)
          {
            _outputExplorer.Dispose();
            _outputExplorer = null;
          }

          if (_defaultFolderList != null)
          {
            _defaultFolderList.Dispose();
            _defaultFolderList = null;
          }
          if (_defaultJobManager != null) _defaultJobManager.Dispose();

          if (_openItems != null)
          {
            _openItems.Dispose();
            _openItems = null;
          }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~DORVERIOProcessorStateManager()
    {
      Dispose(false);
    }
    #endregion

    #region IStateManager Members

    /// <summary>
    /// Delegates to the global StateManager, so the whole application state is refreshed, not just
    /// this instance.
    /// </summary>
    public void Refresh()
    {
      StateManager.Instance.Refresh();
    }

    /// <summary>
    /// Returns whatever application state manager StateManager currently holds, which is not
    /// necessarily this object.
    /// </summary>
    public IApplicationStateManager ApplicationStateManager
    {
      get
      {
        return StateManager.Instance.ApplicationStateManager;
      }
    }

    public void SetFocusOnOutputExplorer()
    {
      // Does nothing until OutputExplorer has been read, because the explorer is built lazily.
      if (_outputExplorer != null) _outputExplorer.Focus();
    }
    #endregion

    #region INavigationService Members

    public IContextService ContextService
    {
      get
      {
        return StateManager.Instance.ContextService;
      }
    }
    #endregion
  }
}
