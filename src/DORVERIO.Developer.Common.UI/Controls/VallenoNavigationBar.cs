using System;
using System.Collections.Generic;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using System.Windows.Forms;
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
    /// <summary>
    /// Summary description for VallenoNavigationBar.
    /// </summary>
    public class VallenoNavigationBar : DORVERIOUserControl, INavigationBar
    {
        private DevExpress.XtraBars.Docking.DockVisibility _dockVisibility;
        private DevExpress.XtraBars.Docking.DockPanel _dockingPanel;
        private IVallenoNavigationBarHandler _vallenoNavigationBarHandler;
        private IControlManager _startGroup;
        private ICollection<IControlManager> _startupGroups;
        private readonly string _paintStyle = "XP2View";
        /// <summary>
        /// Holds one group per manager. Entries are added in AddNavigationBarGroup and removed in
        /// RemoveGroup. Groups are found again through Groups[group.Name], so group names must be
        /// distinct.
        /// </summary>
        private readonly Dictionary<IControlManager, NavBarGroup> _managerToGroup = new Dictionary<IControlManager, NavBarGroup>();
        private EventHandler<EventArgs> _enterMethod;
        private DevExpress.XtraNavBar.NavBarControl _vallenoNavBar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gets or sets the visibility of the group captions located at the top of the NavBar.
        /// </summary>
        public bool HideGroupCaptions
        {
            get { return _vallenoNavBar.OptionsNavPane.NavBar.HideGroupCaptions; }
            set
            {
                _vallenoNavBar.OptionsNavPane.NavBar.HideGroupCaptions = value;
            }
        }

        /// <summary>
        /// Constructs VallenoNavigationBar and set the parent user control
        /// </summary>
        /// <param name="enterMethod">Method to handle the Enter event</param>
        /// <param name="vallenoNavigationBarHandler">The navigation bar handler</param>
        /// <param name="startGroup">The manager to be used to initialize a group selection at start or null if the group will be automatically selected</param>
        /// <param name="startupGroups">Enumeration of IExplorerManagers to be added as groups at start</param>
        public VallenoNavigationBar(EventHandler<EventArgs> enterMethod, IVallenoNavigationBarHandler vallenoNavigationBarHandler, IControlManager startGroup, IEnumerable<IExplorerManager> startupGroups)
        {
            // The managers are copied into a list because the handler takes an ICollection.
            // foreach casts each item to IControlManager.
            if (startupGroups == null) throw new System.ArgumentNullException("startupGroups");
            _enterMethod = enterMethod;
            List<IControlManager> tempList = new List<IControlManager>();
            foreach (IControlManager editor in startupGroups)
            {
                tempList.Add(editor);
            }
            ConstructVallenoNavigationBar(vallenoNavigationBarHandler, startGroup, tempList);
        }
     

        private void ConstructVallenoNavigationBar(IVallenoNavigationBarHandler vallenoNavigationBarHandler, IControlManager startGroup, ICollection<IControlManager> startupGroups)
        {
            _vallenoNavigationBarHandler = vallenoNavigationBarHandler;
            _startGroup = startGroup;
            _startupGroups = startupGroups;
            // _vallenoNavBar must exist before the handler gets this control. Every group method
            // dereferences it.
            InitializeComponent();
            _vallenoNavigationBarHandler.Initialize(this, _startupGroups);

            // in case of start Group 
            if (_startGroup != null)
            {
                if (_managerToGroup.ContainsKey(_startGroup))
                {
                    NavBarGroup navBarGroup = _managerToGroup[_startGroup];
                    if (_vallenoNavBar.Groups[navBarGroup.Name] != null)
                    {
                        _vallenoNavBar.ActiveGroup = _vallenoNavBar.Groups[navBarGroup.Name];
                    }
                }
            }
            Enter += new EventHandler(OnEnter);
        }

        /// <summary>
        /// Runs the enter callback later through the message queue. BeginInvoke throws
        /// InvalidOperationException while no window handle exists, so the callback then runs
        /// directly.
        /// </summary>
        private void OnEnter(object sender, System.EventArgs e)
        {
            // Need to use the BeginInvoke in case the handler constructs UI components.
            try
            {
                BeginInvoke(_enterMethod, sender, e);
            }
            catch (System.InvalidOperationException)
            {
                _enterMethod(sender, e);
            }
        }

        /// <summary>
        /// Handles the VisisbilityChange event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e"></param>
        private void _dockingPanel_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            // Reacts only to a real change in visibility, and only the switch to Hidden is
            // reported to the handler.
            if (!(_dockVisibility == e.Visibility))
            {
                _dockVisibility = e.Visibility;
                if (_dockVisibility == DockVisibility.Hidden)
                {
                    _vallenoNavigationBarHandler.ShowNavigationBar(this, false);
                }
            }
        }

        /// <summary>
        /// Handle the ActiveGroupChanged event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void _vallenoNavBar_SelectedGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            // A group whose Tag is not an IControlManager reaches the handler as null.
            if (e != null && e.Group != null)
            {
                _vallenoNavigationBarHandler.SelectObject(this, e.Group.Tag as IControlManager);
            }
        }

        /// <summary>
        /// Get or set the width of the docked control
        /// </summary>
        public int DockDimension
        {
            // Returns 0 without a panel, and a set is then ignored. With a root panel the value
            // goes to the root panel instead of this panel.
            get { return _dockingPanel == null ? 0 : _dockingPanel.Width; }
            set
            {
                if (_dockingPanel != null && _dockingPanel.RootPanel != null)
                {
                    _dockingPanel.RootPanel.Width = value;
                }
                else if (_dockingPanel != null)
                {
                    _dockingPanel.Width = value;
                }
            }
        }

        /// <summary>
        /// Gets the user control of the active group. Value may be null.
        /// </summary>
        public UserControl ActiveUserControl
        {
            get
            {
                // Needs an active group whose container holds at least one control. It is null
                // only when that first control is not a UserControl.
                return (_vallenoNavBar.ActiveGroup.ControlContainer.Controls[0] as UserControl);
            }
        }

        /// <summary>
        /// The font override applies under every skin. Custom caption painting happens only for the
        /// "Valleno Silver" skin.
        /// </summary>
        private void _vallenoNavBar_CustomDrawGroupCaption(object sender, CustomDrawNavBarElementEventArgs e)
        {
            if (FormMain.Instance.FontSet)
            {
                e.Appearance.Font = FormMain.Instance.Font;
                e.Appearance.Options.UseFont = true;
            }
            if (UserLookAndFeel.Default.ActiveSkinName == "Valleno Silver")
            {

                Color startColor = Color.FromArgb(101, 147, 207);
                Color normalColor = Color.FromArgb(197, 219, 250);
                Color focusColor = Color.FromArgb(159, 190, 245);

                // Create a background colored rectangle for the client that
                // has been clicked
                Rectangle wholeRect = e.RealBounds;

                // Fill in the background
                using (SolidBrush backBrush = new SolidBrush(startColor))
                {
                    e.Graphics.FillRectangle(backBrush, wholeRect);
                }

                // Create a one-pixel smaller one
                Rectangle fillRect = wholeRect;
                // Shrinks each side by one pixel. A 100x20 caption gets an inner 98x18 fill,
                // leaving a one-pixel border in startColor.
                fillRect.Inflate(-1, -1);

                // Get the brush required
                System.Drawing.Drawing2D.LinearGradientBrush fillBrush = null;

                switch (e.ObjectInfo.State)
                {
                    case ObjectState.Hot:
                        fillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(fillRect, normalColor, focusColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        break;

                    case ObjectState.Normal:
                        fillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(fillRect, normalColor, focusColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        break;

                    case ObjectState.Pressed:
                    default:
                        fillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(fillRect, normalColor, focusColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        break;
                }

                // Draw the inner rectangle
                try
                {
                    e.Graphics.FillRectangle(fillBrush, fillRect);
                }
                finally
                {
                    if (fillBrush != null)
                        fillBrush.Dispose();
                }

                // Write the text in black, centered
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    using (SolidBrush textBrush = new SolidBrush(Color.Black))
                    {
                        e.Graphics.DrawString(e.Caption, e.Appearance.Font, textBrush,
                                       fillRect, sf);
                    }
                }

                // Set the Handled flag on the event to true, so the Navigation Bar does not
                // try and paint the NavBarGroup.
                e.Handled = true;
            }
        }

    
        /// <summary>
        /// Add an IControlManager as another group on the Navigation Bar.
        /// </summary>
        /// <param name="manager">An IControlManager to be added as a group.</param>
        /// <returns>True if added, the false.</returns>
        public bool AddGroup(IControlManager manager)
        {
            // True for any non-null manager. The handler creates the group, and no duplicate check
            // happens here.
            bool added = false;
            if (manager != null)
            {
                _vallenoNavigationBarHandler.NewNavigationBar(this, manager);
                added = true;
            }
            return added;
        }

        /// <summary>
        /// Remove an IControlManager as another group on the Navigation Bar.
        /// </summary>
        /// <param name="manager">An IControlManager to be removed as a group.</param>
        /// <returns>True if removed, the false.</returns>
        public bool RemoveGroup(IControlManager manager)
        {
            bool removed = false;
            // Dictionary lookups reject null, so manager must not be null. The map entry is
            // dropped only when the group is still found by name; otherwise it stays and false is
            // returned.
            if (_managerToGroup.ContainsKey(manager))
            {
                NavBarGroup navBarGroup = _managerToGroup[manager];
                if (_vallenoNavBar.Groups[navBarGroup.Name] != null)
                {
                    _vallenoNavBar.Groups.Remove(navBarGroup);
                    _managerToGroup.Remove(manager);
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>
        /// Update an IControlManager on the Navigation Bar.
        /// </summary>
        /// <param name="manager">An IControlManager to be remove and added.</param>
        /// <returns>Return if it was updated.</returns>
        public bool UpdateGroup(IControlManager manager)
        {
            bool updated = false;

            // Only known managers are rebuilt through the handler. A later AddNavigationBarGroup
            // for the same manager reuses the mapped group.
            if (_managerToGroup.ContainsKey(manager))
            {
                NavBarGroup navBarGroup = _managerToGroup[manager];

                if (navBarGroup != null)
                {
                    _vallenoNavigationBarHandler.NewNavigationBar(this, manager);
                    updated = true;
                }
            }
            return updated;
        }

        /// <summary>
        /// Select a group to be active on the Navigation Bar.
        /// </summary>
        /// <param name="selectGroupManager">An IControlManager to be selected as active.</param>
        /// <returns>True if the group was successfully expanded.</returns>
        public bool SelectGroup(IControlManager selectGroupManager)
        {
            bool expanded = false;
            // Switches only when a group is active and the target is registered and differs from
            // it. An active IExplorerManager must allow losing focus, while other managers always
            // yield. Selecting the already active group returns false.
            if (_vallenoNavBar != null && _vallenoNavBar.ActiveGroup != null && selectGroupManager != null && _managerToGroup.ContainsKey(selectGroupManager))
            {
                IControlManager activeGroupManager = _vallenoNavBar.ActiveGroup.Tag as IControlManager;
                if (activeGroupManager != null && activeGroupManager != selectGroupManager)
                {
                    bool canChange = false;
                    IExplorerManager explorerManager = activeGroupManager as IExplorerManager;
                    if (explorerManager != null)
                    {
                        if (explorerManager.CanAutoLoseFocus) canChange = true;
                    }
                    else
                    {
                        canChange = true;
                    }
                    if (canChange)
                    {
                        _vallenoNavBar.ActiveGroup = _managerToGroup[selectGroupManager];
                        expanded = true;
                    }
                }
            }
            return expanded;
        }

        /// <summary>
        /// Add a user control to a new group control on the Navigation Window
        /// Proper Font, Style and adjustments will made by the Visual Form manager.
        /// </summary>
        /// <param name="userControl">User control to be added to a group</param>
        public void AddNavigationBarGroup(UserControl userControl)
        {
            // tempGroup holds a new group until a map or collection owns it, so the finally block
            // disposes it if an exception comes first.
            NavBarGroup navBarGroup = null;
            NavBarGroup tempGroup = null;
            if (userControl != null)
            {
                // Insert the group control at the specified position.
                _vallenoNavBar.SuspendLayout();
                try
                {
                    INavBarGroupable navBarGroupable = userControl as INavBarGroupable;
                    if (navBarGroupable != null)
                    {
                        if (!_managerToGroup.ContainsKey(navBarGroupable.GroupControlManager))
                        {
                            tempGroup = navBarGroup = new NavBarGroup();
                            navBarGroup.Caption = navBarGroupable.GroupCaptionName;
                            // The name doubles as the lookup key in Groups[...], so two groups
                            // with the same caption cannot be told apart.
                            navBarGroup.Name = navBarGroupable.GroupCaptionName;
                            navBarGroup.Tag = navBarGroupable.GroupControlManager;
                            _managerToGroup.Add(navBarGroupable.GroupControlManager, navBarGroup);
                            // From here the map references the group, so it is no longer disposed
                            // on failure.
                            tempGroup = null;
                            navBarGroupable.InitControl();
                        }
                        else
                        {
                            navBarGroup = _managerToGroup[navBarGroupable.GroupControlManager];
                        }
                    }
                    else
                        tempGroup = navBarGroup = new NavBarGroup();

                    _vallenoNavBar.Groups.Add(navBarGroup);
                    tempGroup = null;
                }
                finally
                {
                    if (tempGroup != null)
                        tempGroup.Dispose();
                }

                // Set the group style = ControlContainer so we can add the usercontrols
                navBarGroup.GroupStyle = NavBarGroupStyle.ControlContainer;

                // Set the position of the control so it fills the whole parent
                userControl.Font = this.Font;
                userControl.Dock = System.Windows.Forms.DockStyle.Fill;
                navBarGroup.ControlContainer.Controls.Add(userControl);

                // Set the PaintStyle
                _vallenoNavBar.PaintStyleName = _paintStyle;

                _vallenoNavBar.ResumeLayout();
            }
        }

        /// <summary>
        /// Set the first selected node of a current selected group.  This is useful when switching between applications.
        /// </summary>
        /// <param name="manager">The group manager to set the selected node for.</param>
        public bool SetFirstSelected(IControlManager manager)
        {
            // Searches only the active group, so an active group is required. The first matching
            // control whose SetCurrentSelection succeeds ends the search.
            foreach (Control control in _vallenoNavBar.ActiveGroup.ControlContainer.Controls)
            {
                INavBarGroupable navBarGroupable = control as INavBarGroupable;
                if (navBarGroupable != null && navBarGroupable.GroupControlManager == manager)
                    if (navBarGroupable.SetCurrentSelection()) return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the manager belongs to a group in the navigation bar.
        /// </summary>
        /// <param name="manager">A group manager to check on.</param>
        /// <returns>True if it has a group for the manager.</returns>
        public bool ContainsManager(IControlManager manager)
        {
            // Scans the controls in each group rather than the map. A mapped manager without a
            // groupable control is not found.
            foreach (NavBarGroup navBarGroup in _vallenoNavBar.Groups)
            {
                foreach (Control control in navBarGroup.ControlContainer.Controls)
                {
                    INavBarGroupable navBarGroupable = control as INavBarGroupable;
                    if (navBarGroupable != null && navBarGroupable.GroupControlManager == manager)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the group collection of the navigation bar
        /// </summary>
        public DevExpress.XtraNavBar.NavGroupCollection Groups
        {
            get
            {
                return _vallenoNavBar.Groups;
            }
        }

        /// <summary>
        /// Gets or sets the DockPanel that the navigation bar belongs to
        /// </summary>
        public DockPanel DockingPanel
        {
            get { return _dockingPanel; }
            set
            {
                // Only the first assignment counts, and it must not be null. Later sets, including
                // null, are ignored. The starting visibility is recorded so the change handler
                // compares against it.
                if (_dockingPanel == null)
                {
                    if (value == null) throw new System.ArgumentNullException("value");
                    _dockingPanel = value;
                    _dockVisibility = _dockingPanel.Visibility;
                    _dockingPanel.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(_dockingPanel_VisibilityChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the VisibilityChanged of the navigation bar
        /// </summary>
        public DockVisibility DockVisibility
        {
            get { return _dockVisibility; }
            set
            {
                // Requires DockingPanel to be set. The field is updated before the panel is
                // changed, so if the panel raises VisibilityChanged for this write, the handler
                // sees no change and does not notify the handler.
                _dockVisibility = value;
                if (_dockingPanel.Visibility != _dockVisibility)
                {
                    _dockingPanel.Visibility = _dockVisibility;
                }
            }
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
            _vallenoNavBar = new DevExpress.XtraNavBar.NavBarControl();
            ((System.ComponentModel.ISupportInitialize)_vallenoNavBar).BeginInit();
            SuspendLayout();
            // 
            // _vallenoNavBar
            // 
            _vallenoNavBar.ActiveGroup = null;
            _vallenoNavBar.ContentButtonHint = null;
            _vallenoNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
            _vallenoNavBar.Location = new System.Drawing.Point(0, 0);
            _vallenoNavBar.Name = "_vallenoNavBar";
            _vallenoNavBar.Size = new System.Drawing.Size(262, 267);
            _vallenoNavBar.TabIndex = 0;
            _vallenoNavBar.CustomDrawGroupCaption += new DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventHandler(_vallenoNavBar_CustomDrawGroupCaption);
            _vallenoNavBar.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(_vallenoNavBar_SelectedGroupChanged);
            // 
            // VallenoNavigationBar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_vallenoNavBar);
            Name = "VallenoNavBar";
            Size = new System.Drawing.Size(262, 267);
            ((System.ComponentModel.ISupportInitialize)_vallenoNavBar).EndInit();
            ResumeLayout(false);
        }
    }
}
