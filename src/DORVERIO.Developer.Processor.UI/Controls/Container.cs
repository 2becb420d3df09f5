/*
 * Hosts a tabbed document view in the fill area of a WinForms container and arranges up to four
 * supplied views (file explorer, output explorer, log view, help view) in DevExpress dock panels
 * around it. The constructor runs a fixed order: InitializeComponent creates the dock manager and
 * empty panels, UpdateDockManager registers and sizes them, then the requested size and any saved
 * layout are applied, the help panel is re-added if that layout lacks it, and only then are the
 * views placed in their panels and panel options set. DockingState round-trips the dock manager
 * layout as a Base64 string. Two dock manager handlers strip auto-hide, maximize and floating from
 * newly registered panels and pull the log panel back to the bottom after a drag; a third keeps
 * the output explorer's active control sized to its panel.
 */
using System;
using System.IO;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.Developer.Processor.UI.Services;

namespace DORVERIO.Developer.Processor.UI.Controls
{
    public class Container : System.Windows.Forms.ContainerControl
    {
        private VallenoNavigationBar _fileExplorer;
        private VallenoNavigationBar _outputExplorer;
        private DocumentTabView _docTabbedView;
        private ILogView _logDisplay;
        private IHelpView _helpDisplay;
        private DockManager _dockManager;
        /// <summary>
        /// Each DockPanel is paired with a ControlContainer that UpdateDockManager adds as the
        /// panel's child.
        /// </summary>
        private DockPanel _dockPanelFiles;
        private ControlContainer _dockPanelFiles_Container;
        private DockPanel _dockPanelOutput;
        private ControlContainer _dockPanelOutput_Container;
        private DockPanel _dockPanelLogging;
        private ControlContainer _dockPanelLogging_Container;
        private DockPanel _dockPanelHelp;
        private ControlContainer _dockPanelHelp_Container;
        /// <summary>
        /// Left-docked root panel whose children are the files panel and the output panel, stacked
        /// inside it.
        /// </summary>
        private DockPanel _filesAndOutputRootPanel;
        /// <summary>
        /// Owns the dock manager, so Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Any of the five views may be null; its panel is then left empty. An empty dockingState
        /// skips the layout restore.
        /// </summary>
        public Container(VallenoNavigationBar fileExplorer, DocumentTabView docTabbedView,
            VallenoNavigationBar outputExplorer, ILogView logDisplay, IHelpView helpDisplay,
            string dockingState, DockMode dockMode, System.Drawing.Size clientSize)
        {
            _fileExplorer = fileExplorer;
            _docTabbedView = docTabbedView;
            _outputExplorer = outputExplorer;
            _logDisplay = logDisplay;
            _helpDisplay = helpDisplay;

            InitializeComponent();

            // UpdateDockManager first sets this control to the primary screen size, so panel sizes
            // come from that. For a 1920x1080 screen: left root 384 wide, files and output
            // 384x540, help 480x1080, log 1920x216.
            UpdateDockManager();

            CustomInitialisation();
            _dockManager.DockMode = dockMode;

            // Exactly 800x600 is replaced with the primary screen bounds; any other size, such as
            // 1024x768, is used as given.
            if (clientSize.Width == 800 && clientSize.Height == 600)
            {
                clientSize.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                clientSize.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            }

            this.ClientSize = clientSize;

            // The layout is restored after ClientSize is set. A null value also passes this check,
            // but the setter ignores it.
            if (dockingState != string.Empty)
                DockingState = dockingState;

            // Runs after the restore because a restored layout may lack the help panel among the
            // root panels.
            UpdateDockManagerHelpDisplay();
            // Views are inserted and panel options applied only once the layout is final.
            InitializePanels();
            // Hooked last, so the handler acts only on panels the dock manager registers from this
            // point on.
            InitializeDockManager();
        }

        public DockPanel DockPanelLogging
        {
            get { return _dockPanelLogging; }
        }

        /// <summary>
        /// Serialized layout of all dock panels, suitable for storing and passing back to the
        /// constructor.
        /// </summary>
        public string DockingState
        {
            get
            {
                String result;
                using (MemoryStream dockingStates = new MemoryStream())
                {
                    _dockManager.SaveLayoutToStream(dockingStates);
                    // GetBuffer can return more bytes than were written, so only the first Length
                    // bytes are encoded.
                    result = Convert.ToBase64String(dockingStates.GetBuffer(), 0, (int)dockingStates.Length);
                }
                return result;
            }
            set
            {
                // Null or empty input leaves the current layout unchanged; text that is not valid
                // Base64 makes Convert.FromBase64String throw a FormatException.
                if (value != null && value.Length > 0)
                {
                    byte[] dockingStates = Convert.FromBase64String(value);
                    using (MemoryStream buffer = new MemoryStream(dockingStates))
                    {
                        _dockManager.RestoreLayoutFromStream(buffer);
                        // Whatever visibility the saved layout held, the help panel is shown after
                        // a restore.
                        _dockPanelHelp.Visible = true;
                    }
                }
            }
        }

        public DockMode DockMode
        {
            get { return _dockManager.DockMode; }
            set { _dockManager.DockMode = value; }
        }

        private void CustomInitialisation()
        {
            Dock = System.Windows.Forms.DockStyle.Fill;
            Name = "container1";
        }

        /// <summary>
        /// For each non-null view: fill its panel and tell the view which panel hosts it through
        /// DockingPanel. The document view goes straight into this control, where it fills the
        /// space the docked panels leave.
        /// </summary>
        public void InitializePanels()
        {
            if (_docTabbedView != null)
            {
                _docTabbedView.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(_docTabbedView);
            }

            if (_fileExplorer != null)
            {
                _fileExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
                _fileExplorer.DockingPanel = _dockPanelFiles;
                _dockPanelFiles.Controls.Add(_fileExplorer);
            }

            if (_outputExplorer != null)
            {
                _outputExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
                _outputExplorer.DockingPanel = _dockPanelOutput;
                _dockPanelOutput.Controls.Add(_outputExplorer);
                // Hooked only when an output explorer exists, because the handler dereferences it.
                _dockPanelOutput.Resize += _dockPanelOutput_Resize;

                _outputExplorer.HideGroupCaptions = true;
            }

            if (_logDisplay != null)
            {
                _logDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
                _logDisplay.DockingPanel = _dockPanelLogging;
                // The interface reference is cast to Control so it can be added to the panel's
                // control collection.
                _dockPanelLogging.Controls.Add(_logDisplay as System.Windows.Forms.Control);
            }

            if (_helpDisplay != null)
            {
                _helpDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
                _helpDisplay.DockingPanel = _dockPanelHelp;
                _dockPanelHelp.Controls.Add(_helpDisplay as System.Windows.Forms.Control);
            }

            // The files and output panels may also dock top or bottom. None of the panels may
            // float, close, auto-hide or maximize. The log panel is restricted to the bottom and
            // the help panel to the left or right.
            _dockPanelFiles.Text = ResourceService.GetLabelText(ProcessorUIResource.FileExplorer);
            _dockPanelFiles.Options.AllowDockBottom = true;
            _dockPanelFiles.Options.AllowDockTop = true;
            _dockPanelFiles.Options.ShowAutoHideButton = false;
            _dockPanelFiles.Options.ShowMaximizeButton = false;
            _dockPanelFiles.Options.AllowFloating = false;
            _dockPanelFiles.Options.ShowCloseButton = false;

            _dockPanelOutput.Text = ResourceService.GetLabelText(ProcessorUIResource.OutputExplorer);
            _dockPanelOutput.Options.AllowDockBottom = true;
            _dockPanelOutput.Options.AllowDockTop = true;
            _dockPanelOutput.Options.ShowAutoHideButton = false;
            _dockPanelOutput.Options.ShowMaximizeButton = false;
            _dockPanelOutput.Options.AllowFloating = false;
            _dockPanelOutput.Options.ShowCloseButton = false;

            _dockPanelLogging.Text = ResourceService.GetLabelText(ProcessorUIResource.LogDisplay);
            _dockPanelLogging.Options.AllowDockTop = false;
            _dockPanelLogging.Options.AllowDockRight = false;
            _dockPanelLogging.Options.AllowDockLeft = false;
            _dockPanelLogging.Options.ShowAutoHideButton = false;
            _dockPanelLogging.Options.ShowMaximizeButton = false;
            _dockPanelLogging.Options.AllowFloating = false;
            _dockPanelLogging.Options.ShowCloseButton = false;

            _dockPanelHelp.Text = ResourceService.GetLabelText(ProcessorUIResource.HelpDisplay);
            _dockPanelHelp.Options.AllowDockBottom = false;
            _dockPanelHelp.Options.AllowDockTop = false;
            _dockPanelHelp.Options.AllowDockRight = true;
            _dockPanelHelp.Options.AllowDockLeft = true;
            _dockPanelHelp.Options.ShowAutoHideButton = false;
            _dockPanelHelp.Options.ShowMaximizeButton = false;
            _dockPanelHelp.Options.AllowFloating = false;
            _dockPanelHelp.Options.ShowCloseButton = false;
        }

        /// <summary>
        /// Sizes the parent of the output explorer's active control to the panel minus its margins,
        /// and 30 more pixels off the height. For a 384x540 panel with a 3-pixel margin on every
        /// side: width 378, height 540-6-30 = 504.
        /// </summary>
        private void _dockPanelOutput_Resize(object sender, EventArgs e)
        {
            if (_outputExplorer.ActiveUserControl != null)
            {
                _outputExplorer.ActiveUserControl.Parent.Width = _dockPanelOutput.Width - _dockPanelOutput.Margin.Size.Width;
                _outputExplorer.ActiveUserControl.Parent.Width = _dockPanelOutput.Width - _dockPanelOutput.Margin.Size.Width;
                _outputExplorer.ActiveUserControl.Parent.Height = _dockPanelOutput.Height - _dockPanelOutput.Margin.Size.Height - 30;
                _outputExplorer.ActiveUserControl.Parent.Height = _dockPanelOutput.Height - _dockPanelOutput.Margin.Size.Height - 30;
            }
        }

        private void InitializeDockManager()
        {
           _dockManager.RegisterDockPanel += _dockmanager_RegisterDockPanel;
        }

        /// <summary>
        /// Static and state-free, it applies the same no-float, no-maximize, no-auto-hide rule to
        /// any panel registered after construction.
        /// </summary>
        private static void _dockmanager_RegisterDockPanel(object sender, DockPanelEventArgs e)
        {
            e.Panel.Options.ShowAutoHideButton = false;
            e.Panel.Options.ShowMaximizeButton = false;
            e.Panel.Options.AllowFloating = false;
        }

        /// <summary>
        /// Runs after every drag. If the log panel ended anywhere but the bottom, it is docked back
        /// there and its top, left and right options are cleared again.
        /// </summary>
        private void _dockManager_EndDocking(object sender, EndDockingEventArgs e)
        {
            if (_dockPanelLogging.Dock != DockingStyle.Bottom)
            {
                _dockPanelLogging.Dock = DockingStyle.Bottom;
                _dockPanelLogging.Options.AllowDockTop = false;
                _dockPanelLogging.Options.AllowDockRight = false;
                _dockPanelLogging.Options.AllowDockLeft = false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is non-null once InitializeComponent has run; disposing it also disposes
            // the dock manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the objects; all wiring and sizing happen in UpdateDockManager. Must run
        /// before any other member touches these fields.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _dockManager = new DockManager(components);
            _filesAndOutputRootPanel = new DockPanel();
            _dockPanelFiles = new DockPanel();
            _dockPanelFiles_Container = new ControlContainer();
            _dockPanelOutput = new DockPanel();
            _dockPanelOutput_Container = new ControlContainer();
            _dockPanelHelp = new DockPanel();
            _dockPanelHelp_Container = new ControlContainer();
            _dockPanelLogging = new DockPanel();
            _dockPanelLogging_Container = new ControlContainer();
        }

        /// <summary>
        /// Checks only top-level root panels by name. Panels nested in another panel, such as files
        /// and output inside the left root, are not found.
        /// </summary>
        bool hasDockManagerPanel(string panelName)
        {
            foreach (DockPanel p in _dockManager.RootPanels)
            {
                if (p.Name == panelName)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout here is matched by an EndInit or ResumeLayout at the
        /// end, so the dock manager lays out everything once.
        /// </summary>
        private void UpdateDockManager()
        {
            ((System.ComponentModel.ISupportInitialize)(this._dockManager)).BeginInit();
            this._filesAndOutputRootPanel.SuspendLayout();
            this._dockPanelFiles.SuspendLayout();
            this._dockPanelOutput.SuspendLayout();
            this._dockPanelHelp.SuspendLayout();
            this._dockPanelLogging.SuspendLayout();
            this.SuspendLayout();

            this.Name = "Form2";
            // Setting Size to the screen bounds makes every ClientSize-based size below follow the
            // primary screen.
            this.Size = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
                                                System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);

            // The dock manager must be bound to this control before panels are added to it.
            _dockManager.Form = this;
            _dockManager.AddPanel(DockingStyle.Left, _filesAndOutputRootPanel);
            _dockManager.AddPanel(DockingStyle.Right, _dockPanelHelp);
            _dockManager.AddPanel(DockingStyle.Bottom, _dockPanelLogging);
            // The three top-level panels; files and output are children of the left root panel,
            // not root panels themselves.
            _dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { _filesAndOutputRootPanel, _dockPanelHelp, _dockPanelLogging });
            // Controls of these types stay above the dock panels in z-order.
            _dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            _dockManager.EndDocking += _dockManager_EndDocking;

            this._filesAndOutputRootPanel.Controls.Add(this._dockPanelFiles);
            this._filesAndOutputRootPanel.Controls.Add(this._dockPanelOutput);
            this._filesAndOutputRootPanel.Dock = DockingStyle.Left;
            this._filesAndOutputRootPanel.ID = new System.Guid("8d05485b-bf9a-41d3-b412-a7c4567a3713");
            this._filesAndOutputRootPanel.Location = new System.Drawing.Point(0, 0);
            this._filesAndOutputRootPanel.Name = "_filesAndOutputRootPanel";
            // The left column takes a fifth of the width and the full height; files and output
            // split it in half vertically.
            this._filesAndOutputRootPanel.OriginalSize = new System.Drawing.Size(ClientSize.Width/5, ClientSize.Height);
            this._filesAndOutputRootPanel.Size = new System.Drawing.Size(ClientSize.Width/5, ClientSize.Height);

            this._dockPanelFiles.Controls.Add(this._dockPanelFiles_Container);
            this._dockPanelFiles.Dock = DockingStyle.Fill;
            this._dockPanelFiles.ID = new System.Guid("86911383-8ef7-4c12-9118-8d3563f4fa99");
            this._dockPanelFiles.Location = new System.Drawing.Point(0, 0);
            this._dockPanelFiles.Name = "_dockPanelFiles";
            this._dockPanelFiles.Size = new System.Drawing.Size(ClientSize.Width / 5, ClientSize.Height/2);
            this._dockPanelFiles_Container.Name = "_dockPanelFiles_Container";
            this._dockPanelFiles_Container.TabIndex = 0;

            this._dockPanelOutput.Controls.Add(this._dockPanelOutput_Container);
            this._dockPanelOutput.Dock = DockingStyle.Fill;
            this._dockPanelOutput.FloatVertical = true;
            this._dockPanelOutput.ID = new System.Guid("0ecccb8e-a0a1-4faa-bb0e-ddf8554e385b");
            // Starts the output panel 300 pixels down, below the files panel in the left column.
            this._dockPanelOutput.Location = new System.Drawing.Point(0, 300);
            this._dockPanelOutput.Name = "_dockPanelOutput";
            this._dockPanelOutput.OriginalSize = new System.Drawing.Size(ClientSize.Width / 5, ClientSize.Height/2);
            this._dockPanelOutput.Size = new System.Drawing.Size(ClientSize.Width / 5, ClientSize.Height/2);
            this._dockPanelOutput_Container.Name = "_dockPanelOutput_Container";
            this._dockPanelOutput_Container.TabIndex = 0;
            
            this._dockPanelHelp.Controls.Add(this._dockPanelHelp_Container);
            this._dockPanelHelp.Dock = DockingStyle.Right;
            this._dockPanelHelp.FloatVertical = false;
            this._dockPanelHelp.ID = new System.Guid("7db081da-ff01-4beb-bdbb-5c2270378879");
            this._dockPanelHelp.Location = new System.Drawing.Point(0, 0);
            this._dockPanelHelp.Name = "_dockPanelHelp";
            this._dockPanelHelp.OriginalSize = new System.Drawing.Size(ClientSize.Width / 4, ClientSize.Height);
            this._dockPanelHelp.Size = new System.Drawing.Size(ClientSize.Width / 4, ClientSize.Height);
            this._dockPanelHelp_Container.Name = "_dockPanelHelp_Container";
            this._dockPanelHelp_Container.TabIndex = 0;

            this._dockPanelLogging.Controls.Add(this._dockPanelLogging_Container);
            this._dockPanelLogging.Dock = DockingStyle.Bottom;
            this._dockPanelLogging.FloatVertical = true;
            this._dockPanelLogging.ID = new System.Guid("9233e0e0-1204-4c62-b856-5992381038ee");
            // Initial position only; the bottom dock sets the final placement.
            this._dockPanelLogging.Location = new System.Drawing.Point(200, 520);
            this._dockPanelLogging.Name = "_dockPanelLogging";
            this._dockPanelLogging.OriginalSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height / 5);
            this._dockPanelLogging.Size = new System.Drawing.Size(ClientSize.Width, ClientSize.Height / 5);
            this._dockPanelLogging_Container.Name = "_dockPanelLogging_Container";
            this._dockPanelLogging_Container.TabIndex = 0;  

            // Adding the panels to this control's collection makes them visible alongside the
            // document view added later.
            this.Controls.Add(this._filesAndOutputRootPanel);
            this.Controls.Add(this._dockPanelHelp);
            this.Controls.Add(this._dockPanelLogging);
            ((System.ComponentModel.ISupportInitialize)(this._dockManager)).EndInit();
            this._filesAndOutputRootPanel.ResumeLayout(false);
            this._dockPanelFiles.ResumeLayout(false);
            this._dockPanelOutput.ResumeLayout(false);
            this._dockPanelHelp.ResumeLayout(false);
            this._dockPanelLogging.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Re-adds the help panel when a restored layout has no root panel named "_dockPanelHelp".
        /// The ID and name match those set in UpdateDockManager, so later saved layouts refer to
        /// the same panel. Sizes use the ClientSize in force at that point; for 1280x1024 the panel
        /// becomes 320x1024.
        /// </summary>
        private void UpdateDockManagerHelpDisplay()
        {
           if (!hasDockManagerPanel("_dockPanelHelp"))
            {
                 ((System.ComponentModel.ISupportInitialize)(this._dockManager)).BeginInit();
                this._dockPanelHelp.SuspendLayout();
                this.SuspendLayout();

                _dockManager.AddPanel(DockingStyle.Right, _dockPanelHelp);          
                _dockManager.EndDocking += _dockManager_EndDocking;

                this._dockPanelHelp.Controls.Add(this._dockPanelHelp_Container);
                this._dockPanelHelp.Dock = DockingStyle.Right;
                this._dockPanelHelp.FloatVertical = false;
                this._dockPanelHelp.ID = new System.Guid("7db081da-ff01-4beb-bdbb-5c2270378879");
                this._dockPanelHelp.Location = new System.Drawing.Point(0, 0);
                this._dockPanelHelp.Name = "_dockPanelHelp";
                this._dockPanelHelp.OriginalSize = new System.Drawing.Size(ClientSize.Width / 4, ClientSize.Height);
                this._dockPanelHelp.Size = new System.Drawing.Size(ClientSize.Width / 4, ClientSize.Height);
                this._dockPanelHelp_Container.Name = "_dockPanelHelp_Container";
                this._dockPanelHelp_Container.TabIndex = 0;
   
                // Bracketed by the same BeginInit and EndInit as UpdateDockManager, so the
                // re-added panel is laid out once.
                this.Controls.Add(this._dockPanelHelp);
                ((System.ComponentModel.ISupportInitialize)(this._dockManager)).EndInit();
                this._dockPanelHelp.ResumeLayout(false);
                this.ResumeLayout(false);
            }         
        }
    }
}
