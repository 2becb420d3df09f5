/*
 * Hosts three browser tabs, one for help HTML and two for cheat-sheet HTML, and tracks the dock
 * panel that contains the control. Assigning DockingPanel hooks the panel's size and visibility
 * events, which keep the stored height and visibility in step with the panel. DockVisibility
 * writes back to that panel, so DockingPanel must be set first.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors ;
using DevExpress.XtraBars.Docking;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public partial class HelpDisplay : DevExpress.XtraEditors.XtraUserControl, IHelpView
    {
        #region Private Instance members

        private readonly IHelpDisplayHandler _helpDisplayHandler;
        private int _height;
        private DockVisibility _dockVisibility;
        private DevExpress.XtraBars.Docking.DockPanel _dockingPanel;

        #endregion

        #region Constructors

        public HelpDisplay(IHelpDisplayHandler helpDisplayHandler)
        {
            // This check comes first because the handler's Font is read on the next line.
            if (helpDisplayHandler == null)
                throw new ArgumentNullException(nameof(helpDisplayHandler));

            // The font is assigned before InitializeComponent, so the font-scaled designer layout
            // starts from the handler's font.
            Font = helpDisplayHandler.Font;
            InitializeComponent();

            _helpDisplayHandler = helpDisplayHandler;
        }

        #endregion

        #region IHelpView implementation

        public int DockDimension
        {
            get { return _height; }
            set { _height = value; }
        }

        #region IViewDocking implementation

        public DevExpress.XtraBars.Docking.DockPanel DockingPanel
        {
            get { return _dockingPanel; }
            set
            {
                // Only the first assignment takes effect. A null first value throws, later values
                // are ignored, and so both event handlers are attached exactly once.
                if (_dockingPanel == null)
                {
                    if (value == null)
                        throw new ArgumentNullException(nameof(value));

                    _dockingPanel = value;
                    // Visibility starts as Hidden when the global help setting is off; otherwise
                    // it copies the panel's current visibility.
                    _dockVisibility = GlobalSettings.Globals.showHelpDisplay == false ? DevExpress.XtraBars.Docking.DockVisibility.Hidden : _dockingPanel.Visibility;

                    _dockingPanel.VisibilityChanged += _dockingPanel_VisibilityChanged;
                    _dockingPanel.SizeChanged += _dockingPanel_SizeChanged;
                }
            }
        }

        private void _dockingPanel_SizeChanged(object sender, EventArgs e)
        {
            // A zero height is skipped, so DockDimension keeps the last real height: resizing to
            // 200 and then to 0 leaves it at 200.
            if (_dockingPanel.Height > 0)
            {
                _height = _dockingPanel.Height;
            }
        }

        private void _dockingPanel_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            if (_dockVisibility != e.Visibility)
            {
                _dockVisibility = e.Visibility;
            }
        }

        #region VisibilityItem handling

        public DockVisibility DockVisibility
        {
            get { return _dockVisibility; }
            set
            {
                _dockVisibility = value;

                // The panel is written only when its state differs. Any VisibilityChanged it
                // raises then finds the field already equal.
                if (_dockingPanel.Visibility != _dockVisibility)
                {
                    _dockingPanel.Visibility = _dockVisibility;
                }
            }
        }

        #endregion

        #endregion

        public void ShowHelp(string e)
        {
            helpWebBrowser.DocumentText = e;
        }

        public void ShowVARCheatSheet(string e)
        {
            varCheatWebBrowser.DocumentText = e;
        }
        public void ShowJOBCheatSheet(string e)
        {
            jobCheatWebBrowser.DocumentText = e;
        }

        public bool IsCheatSheetLoaded()
        {
            // Only the VAR browser is checked; the JOB sheet is not.
            return varCheatWebBrowser.DocumentText != "";
        }

        #endregion
    }
}
