/*
 * Hosts the processor part of a developer application as a single static instance, whose
 * constructor registers the file type managers and a resource manager. Initialize must run before
 * Wakeup. Initialize registers the processor state manager and builds the docking container from
 * that manager's explorers and displays. Wakeup then builds the menus, toolbars and context menu
 * and puts that container on the main form. GetContextItems picks context menu entries from the
 * kind of control clicked and which explorer has focus. Close offers to save dirty documents and
 * stores the container's size and docking layout, and the preference methods move the default file
 * type and location between the settings control and the state manager.
 */
namespace DORVERIO.Developer.Processor.App
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using ApplicationFramework.Common;

    using Common;
    using Common.App;
    using Common.App.CommandHandlers;
    using Common.App.Services;
    using Common.App.Services.ContextItems;
    using Common.App.Services.MenuItems;
    using Common.App.Services.ToolBarItems;
    using Common.UI.Controls;
    using Common.UI.Forms;

    using ICSharpCode.TextEditor;

    using Processor.UI.Controls;
    using Processor.UI.Forms.Preferences;

    using Infrastructure.Common;
    using Infrastructure.Data;
    using Infrastructure.Data.Exports;
    using Infrastructure.Explorer;

    using UIHandlers;

    using FileExplorers = File.UI.FileExplorers;

    public class DORVERIOProcessorApplication : DeveloperApplicationBase, IDeveloperApplication, ITemplateDefault, IDisposable
    {
        /// <summary>
        /// Holds the script mode preferences. Its default file location and type are overwritten
        /// from the state manager each time ScriptPreferences is read.
        /// </summary>
        private ModePreferenceHandler _scriptPreferences = new ModePreferenceHandler();
        /// <summary>
        /// Built in Initialize and added to the main form in Wakeup. Close reads its size and
        /// docking state, and Dispose releases it.
        /// </summary>
        private Container _container;
        /// <summary>
        /// Keeps a reference to the license status item, which is created each time
        /// PopulateToolBars runs and placed on the export toolbar.
        /// </summary>
        private LicenseServiceStatusToolItem _licenseServiceStatusToolItemRef;
        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body runs.
        /// Initialize registers it with the global StateManager, and Dispose releases it.
        /// </summary>
        private Services.DORVERIOProcessorStateManager _stateManager = new Services.DORVERIOProcessorStateManager();
        private ProcessorPreferences _preferences;
        /// <summary>
        /// Set only at the end of Wakeup. Close uses it to decide whether the container's docking
        /// state is worth saving.
        /// </summary>
        private bool _hasBeenAwoken;
        private bool disposed_;

        /// <summary>
        /// Private, so the only instance is the one created for the static _instance field. File
        /// types are registered here, before Initialize, so the menus and toolbars built later can
        /// look them up.
        /// </summary>
        private DORVERIOProcessorApplication()
        {
            this.SetupFileTypeManagers();
            ResourceService.Manager.Register(Services.DORVERIOProcessorResourceManager.Instance);
        }

        /// <summary>
        /// Registers the file type managers: the file types offered for new files, the open and save dialogs, logs, results, projects and templates.
        /// </summary>
        private void SetupFileTypeManagers()
        {
            // Shared by the DataFiles and DataFile managers. It starts with AllFiles and ends with
            // Any, so both managers offer the widest choices at the two ends of the list.
            FileType[] dataFiles = { FileType.AllFiles, FileType.Job, FileType.Var, FileType.Dat, FileType.Txt, FileType.Xml, FileType.Csv, FileType.Htm, FileType.Html, FileType.Css, FileType.Ini, FileType.Log, FileType.Xsl, FileType.Xslt, FileType.Resx, FileType.Any };
            // The Application manager's types (Job, Var, Txt, Xml) are the ones PopulateMenu and
            // PopulateToolBars turn into "new file" entries.
            AddFileTypeManager(EFileTypeManager.Application, FileType.Job, FileType.Var, FileType.Txt, FileType.Xml);
            // The Title manager's types (Job, Var, Txt) fill the default file type combo box in
            // SetupPreferences.
            AddFileTypeManager(EFileTypeManager.Title, FileType.Job, FileType.Var, FileType.Txt);
            AddFileTypeManager(EFileTypeManager.SptScript, FileType.Job, FileType.Var, FileType.Txt);
            AddFileTypeManager(EFileTypeManager.DataFiles, dataFiles);
            AddFileTypeManager(EFileTypeManager.DataFile, dataFiles);
            AddFileTypeManager(EFileTypeManager.Log, FileType.Log, FileType.Txt);
            AddFileTypeManager(EFileTypeManager.Result, FileType.Csv, FileType.Html);
            AddFileTypeManager(EFileTypeManager.Project, FileType.Project);
            AddFileTypeManager(EFileTypeManager.DeveloperTemplate, FileType.Nvt);
            AddFileTypeManager(EFileTypeManager.ToolboxTemplate, FileType.Nvt);
        }

        /// <summary>
        /// Wraps the given types in one FileTypeManager tagged with the identifier, and passes it
        /// the global StateManager. The params array lets callers list types inline or pass a
        /// prepared array such as dataFiles.
        /// </summary>
        private void AddFileTypeManager(EFileTypeManager identifier, params FileType[] fileTypes)
        {
            this.FileTypeManagers.Add(new FileTypeManager(fileTypes, identifier, StateManager.Instance));
        }

        /// <summary>
        /// Always returns true once it finishes. The processor state manager is registered, and the
        /// export service is initialised with the global state, before base.Initialize runs.
        /// </summary>
        public override bool Initialize()
        {
            StateManager.Instance.Register(this._stateManager);
            ExportService.Instance.Init(StateManager.Instance.GlobalStateManager);

            base.Initialize();

            // The container is built only after base.Initialize returns. It takes the file
            // explorer, document tabs, output explorer, log and help displays from the state
            // manager, together with the stored docking state, default dock mode and client size.
            // Close writes that size and docking state back.
            this._container = new Container(
                this.ApplicationStateManager.FileExplorer,
                this.ApplicationStateManager.DocumentTabView,
                this.ApplicationStateManager.OutputExplorer,
                this.LogStateManager.LogDisplay,
                this.HelpStateManager.HelpDisplay,
                Processor.App.Services.DORVERIOProcessorStateManager.DockingState,
                GlobalStateManager.DefaultDockMode,
                Processor.App.Services.DORVERIOProcessorStateManager.ContainerClientSize);

            // Created once here and reused by every SetupPreferences call, so the settings control
            // keeps a single instance.
            this._preferences = new ProcessorPreferences();
            // Registers this instance as the template default, which exposes TemplatePath through
            // ITemplateDefault.
            TemplateService.TemplateDefault = this;

            return true;
        }

        /// <summary>
        /// Called from Wakeup. It passes freshly built lists to the navigation service, so the
        /// menus and toolbars are built only after Initialize has created the state managers they
        /// reference.
        /// </summary>
        private void InitNavigation()
        {
            StateManager.Instance.NavigationService.InitializeMenus(this.PopulateMenu());
            StateManager.Instance.NavigationService.InitializeToolBars(this.PopulateToolBars());
            StateManager.Instance.NavigationService.InitializeContextMenu(PopulateContextMenu());
        }

        /// <summary>
        /// Lists every context menu element the navigation service is given up front.
        /// GetContextItems later returns new instances of these same element types for the control
        /// that was clicked.
        /// </summary>
        private static List<ContextMenuElement> PopulateContextMenu()
        {
            List<ContextMenuElement> result = new List<ContextMenuElement>();
            result.Add(new UndoMenuElement());
            result.Add(new RedoMenuElement());
            result.Add(new CutMenuElement());
            result.Add(new CopyMenuElement());
            result.Add(new PasteMenuElement());
            result.Add(new CutTextMenuElement());
            result.Add(new CopyTextMenuElement());
            result.Add(new PasteTextMenuElement());
            result.Add(new RenameMenuElement());
            result.Add(new DeleteMenuElement());
            result.Add(new FindMenuElement());
            result.Add(new ReplaceMenuElement());
            result.Add(new CloseMenuElement());
            result.Add(new SaveMenuElement());
            result.Add(new GoToMenuElement());
            result.Add(new FileListCutMenuElement());
            result.Add(new FileListCopyMenuElement());
            result.Add(new FileListPasteMenuElement());
            result.Add(new FileListRenameMenuElement());
            result.Add(new FileListDeleteMenuElement());
            result.Add(new GoToFolderMenuElement());

            return result;
        }

        /// <summary>
        /// Builds three toolbars: standard, editor helper and export. The "new file" drop-down gets
        /// one item for each file type of the Application manager.
        /// </summary>
        private List<ToolBarItemBase> PopulateToolBars()
        {
            List<ToolBarItemBase> roots = new List<ToolBarItemBase>();

            ICollection<ToolBarItemBase> newFileToolItems = this.GetNewFileToolItems(this.GetFileTypeManager(EFileTypeManager.Application));
            
            RootToolBar fileRoot = new RootToolBar(
                new List<ToolBarItemBase>
                {
                    new Processor.App.Services.ToolBarItems.OpenFileToolItem(),
                    new Processor.App.Services.ToolBarItems.NewFileRootToolItem(newFileToolItems),
                    new SaveToolItem(),
                    new PrintToolItem(),
                    new CutToolItem(),
                    new CopyToolItem(),
                    new PasteToolItem(),
                    new DeleteToolItem(),
                    new UndoToolItem(),
                    new RedoToolItem()
                },
                EToolBar.Standard);

            roots.Add(fileRoot);

            RootToolBar editorRoot = new RootToolBar(
                new List<ToolBarItemBase>
                {
                    new HighlightTextListToolItem(
                        new List<ToolBarItemBase>
                        {
                            new HighlightAllToolItem(),
                            new HighlightNoneToolItem()
                        }),
                    new FontIncreaseToolItem(),
                    new FontDecreaseToolItem(),
                    new ShowSpacesToolItem(),
                    new ShowLineNumbersToolItem(),
                    new Processor.App.Services.ToolBarItems.ShowJobOrTableToolBarItem(),
                    new Processor.App.Services.ToolBarItems.ExecuteJobToolItem(this.ApplicationStateManager.JobManager),
                },
                EToolBar.EditorHelper);

            roots.Add(editorRoot);

            // The license status item is created before its toolbar and stored in the field, and
            // the same instance is then placed last on the export toolbar.
            this._licenseServiceStatusToolItemRef = new LicenseServiceStatusToolItem();
            RootToolBar exportRoot = new RootToolBar(
                new List<ToolBarItemBase>
                {
                    new ExportExcelToolItem(),
                    new ExportPowerPointToolItem(),
                    new ExportHtmlToolItem(),
                    new ExportPdfToolItem(),
                    this._licenseServiceStatusToolItemRef
                },
                EToolBar.Export);

            roots.Add(exportRoot);

            return roots;
        }

        /// <summary>
        /// Builds the top-level menus in order: File, Edit, View, Actions, Output, Tools, Window
        /// and Help. The Tools menu varies with the installed plugins.
        /// </summary>
        private List<MenuBase> PopulateMenu()
        {
            List<MenuBase> roots = new List<MenuBase>();

            ICollection<MenuBase> newFileMenuItems = this.GetNewFileMenuItems(this.GetFileTypeManager(EFileTypeManager.Application));
            FileRootMenuItem fileRoot = new FileRootMenuItem(
                new List<MenuBase>
                {
                    new NewFileRootMenuItem(newFileMenuItems),
                    new Processor.App.Services.MenuItems.OpenFileMenuItem(),
                    new Processor.App.Services.MenuItems.OpenTableMenuItem(),
                    new CloseMenuItem(),
                    new SaveMenuItem(),
                    new SaveAsMenuItem(),
                    new SaveLogMenuItem(),
                    new ClearLogTextMenuItem(this.LogStateManager.LogDisplay),
                    new PrintMenuItem(),
                    new RecentFilesMenuItem(),
                    new ExitMenuItem()
                });

            roots.Add(fileRoot);

            EditRootMenuItem editRoot = new EditRootMenuItem(
                new List<MenuBase>
                {
                    new UndoMenuItem(),
                    new RedoMenuItem(),
                    new CutMenuItem(),
                    new CopyMenuItem(),
                    new PasteMenuItem(),
                    new DeleteMenuItem(),
                    new SelectAllMenuItem(),
                    new FindMenuItem(),
                    new ReplaceMenuItem(),
                    new GoToMenuItem()
                });

            roots.Add(editRoot);

            ViewRootMenuItem viewRoot = new ViewRootMenuItem(
                new List<MenuBase>
                {
                    new Processor.App.Services.MenuItems.ShowFileBrowserMenuItem(),
                    new LogMenuItem(this.LogStateManager),
                    new HelpDisplayMenuItem(this.HelpStateManager),
                    new ToolBarsRootMenuItem(
                        new List<MenuBase>
                        {
                            new ShowStandardToolBarMenuItem(),
                            new ShowEditorToolBarMenuItem(),
                            new ShowOutputsToolBarMenuItem(),
                        }),
                    new Processor.App.Services.MenuItems.ShowJobOrTableMenuItem(),
                    new FontIncreaseMenuItem(),
                    new FontDecreaseMenuItem(),
                    new ShowSpacesMenuItem(),
                    new ShowLineNumbersMenuItem()
                });

            roots.Add(viewRoot);

            ActionsRootMenuItem actionsRoot = new ActionsRootMenuItem(
                new List<MenuBase>
                {
                    new ExecuteJobMenuItem(this.ApplicationStateManager.JobManager)
                });

            roots.Add(actionsRoot);

            OutputRootMenuItem outputRoot = new OutputRootMenuItem(
                new List<MenuBase>
                {
                    new ViewAsTableMenuItem(),
                    new ViewAsChartRootMenuItem(
                        new List<MenuBase>
                        {
                            new ChartHorizontalBarMenuItem(),
                            new ChartVerticalBarMenuItem(),
                            new ChartPieMenuItem(),
                            new ChartLineMenuItem(),
                            new ChartAreaMenuItem(),
                        }),
                    new ViewAsXmlMenuItem(),
                    new ExportToExcelMenuItem(),
                    new ExportToPowerPointMenuItem(),
                    new ExportToPdfMenuItem(),
                    new ExportToHtmlMenuItem(),
                });

            roots.Add(outputRoot);

            List<MenuBase> toolSubItems = new List<MenuBase>();

            // The plugin list is read each time the menu is built. The connector entry is added
            // only when the list contains the exact string checked below, and it is placed first
            // among the Tools items.
            System.Collections.ArrayList pluginList = GlobalSettings.PluginManager.PluginManager.Instance.getPluginList();
            if (pluginList.Contains("SPSSConnector"))
            {
                toolSubItems.Add(new RunSPSSConnectorMenuItem());
            }

            toolSubItems.Add(
                new TextHighlightRootMenuItem(
                    new List<MenuBase>
                    {
                        new HighlightAllMenuItem(),
                        new HighlightNoneMenuItem()
                    }));

            toolSubItems.Add(new PreferencesMenuItem());
            toolSubItems.Add(new RunPluginManagerMenuItem());

            // Copies the collected items into a new list before handing them to the Tools root.
            ToolsRootMenuItem toolsRoot = new ToolsRootMenuItem(new List<MenuBase>(toolSubItems));

            roots.Add(toolsRoot);

            WindowRootMenuItem windowRoot = new WindowRootMenuItem(
                new List<MenuBase>
                {
                    new CloseAllDocumentsMenuItem(),
                    new SelectFileMenuItem(this.ApplicationStateManager.FastRootFolder)
                });

            roots.Add(windowRoot);

            HelpRootMenuItem helpRoot = new HelpRootMenuItem(
                new List<MenuBase>
                {
                    new HelpMenuItem(),
                    new CommandReferenceMenuItem(),
                    new UserGuideMenuItem(),
                    new TypologiesMenuItem(),
                    new WelcomePageMenuItem(),
                    new AboutMenuItem()
                });

            roots.Add(helpRoot);
            return roots;
        }

        /// <summary>
        /// Picks context menu entries from the control's type and focus. A TreeView in the focused
        /// output explorer gets Delete, but only if at least one job exists. Any other TreeView
        /// gets file list entries, or nothing when the focused file explorer is showing open items.
        /// A tab control gets Save, Close and Go To Folder. A tab page is replaced by its first
        /// child control before the text editor check. For example, right-clicking a tab page whose
        /// first child is a TextEditorControl returns the editor entries. Any other control gets an
        /// empty list.
        /// </summary>
        public ICollection<ContextMenuElement> GetContextItems(Control control)
        {
            List<ContextMenuElement> menuItems = new List<ContextMenuElement>();

            if (control is TreeView)
            {
                if (this.ApplicationStateManager.OutputExplorer.ContainsFocus)
                {
                    // With no jobs there is nothing to delete, so the list stays empty.
                    if (this.ApplicationStateManager.JobManager.Children.Count > 0)
                    {
                        menuItems.AddRange(
                            new ContextMenuElement[]
                            {
                                new DeleteMenuElement(),
                            });
                    }
                }
                else
                {
                    bool isOpenItemsView = false;
                    // The cast gives null when the active explorer control is not a FileExplorer.
                    // Focus is also required, so the open items test applies only to the explorer
                    // the user is actually in.
                    FileExplorers.FileExplorer fileExplorer = this.ApplicationStateManager.FileExplorer.ActiveUserControl as FileExplorers.FileExplorer;
                    if (fileExplorer != null && this.ApplicationStateManager.FileExplorer.ContainsFocus)
                    {
                        // A FileExplorer whose manager is an OpenItemManager is showing the open
                        // items view, which gets no file operations.
                        OpenItemManager openItemManager = fileExplorer.Manager as OpenItemManager;
                        if (openItemManager != null)
                        {
                            isOpenItemsView = true;
                        }
                    }

                    if (isOpenItemsView)
                    {
                        // The list is still empty at this point. Clearing it makes the open items
                        // view return no entries.
                        menuItems.Clear();
                    }
                    else
                    {
                        menuItems.AddRange(
                            new ContextMenuElement[]
                            {
                                new FileListCutMenuElement(),
                                new FileListCopyMenuElement(),
                                new FileListPasteMenuElement(),
                                new DividerMenuElement(),
                                new FileListRenameMenuElement(),
                                new FileListDeleteMenuElement(),
                            });
                    }
                }
            }
            else if (control is DevExpress.XtraTab.XtraTabControl)
            {
                menuItems.AddRange(
                    new ContextMenuElement[]
                    {
                        new SaveMenuElement(),
                        new CloseMenuElement(),
                        new GoToFolderMenuElement(),
                    });
            }
            else if (control is DevExpress.XtraTab.XtraTabPage && control.Controls.Count > 0)
            {
                control = control.Controls[0];
            }

            // This check runs after the chain above, so it also catches a text editor found inside
            // a tab page. A TreeView or tab control never passes it.
            if (control is TextEditorControl || control is TextDocumentView)
            {
                menuItems.AddRange(
                    new ContextMenuElement[]
                {
                    new UndoMenuElement(),
                    new RedoMenuElement(),
                    new DividerMenuElement(),
                    new CutTextMenuElement(),
                    new CopyTextMenuElement(),
                    new PasteTextMenuElement(),
                    new DeleteMenuElement(),
                    new DividerMenuElement(),
                    new SelectAllMenuElement(),
                    new FindMenuElement(),
                    new ReplaceMenuElement(),
                    new DividerMenuElement(),
                    new GoToMenuElement(),
                });
            }

            return menuItems;
        }

        /// <summary>
        /// Always returns true. The container must already exist from Initialize, because it is
        /// added to the main form here. The tab background colour is set before the window title.
        /// </summary>
        public override bool Wakeup()
        {
            this.InitNavigation();
            FormMain.Instance.Controls.Add(this._container);
            FormMain.Instance.Icon = ResourceService.Manager.GetIcon(EImageResource.DORVERIODevelopmentStudio);
            RefreshDocumentTabViewBackgroundColor();
            FormMain.Instance.Text = ResourceService.GetLabelText(ETextResource.DORVERIODevelopmentStudio);
            // Set last, so Close saves docking state only after the container has been shown.
            this._hasBeenAwoken = true;
            return true;
        }

        /// <summary>
        /// Returns false, so the close is stopped, only when the save dialog is shown and the user
        /// cancels. In that case nothing is stored or cleaned up. Otherwise it stores the
        /// container's client size, stores its docking state if Wakeup ran, cleans up the export
        /// service, and returns true.
        /// </summary>
        public override bool Close()
        {
            ICollection<IExplorerView> dirtyDocuments = this.ApplicationStateManager.ExplorerState.DirtyDocuments;

            // The dialog gets the dirty documents and a save handler. It is disposed when the
            // block ends, whichever way the block exits.
            using (SaveDialog dialog = new SaveDialog(dirtyDocuments, new SaveCommandHandler()))
            {
                // CanShow decides whether the dialog appears at all. When it is false, closing
                // goes ahead without asking.
                if (dialog.CanShow)
                {
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            Services.DORVERIOProcessorStateManager.ContainerClientSize = this._container.ClientSize;

            // The docking state is skipped when the container was never shown, which keeps the
            // stored layout from an earlier run.
            if (this._hasBeenAwoken)
            {
                Services.DORVERIOProcessorStateManager.DockingState = this._container.DockingState;
            }

            ExportService.Instance.ExportToNvision.CleanUp();

            return true;
        }

        /// <summary>
        /// Returns the static instance. The first use of the class runs the private constructor.
        /// </summary>
        public static DORVERIOProcessorApplication App
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Returns the processor state manager, or null once Dispose has run. The explorer, log and
        /// help properties below all read through it.
        /// </summary>
        public Services.DORVERIOProcessorStateManager ApplicationStateManager
        {
            get
            {
                return this._stateManager;
            }
        }

        public IExplorerState ExplorerStateManager
        {
            get
            {
                return this.ApplicationStateManager.ExplorerState;
            }
        }

        public ILogState LogStateManager
        {
            get
            {
                return this.ApplicationStateManager.LogStateManager;
            }
        }

        public IHelpState HelpStateManager
        {
            get
            {
                return this.ApplicationStateManager.HelpStateManager;
            }
        }

        /// <summary>
        /// Turns the whole docking container on or off, and with it the explorers and displays it
        /// holds.
        /// </summary>
        public override void EnableContainer(bool enabled)
        {
            this._container.Enabled = enabled;
        }

        /// <summary>
        /// The getter copies the state manager's current default location and file type into the
        /// handler before returning it. So a handler assigned through the setter has those two
        /// values replaced on its next read.
        /// </summary>
        public ModePreferenceHandler ScriptPreferences
        {
            get
            {
                this._scriptPreferences.DefaultFileLocation = this._stateManager.DefaultFileLocation;
                this._scriptPreferences.DefaultFileType = this._stateManager.DefaultFileType;
                return this._scriptPreferences;
            }

            set
            {
                this._scriptPreferences = value;
            }
        }

        /// <summary>
        /// Passes straight through to the container, so it needs Initialize to have run.
        /// </summary>
        public DevExpress.XtraBars.Docking.Helpers.DockMode DockMode
        {
            get
            {
                return this._container.DockMode;
            }
            set
            {
                this._container.DockMode = value;
            }
        }

        /// <summary>
        /// Builds a new page on every read from the refreshed ScriptPreferences, so each page shows
        /// the state manager's current defaults.
        /// </summary>
        public ApplicationFramework.Common.IPreferencePage PreferencePage
        {
            get
            {
                return new ScriptPreferencePage(this.ScriptPreferences);
            }
        }

        /// <summary>
        /// Fills the default file type combo box with the Title manager's types (Job, Var, Txt).
        /// The items are cleared first, so calling this again does not duplicate them. It then
        /// loads the current defaults from the state manager and returns the same preferences
        /// control each time.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl SetupPreferences()
        {
            ICollection<FileType> fileTypeArray = this.GetFileTypeManager(EFileTypeManager.Title).FileTypes;
            // The manager exposes its types as a collection, and the combo box's AddRange takes an
            // array, so the types are copied into an array of the same size.
            FileType[] fileTypeArray2 = new FileType[fileTypeArray.Count];
            fileTypeArray.CopyTo(fileTypeArray2, 0);
            this._preferences.ComboBoxEditDefaultFileType.Properties.Items.Clear();
            this._preferences.ComboBoxEditDefaultFileType.Properties.Items.AddRange(fileTypeArray2);
            this._preferences.DefaultFileType = this._stateManager.DefaultFileType;
            this._preferences.DefaultLocation = this._stateManager.DefaultFileLocation;

            // The control's name comes from the application text resources.
            this._preferences.Name = ResourceService.Manager.GetString(EResourceType.ApplicationText, "ProcessorPreferences");
            return this._preferences;
        }

        /// <summary>
        /// Refreshes the tab background first, since the active skin may have changed in
        /// preferences. It then copies the chosen location and file type into the state manager and
        /// stores the settings, so SetupPreferences shows these values next time.
        /// </summary>
        public void SavePreferences()
        {
            RefreshDocumentTabViewBackgroundColor();
            this._stateManager.DefaultFileLocation = this._preferences.DefaultLocation;
            this._stateManager.DefaultFileType = this._preferences.DefaultFileType;
            this._stateManager.StoreSettings();
        }

        /// <summary>
        /// Sets the document tab view background from the active skin. The skin named in the check
        /// gets a fixed RGB colour, and any other skin gets the system AppWorkspace colour. It goes
        /// through App, which is the same instance as this one.
        /// </summary>
        private static void RefreshDocumentTabViewBackgroundColor()
        {
            if (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName == "Valleno Silver")
            {
                System.Drawing.Color vallenoLightBlue = System.Drawing.Color.FromArgb(118, 153, 199);
                App.ApplicationStateManager.DocumentTabView.BackColor = vallenoLightBlue;
            }
            else
            {
                App.ApplicationStateManager.DocumentTabView.BackColor = System.Drawing.SystemColors.AppWorkspace;
            }
        }

        #region IDisposable
        /// <summary>
        /// The disposed_ flag makes repeat calls do nothing. Members are released only when
        /// disposing is true. A call from the finalizer only sets the flag, since the objects it
        /// would touch may already be finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed_)
            {
                this.disposed_ = true;
                if (disposing)
                {
                    // Each member is disposed and then set to null. Properties that read these
                    // fields afterwards get null.
                    if (!ReferenceEquals(this._container, null))
                    {
                        this._container.Dispose();
                        this._container = null;
                    }

                    if (!ReferenceEquals(this._preferences, null))
                    {
                        this._preferences.Dispose();
                        this._preferences = null;
                    }

                    if (this._stateManager != null)
                    {
                        this._stateManager.Dispose();
                        this._stateManager = null;
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses finalization after the explicit cleanup, so the finalizer does not run again
        /// for an object already disposed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passes false, so only the disposed flag is set and no managed member is touched.
        /// </summary>
        ~DORVERIOProcessorApplication()
        {
            this.Dispose(false);
        }
        #endregion

        /// <summary>
        /// The value handed out through ITemplateDefault. It is read from the processor state
        /// manager's static template location each time.
        /// </summary>
        public string TemplatePath
        {
            get
            {
                return Processor.App.Services.DORVERIOProcessorStateManager.DefaultTemplateLocation;
            }
        }

        /// <summary>
        /// Created by the static initializer the first time the class is used, which runs the
        /// private constructor once for the whole process.
        /// </summary>
        private static readonly DORVERIOProcessorApplication _instance = new DORVERIOProcessorApplication();
    }
}
