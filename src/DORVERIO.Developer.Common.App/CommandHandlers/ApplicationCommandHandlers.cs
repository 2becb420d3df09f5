using GlobalSettings;

using DevExpress.XtraBars; //BarCheckItem
using DevExpress.XtraEditors; //XtraMessageBox
using DORVERIO.ApplicationFramework.Common; //AboutDialog, ISupplyAboutInformation
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.Services.ToolBarItems; //LicenseServiceStatusToolItem
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms; //FormMain, SaveDialog
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond; //DiamondJobManager
using DORVERIO.File.UI.FileExplorers; //FileExplorer
using DORVERIO.File.UI.FileExplorers.ExtraInfoPanel; //ContextInfoPanel
using System;
using System.Collections.Generic; //List
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection; //Assembly
using System.IO;
using System.Windows.Forms; //MessageBox, MessageBoxButtons, MessageBoxIcon;


namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Shows the about dialog
	/// </summary>
	public class AboutCommandHandler : CommandHandlerBase
	{
		//Get About Information from the application
		private readonly ISupplyAboutInformation _aboutInfo = new DORVERIO.Developer.Common.App.AppInformation.AboutInformation();

        protected override void DoCommand(params object[] args)
		{
			// The dialog is modal to the main window and is disposed when ShowDialog returns.
			using (AboutDialog aboutDialog = new AboutDialog(_aboutInfo))
			{

                aboutDialog.ShowIcon = false;

                aboutDialog.ShowDialog(FormMain.Instance);//Owned by the main window

            }
		}//method

	}//class


	/// <summary>
	/// Placeholder command handler to simulate future commands, or cause commands to be inactive
	/// </summary>
	public class NotImplementedYetCommandHandler : CommandHandlerBase
	{
        protected override void DoCommand(params object[] args)
		{
			XtraMessageBox.Show("Functionality not yet implemented.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}//class


	/// <summary>
	/// Implements command to refresh the menus.
	/// </summary>
	public class RefreshMenusCommandHandler : CommandHandlerBase
	{
		#region handle
		protected override void DoCommand(params object[] args)
		{
			StateManager.Instance.NavigationService.Refresh();
		}//method
		#endregion
	}//class


	/// <summary>
	/// Implements command to load the HelpDisplay (if hidden). Hides 
	/// HelpDisplay if shown
	/// </summary>
	public class ShowHelpDisplayCommandHandler : CommandHandlerBase
	{
		#region instance members
		
		/// <summary>
		/// DoCommand and GetIsChecked go by Globals.showHelpDisplay and HelpStateManager, not by
		/// this field.
		/// </summary>
		private IHelpView _helpDisplay;		

		public IHelpView HelpDisplay
		{
			get { return _helpDisplay; }
			set { _helpDisplay = value; }
		}

		#endregion
		#region construction
		public ShowHelpDisplayCommandHandler() : base()
		{
		}

		public ShowHelpDisplayCommandHandler(IHelpState helpManager) : base()
		{
			if (helpManager == null) 
                throw new ArgumentNullException("helpManager");

			_helpDisplay = helpManager.HelpDisplay;
		}
		#endregion
		#region exported members

		/// <summary>
		/// Gets the HelpView state manager.
		/// </summary>
		public static IHelpState HelpStateManager
		{
			get { return StateManager.Instance.ApplicationStateManager.HelpStateManager; }
		}
		#endregion

		#region handle commands

		/// <summary>
		/// Load the view (unloading first if necessary) and make it the active view
		/// </summary>
		/// <param name="args"></param>
        protected override void DoCommand(params object[] args)
		{
            // Flips the global flag. The panel's visibility then follows the flag, and settings
            // are stored in both cases.
            if(Globals.showHelpDisplay == false)
            {
                Globals.showHelpDisplay = true;
            }
            else
            {
                Globals.showHelpDisplay = false;
            }
            
            if(Globals.showHelpDisplay == false)
            {
                HelpStateManager.HelpDisplay.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                // Refreshes the menus after hiding so that check states match the panel.
                StateManager.Instance.NavigationService.Refresh();
            }
            else
            {
                HelpStateManager.HelpDisplay.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            }
            HelpStateManager.StoreSettings();
        }

		public override bool GetIsChecked(object source)
		{
            return Globals.showHelpDisplay;
		}

		#endregion
	}//class


	/// <summary>
	/// Implements command to load the LogView (if hidden). Hides 
	/// LogView if shown
	/// </summary>
	public class ShowLogCommandHandler : CommandHandlerBase
	{
		#region instance members and exported method

		private ILogView _logDisplay;

		public ILogView LogDisplay
		{
			get { return _logDisplay; }
			set { _logDisplay = value; }
		}

		#endregion

		#region construction
		public ShowLogCommandHandler() : base()
		{
		}

		public ShowLogCommandHandler(ILogState logManager)
			: base()
		{
			if (logManager == null) 
                throw new ArgumentNullException("logManager");

			_logDisplay = logManager.LogDisplay;
		}
		#endregion

		#region exported members
		/// <summary>
		/// Gets the LogView state manager.
		/// </summary>
		public static ILogState LogStateManager
		{
			get { return StateManager.Instance.ApplicationStateManager.LogStateManager; }
		}
		#endregion

		#region handle commands
		/// <summary>
		/// Load the view (unloading first if necessary) and make it the active view
		/// </summary>
		/// <param name="args"></param>
        protected override void DoCommand(params object[] args)
		{
			// With no arguments the command toggles the log. A first argument forces the state and
			// must be a bool, or the cast throws.
			if (args == null) 
                throw new ArgumentNullException("args");

			bool loadLog = true;
			if (args.Length != 0)
			{
				loadLog = (bool)args[0];
			}
			else
			{
				if (LogStateManager.LogDisplay.DockVisibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden)
				{
					loadLog = false;
				}
			}

			if (loadLog)
			{
				LogStateManager.LogDisplay.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
			}
			else
			{
				LogStateManager.LogDisplay.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                StateManager.Instance.NavigationService.Refresh();
            }

            LogStateManager.StoreSettings();
        }

		public override bool GetIsChecked(object source)
		{
			bool isChecked = true;
			// Unchecked when no display is bound or the display is hidden.
			if ((_logDisplay == null) || (_logDisplay.DockVisibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden))
			{
				isChecked = false;
			}
			return isChecked;
		}

		#endregion
	}// ShowLogCommandHandler class


	/// <summary>
    /// Implements command to load the VallenoNavigationBar (if hidden). Hides 
    /// VallenoNavigationBar if shown
	/// </summary>
	public class ShowVallenoExplorerCommandHandler : CommandHandlerBase
	{
		#region instance members
		private VallenoNavigationBar _navigationBar;

		public VallenoNavigationBar VallenoNavigationBar
		{
			get { return _navigationBar; }
			set { _navigationBar = value; }
		}
		#endregion
		#region construction
		public ShowVallenoExplorerCommandHandler() : base()
		{
		}

		public ShowVallenoExplorerCommandHandler(VallenoNavigationBar vallenoNavigationBar) : base()
		{
			_navigationBar = vallenoNavigationBar;
		}
		#endregion

		#region handle commands
		/// <summary>
		/// Load the view (unloading first if necessary) and make it the active view
		/// </summary>
		/// <param name="args"></param>
        protected override void DoCommand(params object[] args)
		{
			if (args == null) 
                throw new ArgumentNullException("args");

			// Uses the same toggle rule as the log command, but stores no settings.
			SelectObjectCommandHandler selectObject = new SelectObjectCommandHandler();

			bool loadExplorer = true;
			if (args.Length != 0)
			{
				loadExplorer = (bool)args[0];
			}
			else
			{
				if (_navigationBar.DockVisibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden)
				{
					loadExplorer = false;
				}
			}


			if (loadExplorer)
			{
                _navigationBar.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				if (_navigationBar != null)
				{
					// On showing, selects the active explorer's selected disk object again so that
					// views depending on the selection follow it.
					FileExplorer _active = _navigationBar.ActiveUserControl as FileExplorer;
					if (_active != null)
					{
						selectObject.Execute(_active.SelectedDiskObject);
                    }
				}
			}
			else
			{
                _navigationBar.DockVisibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                StateManager.Instance.NavigationService.Refresh();
			}
		}

		public override bool GetIsChecked(object source)
		{
			bool isChecked = true;
            if ((_navigationBar == null) || (_navigationBar.DockVisibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden))
			{
				isChecked = false;
			}
			return isChecked;
		}
		#endregion
	}//class
    public class CheckLicenseServiceConnectionCommandHandler : CommandHandlerBase
    {
        #region construct
        public CheckLicenseServiceConnectionCommandHandler(LicenseServiceStatusToolItem obj)
        {
            _obj = obj;
        }
        #endregion

        protected override void DoCommand(params object[] args)
        {


        }


        /// <summary>
        /// Answers with the text highlighting state. The item counts as checked when its Name
        /// equals the enum name of the current state, and source must be a BarCheckItem.
        /// </summary>
        public override bool GetIsChecked(object source)
        {
            BarCheckItem cmd = source as BarCheckItem;

            if (GlobalStateManager.TextHighlighting)
            {
                return cmd.Name == System.Enum.GetName(typeof(TextHighlighting), TextHighlighting.Enable);
            }
            else
            {
                return cmd.Name == System.Enum.GetName(typeof(TextHighlighting), TextHighlighting.Disable);
            }
        }

        private LicenseServiceStatusToolItem _obj;
    }
    /// <summary>
    /// Opens a help document with the program its type belongs to; Mono does not open a document by its type: xdg-open does it there.
    /// </summary>
    internal static class HelpDocument
    {
        public static void Open(string fileName)
        {
            // On Unix the path is wrapped in double quotes so that a path with spaces reaches
            // xdg-open as one argument.
            if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + fileName + "\""); else System.Diagnostics.Process.Start(fileName);
        }
    }

    #region Command reference

    /// <summary>
    /// Displays the command reference document, by opening the PDF document
    /// </summary>
    public class CommandReferenceCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            // The document is expected next to the executable. Opening a missing file fails in
            // Process.Start on Windows, or inside xdg-open on Unix.
            string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AtenaTabs-1-0-Command-Reference.pdf");
            HelpDocument.Open(fileName);
        }

        public override bool GetIsVisible(object source)
        {
            return true;//As default, true
        }

    }//class

    #endregion
    #region User Guide

    /// <summary>
    /// Displays the users guide document, by opening the PDF document
    /// </summary>
    public class UserGuideCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AtenaTabs-1-0-Users-Guide.pdf");
            HelpDocument.Open(fileName);
        }

        public override bool GetIsVisible(object source)
        {
            return true;//As default, true
        }

    }//class

    #endregion
    #region Typologies

    /// <summary>
    /// Displays the Typologies document, by opening the PDF document
    /// </summary>
    public class TypologiesCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AtenaTabs-1-0-Typologies.pdf");
            HelpDocument.Open(fileName);
        }

        public override bool GetIsVisible(object source)
        {
            return true;//As default, true
        }

    }//class

    #endregion
    #region SPSS Connector Guide

    /// <summary>
    /// Displays the SPSS Connector guide document, by opening the PDF document
    /// </summary>
    public class SPSSConnectorGuideCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            // This guide sits in the plugins subfolder, not next to the executable.
            string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "SPSS Connector.pdf");
            HelpDocument.Open(fileName);
        }

        public override bool GetIsVisible(object source)
        {
            return true;//As default, true
        }

    }//class

    #endregion


    /// <summary>
    /// Runs the job document that is active in the document tabs
    /// </summary>
    public class ExecuteJobCommandHandler : CommandHandlerBase
	{
		#region instance members

        /// <summary>
        /// Evaluated again on every access. Returns null unless the selected document in the active
        /// tab view is a job.
        /// </summary>
        private Document ActiveJobDocument
        {
            get
            {
                DocumentTabView activeControl = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;
                if (activeControl != null)
                {
                    DocumentView activeView = activeControl.GetSelectedOpenDocumentView;
                    if (activeView != null)
                    {
                        Document doc = activeView.Document as Document;
                        if (IsJob(doc)) return doc;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// FileType.Job.ToString() yields the member name, so this is ".Job". IsJob compares
        /// ignoring case, so "run.JOB" also matches.
        /// </summary>
        readonly string _jobExtension = "." + FileType.Job.ToString();
        readonly DiamondJobManager _jobManager = null;
		readonly SelectObjectCommandHandler _selectObjectCommandhandler = new SelectObjectCommandHandler();

		#endregion
		#region construction
		public ExecuteJobCommandHandler(DiamondJobManager jobManager)
		{
			_jobManager = jobManager;
		}
		#endregion

		#region handle commands
		/// <summary>
		/// Execute the Diamond selected task.
		/// </summary>
		/// <param name="args"></param>
        protected override void DoCommand(params object[] args)
		{
			if (ActiveJobDocument != null)
			{
                if (GlobalSettings.Globals.jobRunDisable)
                {
                    MessageBox.Show("Running of jobs is disabled until connection to License Service is reestablished");
                }
                else
                {
                try
                {

                    _jobManager.RegisterDiamondLogSettings(StateManager.Instance.GlobalStateManager);
                    // The Error handler is attached only for this run. The finally block detaches
                    // it, so repeated runs do not show each error more than once.
                    _jobManager.Error += _jobManager_Error;

                    //Initiate Diamond Job
                    IDiamondJob job = _jobManager.AddJob(StateManager.Instance, ActiveJobDocument, TextEditor.Text);

                    if (job != null)
                    {                        
                        // Only the first result is selected. The loop visits every child only to
                        // report progress, so 3 children report 1/3, 2/3 and 3/3.
                        if (job.ResultManager.Count > 0)
                        {
                            //Show task results in UI
                            bool first = true;
                            int i = 0;  // represents the position of the Diamond results child
                            DocumentTabView jpv = FormMain.Instance.ActiveDocTabView;
                            foreach (IDiamondResult task in job.Children)
                            {
                                //Show child for each task
                                if (first)
                                {
                                    if (task != null)
                                    {
                                        GlobalStateManager.Logger.Info("Opening Diamond Result: {0}", task.Name);
                                        _selectObjectCommandhandler.Execute(new object[] { task });
                                    }
                                    first = false;
                                    WorkManager.Instance.RaisePrepareProgress("export.uiprepare");
                                }
                                WorkManager.Instance.RaiseProgressEvent("export.uiprepare", ++i, job.Children.Count);
                            }
                            WorkManager.Instance.RaiseProgressEnd("export.uiprepare");
                        }
                        else
                        {   //Delete TASK if no child is created
                            // A job that produced no results is removed.
                            job.Delete();
                        }
                    }
                }
                finally
                {
                    _jobManager.Error -= _jobManager_Error;
                }    // finally
            }    // else - license valid
            }
		}

        public override bool GetIsEnabled(object source)
        {
            return ActiveJobDocument != null;
        }

        bool IsJob(Document doc)
        {
            return (doc != null) && (doc.Name != null) && doc.Name.EndsWith(_jobExtension, StringComparison.OrdinalIgnoreCase);
        }

        void _jobManager_Error(object sender, EventArgs<string> e)
		{
			string _errorCaption = "Diamond Error";
			DORVERIO.Developer.Common.UI.Services.PopupService.Instance.PopupErrorOk(e.Value, _errorCaption);
		}

		#endregion
	}//class

    #region Commands for the File Menu

    /// <summary>
    /// This command works from the main menu File option and is suppose to open a file as requested from
    /// the File OpenDialog, for example, opening a MAP file for using in a XTAB block.
    /// </summary>
    public class OpenSelectedFileCommandHandler : CommandHandlerBase
    {

        protected override void DoCommand(params object[] args)
        {
            if (args == null) 
                throw new ArgumentNullException("args");

            // Does nothing unless args[0] is a path string; in that case settings are not stored
            // either.
            if (args.Length != 0 && args[0] is string)
            {
                //Getting path for the directory where the file is
                string directory = Path.GetDirectoryName(args[0].ToString());

                Document doc;
                //Following does different tasks based on the manager the state manager holds
                FastRootFolder fastRootFolder = StateManager.Instance.ApplicationStateManager.ExplorerManager as FastRootFolder;
                // FastRootFolder loads only the requested file. A RootFolder reads the whole
                // directory and is disposed right after the document is looked up by file name.
                if(fastRootFolder != null) //If true, makes the quickest way to create the FastRootFolder and doesn't need to create one
                {
                    IExplorerView fastRootView = fastRootFolder.LoadDocument(args[0].ToString(), Path.GetFileName(args[0].ToString()), true);
                    doc = fastRootView as Document;
                }
                else //If true, it create a RootFolder
                {
                    //Using creating a root folder will slow down the entire bundle process loading of the bundle files as this method allows it
                    //to loop through each file of the directory
                    using (RootFolder rootFolder = new RootFolder(StateManager.Instance, directory, ""))
                    {
                        doc = rootFolder.LoadedDocuments[Path.GetFileName(args[0].ToString())];
                    }
                }//else

                if (doc != null)//Making sure document exists
                {
                    //Checks if the file should be opened as read only
                    if (args.Length > 1 && args[1] is bool)
                    {
                        if ((bool)args[1])
                        {
                            doc.IsReadOnly = true;
                        }
                    }

                    // An already open document is selected instead of being opened in a second
                    // view.
                    IDocument existing = StateManager.Instance.ApplicationStateManager.ExplorerState.IsDocumentOpen(doc);
                    if (existing != null)
                    {
                        SelectObjectCommandHandler select = new SelectObjectCommandHandler();
                        select.Execute(existing);
                    }
                    else
                    {
                        OpenFileCommandHandler open = new OpenFileCommandHandler();
                        open.Execute(doc);
                    }
                }

                // Settings are stored whether or not a document was found.
                StateManager.Instance.ApplicationStateManager.StoreSettings();
            }

        }

    }//class

      
    #endregion


    #region Macros
    #region Text highlighting

    /// <summary>
    /// Menu item for toggling text highlighting
    /// </summary>
    public class ChangeHighlightingCommandHandler : CommandHandlerBase
    {
       

    #endregion
        #region construction
        public ChangeHighlightingCommandHandler() : base()
		{
		}
		#endregion

		#region handle commands
		/// <summary>
		/// Toggles text highlighting and highlights the text again.
		/// </summary>
		/// <param name="args"></param>
		protected override void DoCommand(params object[] args)
		{
            // Toggles first, then highlights again so the change shows at once.
            GlobalStateManager.TextHighlighting = !GlobalStateManager.TextHighlighting;
            TextEditor.HighlightText();
		}

        /// <summary>
        /// If menu item is flagged, it means that text highlighting is on
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public override bool GetIsChecked(object source)
		{
            // Uses the same name rule as the license status item; source must be a BarCheckItem.
            BarCheckItem cmd = source as BarCheckItem;

            if (GlobalStateManager.TextHighlighting)
            {
                return cmd.Name == System.Enum.GetName(typeof(TextHighlighting), Services.TextHighlighting.Enable);
            }
            else
            {
                return cmd.Name == System.Enum.GetName(typeof(TextHighlighting), Services.TextHighlighting.Disable);
            }
        }

        public override bool GetIsEnabled(object source)
        {
            return TextEditor.DocView != null;
        }

	}//class
    #endregion
    #endregion

    #region New explorer
    /// <summary>
    /// Command to create a new explorer window. The parameters are the explorer manager, which
    /// will be one IExplorerManager, which represents a project for instance. The other parameter
    /// is the navigation bar that holds the explorers, this way it can add a new window to it.
    /// </summary>
    public class NewVallenoExplorerCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {

            if (args == null) 
                throw new ArgumentNullException("args");

            // Expects args[0] to be an IExplorerManager and args[1] a VallenoNavigationBar. Fewer
            // arguments or other types do nothing.
            if (args.Length > 1 && args[0] is IExplorerManager && args[1] is VallenoNavigationBar)
            {
                //Getting the parameters we need, the explorer manager and the navigation bar
                IExplorerManager mng = args[0] as IExplorerManager;
                VallenoNavigationBar nno = args[1] as VallenoNavigationBar;

                if (mng != null && nno != null)
                {
                    //Create the File Explorer based on the explorer manager passed to it
                    FileExplorer result;
                    
                    //Create normal or visual file explorer based on the top property implemented for some Explorer Manager
                    if (mng.ShowExtraInfoPanel)
                    {
                        result = new FileExplorer(mng,
                            new UIHandlers.FileExplorerHandler(),
                            StateManager.Instance.NavigationService.ContextService.ContextMenu,
                            new ContextInfoPanel(new UIHandlers.ExtraInfoPanelHandler()));
                    }
                    else
                    {
                        result = new FileExplorer(mng,
                            new UIHandlers.FileExplorerHandler(),
                            StateManager.Instance.NavigationService.ContextService.ContextMenu,
                            true);                        
                    } //else
                    
                    //We hold the FileExplorer in a group of the navigation bar
                    nno.AddNavigationBarGroup(result);

                }
            }
        }

    }
    #endregion

    #region Help

    /// <summary>
    /// Opens the help file, or brings the already running help window to the foreground.
    /// </summary>
    public class HelpCommandHandler : CommandHandlerBase
    {
              /// <summary>
              /// Static, so every instance of this handler shares one help process.
              /// </summary>
              static Process _process;

            #region handle
        protected override void DoCommand(params object[] args)
            {
                try
                {
                    // A new help process starts only when none was started or the last one has
                    // exited. Otherwise the running window is brought to the front.
                    if (_process == null || _process.HasExited)
                    {
                        _process = new Process();
                        // The path is relative to the folder of the executing assembly.
                        _process.StartInfo.FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Help\\RALVAZODeveloper.chm";
                        GlobalStateManager.Logger.Debug("Help starting: " + _process.StartInfo.FileName);
                        _process.Start();
                    }
                    else
                    {
                        NativeMethods.SetForegroundWindow(_process.MainWindowHandle);
                    }
                }
                catch (Exception)
                {
                    // Any failure drops the process reference so that the next call starts afresh.
                    _process = null;
            }
        }
        #endregion

        //Overloading to prevent the creation of the menu
        public override bool GetIsVisible(object source)
        {
            return false;//Temporarily, always false so it doesn't get created
        }

        #region native methods

        /// <summary>
        /// Native methods for manipulating windows by their window handle
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Places the designated window in the foreground
            /// </summary>
            /// <param name="hWnd"></param>
            /// <returns></returns>
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern int SetForegroundWindow(IntPtr hWnd);
        }
    #endregion
    #endregion
    }

	#region resource view commands

	/// <summary>
	/// Holds all commands for ResourceDocumentViews
	/// </summary>
	static class ResEditor
	{
		internal static ResourceDocumentView DocView
		{
			get
			{
				// Null when there is no active tab view or the selected view is not a resource
				// view.
				ResourceDocumentView resourceView = null;
				DocumentTabView tabView = FormMain.Instance.ActiveDocTabView;
				if (tabView != null)
				{
					resourceView = tabView.GetSelectedOpenDocumentView as ResourceDocumentView;
				}
				return resourceView;
			}
		}
	}
	#endregion

	#region text editor command handlers

	#region autocomplete
	/// <summary>
	/// Menu item for setting autocomplete suggestions
	/// </summary>
	public class AutosuggestMenuCommandHandler : CommandHandlerBase
	{
		/// <summary>
		/// Sets the autosuggestion option for the file type of the current document.
		/// </summary>
		/// <param name="args"></param>
		protected override void DoCommand(params object[] args)
		{
			StateManager.Instance.GlobalStateManager.SetAutosuggestion(TextEditor.DocumentFileType);
			//Refresh menu ui
			StateManager.Instance.NavigationService.Refresh();
		}

		public override bool GetIsChecked(object source)
		{
			return StateManager.Instance.GlobalStateManager.GetAutosuggestion(TextEditor.DocumentFileType);
		}

		public override bool GetIsDown(object source)
		{
			return StateManager.Instance.GlobalStateManager.GetAutosuggestion(TextEditor.DocumentFileType);
		}

		public override bool GetIsEnabled(object source)
		{
			DocumentTabView activeControl = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;
			// Enabled only when the selected view of the active tab view is a text view.
			return (activeControl != null && (activeControl.GetSelectedOpenDocumentView) as TextDocumentView != null);
		}
	}
	#endregion


	public class BeginRenameCommandHandler : CommandHandlerBase
	{
		#region handle
		protected override void DoCommand(params object[] args)
		{
			VallenoNavigationBar vallenoExplorer = FormMain.Instance.ActiveVallenoExplorer;
			if (vallenoExplorer != null)
			{
				FileExplorer _navigationBar = vallenoExplorer.ActiveUserControl as FileExplorer;
				if (_navigationBar != null)
				{
					// Starts in-place label editing on the selected node.
					_navigationBar.SelectedNode.BeginEdit();
				}
			}
		}

		public override bool GetIsEnabled(object source)
		{
			bool result = true;
            DiskObject doe = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
            // Disabled for no selection, for objects that cannot be renamed, for temporary
            // documents and for explorer managers.
            if ((doe == null) || (doe.CanRename == false))
			{
				result = false;
			}
			else if ((doe is TemporaryDocument) || (doe is IExplorerManager))
			{
				result = false;
			}
			return result;
		}
		#endregion
	}//class


	#region delete text

	/// <summary>
	/// Deletes the selection in the active text or resource view
	/// </summary>
	public class DeleteTextCommandHandler : CommandHandlerBase
	{
		protected override void DoCommand(params object[] args)
		{
			// A text view takes precedence over a resource view.
			if (TextEditor.DocView != null)
			{
				if (TextEditor.HasSomethingSelected)
				{
					// Keeps the start offset of the first selection range before the selection is
					// deleted.
					TextEditor.Offset = TextEditor.DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].Offset;
				}
				TextEditor.DocView.DeleteSelection();
			}
			else if (ResEditor.DocView != null)
			{
				ResEditor.DocView.DeleteSelection();
			}
		}

		public override bool GetIsEnabled(object source)
		{
			bool isEnabled = false;
			if (TextEditor.DocView != null)
			{
				isEnabled = TextEditor.DocView.SelectedTextCommandsEnabled;
			}
			else if (ResEditor.DocView != null)
			{
				isEnabled = ResEditor.DocView.SelectedTextCommandsEnabled;
			}
			return isEnabled;
		}

	}//class
	#endregion

	#region handle command completion

	/// <summary>
	/// Menu item for setting command completion
	/// </summary>
	public class CodeCompletionMenuCommandHandler : CommandHandlerBase
	{
		/// <summary>
		/// Sets the command completion option for the file type of the current document.
		/// </summary>
		/// <param name="args"></param>
		protected override void DoCommand(params object[] args)
		{
			StateManager.Instance.GlobalStateManager.SetCommandCompletion(TextEditor.DocumentFileType);
			//Refresh menu ui
			StateManager.Instance.NavigationService.Refresh();
		}

		public override bool GetIsChecked(object source)
		{
			return StateManager.Instance.GlobalStateManager.GetCommandCompletion(TextEditor.DocumentFileType);
		}

		public override bool GetIsDown(object source)
		{
			return StateManager.Instance.GlobalStateManager.GetCommandCompletion(TextEditor.DocumentFileType);
		}

		public override bool GetIsEnabled(object source)
		{
			DocumentTabView activeControl = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;
			return (activeControl != null && (activeControl.GetSelectedOpenDocumentView) as TextDocumentView != null);
		}
	}//class
	#endregion

	#region select all
	/// <summary>
	/// Selects all text in the active text editor
	/// </summary>
	public class SelectAllCommandHandler : CommandHandlerBase
	{
		protected override void DoCommand(params object[] args)
		{
			// Selects the whole text, from offset 0 to its length.
			TextEditor.SelectText(0, TextEditor.Text.Length);
		}

		public override bool GetIsEnabled(object source)
		{
			bool isEnabled = false;
			if (TextEditor.DocView != null && TextEditor.DocView.TextEditor != null)
			{
				ICSharpCode.TextEditor.TextEditorControl editor = TextEditor.DocView.DocumentControl as ICSharpCode.TextEditor.TextEditorControl;
				// For a TextEditorControl the command is enabled only when the text is not empty.
				if (editor != null) isEnabled = editor.TextLength > 0;
				else isEnabled = TextEditor.DocView.DocumentControl.Text.Length >= 0;
			}
			return isEnabled;
		}
	}//class
	#endregion





	#endregion
	#region close commands
	/// <summary>
	/// Closes all open documents
	/// </summary>
	public class CloseAllDocumentsCommandHandler : CommandHandlerBase
	{
        #region handle commands
        protected override void DoCommand(params object[] args)
		{
            
			Cursor.Current = Cursors.WaitCursor;
			VallenoNavigationBar vallenoExplorer = FormMain.Instance.ActiveVallenoExplorer;
			if (vallenoExplorer != null)
			{
				// The explorer is hidden while views close and is shown again at the end.
				vallenoExplorer.Visible = false;
			}



			List<IExplorerView> _list = new List<IExplorerView>(); //Need an absolute list since manipulating collections during enumeration is not supported. 
			List<IExplorerView> _dirtyList = new List<IExplorerView>();
			IExplorerNode _owner = null;
			IExplorerView _view = null;
			IExplorerManager _owningMgr = null;
			// args[0] may be a node, which closes only the views it owns. It may also be a single
			// view, which closes just that view if it is open.
			if ((args != null) && (args.Length != 0))
			{
				_owner = args[0] as IExplorerNode;
				_view = args[0] as IExplorerView;
			}
			if (_owner == null)
			{
				// Without an owning node, the views come from the currently selected manager.
				_owningMgr = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager;
			}
			else
			{
				//Open views only exist for explorers.
				_owningMgr = _owner.Manager;
			}

			CloseCommandHandler _closeHandler = new CloseCommandHandler();

			//Get a list of open views
			if (_view != null)
			{
				if (_view.IsOpen)
				{
					_list.Add(_view);
					if (_view.IsDirty)
					{
						_dirtyList.Add(_view);
					}
				}
			}
			else
			{
				foreach (IExplorerView ev in StateManager.Instance.ApplicationStateManager.ExplorerState.OpenItemsForManager(_owningMgr))
				{
					if (_owner != null)
					{
						if (!ev.IsOwnedBy(_owner))
						{
							continue;
						}
					}
					_list.Add(ev);
					if (ev.IsDirty)
					{
						_dirtyList.Add(ev);
					}
				}
			}

			// Defaults to Yes, so with no dirty views everything closes. Cancel in the save dialog
			// closes nothing.
			DialogResult _result = DialogResult.Yes;
			if (_dirtyList.Count > 0)
			{
				using (SaveDialog _saveDlg = new SaveDialog(_dirtyList, new SaveCommandHandler()))
				{
					_result = _saveDlg.ShowDialog();
				}
			}



			//Note:  We don't care if the dictionary changes, as we are only closing views. Because we
			//are asking for explicit save permission, we cannot cancel shutdowns anyway.
			if (_result == DialogResult.Yes || _result == DialogResult.No)
			{
				foreach (IExplorerView _current in _list)
				{
					// False skips storing explorer settings after each close, and makes Validate
					// skip the per-view save prompt, since the dialog has already been shown.
					_closeHandler.Execute(_current, false);
				}
			}

			Cursor.Current = Cursors.Default;
			if (vallenoExplorer != null)
			{
				vallenoExplorer.Visible = true;
			}
		}

		public override bool GetIsEnabled(object source)
		{
			return (StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView != null && StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView.CanCloseFromMenu);
		}
        #endregion

    }
	#endregion
	#region CloseCommandHandler closes a document

	/// <summary>
	/// Commands that work with explorer windows
	/// </summary>
	public class CloseCommandHandler : CommandHandlerBase
	{
		//Close the active view (and presumably the open document)
		#region handle
		protected override void DoCommand(params object[] args)
		{
			if (args == null) 
                throw new ArgumentNullException("args");

			bool refreshLastFileCache = true;
			IExplorerView _view = null;
			//Valid only if at least one argument is present
			if (args.Length != 0)
			{
				_view = args[0] as IExplorerView;
			}
			//Valid only if more than one argument is present
			if (args.Length > 1)
			{
				// A second argument must be a bool, or the cast throws.
				refreshLastFileCache = (bool)args[1];
			}

			if (_view == null)
			{
				_view = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView;
			}

			// If Close returns false, the explorer state is left unchanged.
			if ((_view != null) && _view.Close())
			{
				StateManager.Instance.ApplicationStateManager.ExplorerState.SetCloseDocument(_view);
				if (refreshLastFileCache)
				{
					StateManager.Instance.ApplicationStateManager.ExplorerState.StoreSettings();
				}

			}
			return;

		}


		public override bool GetIsEnabled(object source)
		{
			return (StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView != null && StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView.CanCloseFromMenu);
		}

		public override bool Validate(params object[] args)
		{
			if (args == null) 
                throw new ArgumentNullException("args");

            bool result = true;
            IExplorerView _view = null;
            if (args.Length != 0)
			{
				_view = args[0] as IExplorerView;
			}
			// A second argument of false skips the save prompt for a dirty view.
			if (args.Length > 1)
			{
				result = (bool)args[1];
			}
			if (_view == null)
			{
				_view = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView;
			}
			if (_view == null) //Nothing is open to close
			{
				return true;
			}
			else if (_view is IDiamondResult)
			{ //Diamond results shouldn't be savable.
				return false;
			}
			else if (_view.IsDirty && result)
			{
				// The dialog lists the document's dirty documents. Cancel, including closing with
				// X, returns false; Yes and No return true.
				Document _doc = _view as Document;
				DialogResult _reply;
				using (SaveDialog _dlg = new SaveDialog(_doc.DirtyDocuments, new SaveCommandHandler()))
				{
					_reply = _dlg.ShowDialog();
				}
				//If user clicks X, treat this as a Cancel.
				if (_reply == DialogResult.Cancel)
				{
					return false;
				}
				if (_reply == DialogResult.No)
				{
					return true;
				}
				return true;
			}

			return true;
		}

        #endregion
    }//class   
	#endregion

}//namespace
