using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Common.UI.Controls
{
    /// <summary>
    /// Summary description for LogDisplay.
    /// </summary>
    public class LogDisplay : DevExpress.XtraEditors.XtraUserControl, ILogView
    {
        /// <summary>
        /// The Write recovery path compares the incoming text with this exact string to tell its
        /// own notice apart from ordinary log text.
        /// </summary>
        private const string StoppingText = "Logger Text too long. Stopped logging.";

        private readonly ILogDisplayHandler _logDisplayHandler;
        private bool _updateMenuDone;
        private bool _infoSeen;
        private int _height;
        private DockVisibility _dockVisibility;
        private DockPanel _dockingPanel;
        private DevExpress.XtraEditors.MemoEdit _memoLog;
        private bool _isLogging = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructs LogDisplay and set the parent user control
        /// </summary>
        /// <param name="logDisplayHandler">Log display handler - must not be null</param>
        public LogDisplay(ILogDisplayHandler logDisplayHandler)
        {
            if (logDisplayHandler == null) throw new System.ArgumentNullException("logDisplayHandler");
            // Font is set before InitializeComponent because InitializeComponent copies Font into
            // the memo's read-only appearance.
            Font = logDisplayHandler.Font;
            InitializeComponent();
            _logDisplayHandler = logDisplayHandler;
        }

        /// <summary>
        /// Get or set the height of a bottom docked control
        /// </summary>
        public int DockDimension
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Gets the text of the log display
        /// </summary>
        public override string Text
        {
            get { return _memoLog.Text; }
        }

        /// <summary>
        /// Gets or sets the DockPanel that the log display belongs to
        /// </summary>
        public DockPanel DockingPanel
        {
            get { return _dockingPanel; }
            set
            {
                // The panel can be set only once. Later assignments, including null, are ignored,
                // so the event handlers are never attached twice.
                if (_dockingPanel == null)
                {
                    if (value == null) throw new System.ArgumentNullException("value");
                    _dockingPanel = value;
                    _dockVisibility = _dockingPanel.Visibility;
                    _dockingPanel.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(_dockingPanel_VisibilityChanged);
                    _dockingPanel.SizeChanged += new System.EventHandler(_dockingPanel_SizeChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dock visibility of the log display
        /// </summary>
        public DockVisibility DockVisibility
        {
            get { return _dockVisibility; }
            set
            {
                _dockVisibility = value;
                // DockingPanel must be set before this setter is used. The cache is updated first,
                // so the VisibilityChanged handler sees no difference and does not report a hide
                // back to the handler.
                if (_dockingPanel.Visibility != _dockVisibility)
                {
                    _dockingPanel.Visibility = _dockVisibility;
                }
            }
        }

        private void _dockingPanel_SizeChanged(object sender, System.EventArgs e)
        {
            // A collapsed or hidden panel can report a height of 0, so only positive heights
            // replace the last remembered dimension.
            if (_dockingPanel.Height > 0)
            {
                _height = _dockingPanel.Height;
            }
        }

        /// <summary>
        /// Handles the VisisbilityChange event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void _dockingPanel_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            // This only reacts to changes made outside the DockVisibility setter. Only a change to
            // Hidden is reported to the handler; other states just update the cache.
            if (!(_dockVisibility == e.Visibility))
            {
                _dockVisibility = e.Visibility;
                if (_dockVisibility == DockVisibility.Hidden)
                {
                    _logDisplayHandler.ShowLogDisplay(false);
                }
            }
        }

        /// <summary>
        /// Handles the ClearLog event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void ClearLog(object sender, System.EventArgs e)
        {
            ClearLogText();
        }

        /// <summary>
        /// Handles the CopyLog event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void CopyLog(object sender, System.EventArgs e)
        {
            _memoLog.Copy();
        }

        /// <summary>
        /// Handles the SelectAllLog event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void SelectAllLog(object sender, System.EventArgs e)
        {
            _memoLog.SelectAll();
        }

        /// <summary>
        /// Forms the menu to be used when constructing the BeforeShowMenu event
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">
        /// BeforeShowMenu Event arguments:
        ///    Access to the already existing menu e.Menu
        ///    Access to the object e.ObjectInfo
        ///    Access to the point where the mouse was right clicked upon e.MenuPoint        
        /// </param>
        private void _memoLog_Properties_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            // The items are replaced only on the first showing. Later showings only refresh
            // whether Copy is enabled.
            if (!_updateMenuDone)
            {
                _updateMenuDone = true;
                e.Menu.Items.Clear();
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(ResourceService.GetMenuText("Clear Log"), ClearLog));
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(ResourceService.GetMenuText("Copy"), CopyLog));
                e.Menu.Items[1].BeginGroup = true;
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(ResourceService.GetMenuText("SelectAll"), SelectAllLog));
                e.Menu.Items[2].BeginGroup = true;
            }
            // Index 1 is Copy because of the order of the Add calls above. It is enabled only
            // while text is selected.
            e.Menu.Items[1].Enabled = _memoLog.SelectionLength > 0;
        }

        /// <summary>
        /// Writes a string to the text box. Must be in UI thread
        /// </summary>
        /// <param name="type">The type of EDiamondLogtype to write</param>
        /// <param name="args">The arguments used to process the log</param>
        public void Write(EDiamondLogType type, params object[] args)
        {
            // After an out-of-memory failure, every Write is ignored until ClearLogText turns
            // logging back on.
            if (_isLogging)
            {
                string logText = string.Empty;

                switch (type)
                {
                    case EDiamondLogType.TextOnly:
                        // Only args[0] is used. A missing or non-string first argument leaves just
                        // a line break.
                        if (args != null && args.Length > 0) logText = args[0] as string;
                        try
                        {
                            // The newest entry goes on top, so the whole text is rebuilt on each
                            // write. That rebuild is where the out-of-memory error is caught.
                            _memoLog.Text = logText + System.Environment.NewLine + _memoLog.Text;
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // The first failure writes the notice through a recursive call. If
                            // that call also runs out of memory, it lands in the else branch with
                            // logText equal to StoppingText.
                            if (logText != StoppingText)
                            {
                                Write(EDiamondLogType.TextOnly, StoppingText);
                            }
                            else
                            {
                                try
                                {
                                    // Try to cut off the printout message in case the stopping printout is already printed out
                                    int newLength = _memoLog.Text.Length - StoppingText.Length - 5;
                                    // The notice is 38 characters. With 1000 characters of text,
                                    // 1000 - 38 - 5 = 957 are kept after the new notice; with 43
                                    // or fewer, only the notice remains.
                                    if (newLength > 0)
                                        _memoLog.Text = logText + System.Environment.NewLine + _memoLog.Text.Substring(0, newLength);
                                    else
                                        _memoLog.Text = StoppingText;
                                }
                                catch (System.Exception)
                                {
                                    // As a last resort the text is replaced by the notice alone.
                                    // Any further failure is swallowed so logging is still
                                    // switched off below.
                                    try
                                    {
                                        _memoLog.ResetText();
                                        _memoLog.Text = StoppingText;
                                    }
                                    catch (System.Exception)
                                    {

                                    }
                                }
                            }
                            // This is reached on every out-of-memory path, so all later writes are
                            // dropped.
                            _isLogging = false;
                        }
                        break;
                    case EDiamondLogType.TextEnterStatus:
                        // Status types are formatted from a resource message with args and then
                        // written as TextOnly, so they share the same overflow handling.
                        Write(EDiamondLogType.TextOnly, ResourceService.GetMessageText(ETextResource.LogSuccess, args));
                        break;
                    case EDiamondLogType.TextStatusAndFail:
                        Write(EDiamondLogType.TextOnly, ResourceService.GetMessageText(ETextResource.LogFailure, args));
                        break;
                    case EDiamondLogType.TextCompleteStatus:
                        Write(EDiamondLogType.TextOnly, ResourceService.GetMessageText(ETextResource.LogAlreadyDone, args));
                        break;
                    default:
                        // Other types pass the args array on unchanged, so the first argument is
                        // written as text.
                        Write(EDiamondLogType.TextOnly, args);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the text in the display
        /// </summary>
        public void ClearLogText()
        {
            DialogResult result = DialogResult.None;

            // An empty log needs no confirmation; only logging is switched back on, and InfoSeen
            // is left as it is.
            if (!string.IsNullOrEmpty(_memoLog.Text))
            {
                result = PopupService.Instance.PopupYesNo("Are you sure you want to clear the log text?", "Warning");
                if (result == DialogResult.Yes)
                {
                    _memoLog.Text = string.Empty;
                    // A confirmed clear resumes logging after an overflow stop and resets
                    // InfoSeen.
                    _isLogging = true;
                    _infoSeen = false; 
                }
            }
            else
            {
                _isLogging = true;
            }
        }

        /// <summary>
        /// Gets or sets the InfoSeen
        /// </summary>
        public bool InfoSeen
        {
            get { return _infoSeen; }
            set { _infoSeen = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _memoLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)_memoLog.Properties).BeginInit();
            SuspendLayout();
            // 
            // _memoLog
            // 
            _memoLog.Dock = DockStyle.Fill;
            _memoLog.EditValue = "";
            _memoLog.Location = new System.Drawing.Point(0, 0);
            _memoLog.Margin = new Padding(2, 2, 2, 2);
            _memoLog.Name = "_memoLog";
            _memoLog.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            _memoLog.Properties.AppearanceReadOnly.Font = Font;
            _memoLog.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            _memoLog.Properties.AppearanceReadOnly.Options.UseFont = true;
            _memoLog.Properties.ReadOnly = true;
            _memoLog.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(_memoLog_Properties_BeforeShowMenu);
            _memoLog.Size = new System.Drawing.Size(375, 57);
            _memoLog.TabIndex = 0;
            // 
            // LogDisplay
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_memoLog);
            Margin = new Padding(2, 2, 2, 2);
            Name = "LogDisplay";
            Size = new System.Drawing.Size(375, 57);
            ((System.ComponentModel.ISupportInitialize)_memoLog.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
