using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;


namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// A preference group to provide parts to form the communications between the client application and the running DORVERIO server.
    /// This would pertain to choosing of the server machine itself, and informing the requesting application of that DORVERIO server machine
    /// and its database contents.
    /// </summary>
    /// <remarks>
    /// This needed to be a base class in order that its proper inheritance structure could propagate instances for a TABLE (and 
    /// not just a database only), and it needed to also be a IM framework preference group. so this class is best described as a 
    /// 'pseudo' multiple inheritance class. 
    /// </remarks>
    public class CommunicationGroup : PreferencesGroupBase, IPreferenceGroup, IOpenTableDialogView, IDatabaseConnectable, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the CommunicationGroup class.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="presenter"></param>
        /// <remarks>The guid Id identifies this class as unique when persisted into the system registery.</remarks>
        public CommunicationGroup(IDatabaseCommunicationHandler handler, IOpenTableDialogHandler presenter)
        {
            _handler = handler;
            _presenter = presenter;
            // Saved state is identified in the registry by this value, so a new value would
            // separate this group from what was saved under the old one.
            Id = new Guid("{93C678F5-9DCC-4464-A6F5-9778F470ED9D}"); // Do not change.
        }

        /// <summary>
        /// Gets the preference group's caption.
        /// </summary>
        /// <value></value>
        /// <remarks>CanRead: True, CanWrite: True</remarks>
        public string Caption
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.Tab_GroupComm);
            }
        }

        /// <summary>
        /// Renders the preference group using the supplied Category as the parent container by imbedding objects such as simple buttons.
        /// </summary>
        /// <param name="groupControl"></param>
        /// <remarks>RenderGroup is called as a response to RenderPages in the framework class PreferencesPageBase.</remarks>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null) throw new ArgumentNullException("groupControl");

            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font; // Major Hack
                groupControl.AppearanceGroup.Options.UseFont = true;
            }
            // Horizontal layout places the server edit and the browse button on one row.
            // Everything added after the switch to vertical stacks below them.
            groupControl.DefaultLayoutType = LayoutType.Horizontal;

            // RenderGroup can run more than once, so the previous server edit is disposed before a
            // new one replaces it.
            if (_textServerName != null)
            {
                _textServerName.Dispose();
            }
            _textServerName = new TextEdit();
            _textServerName.StyleController = groupControl.Owner as IStyleController;
            _textServerName.TabIndex = 0;
            _textServerName.Text = _handler.ServerName;
            groupControl.AddItem(ResourceService.GetLabelText(ETextResource.SrvConn_ServerName), _textServerName);
            // Subscribed only after Text is set. EnableItems reads the radio group and the other
            // edits, and those do not exist yet at this point.
            _textServerName.TextChanged += _textServerName_EditValueChanged;

            // This must run while the layout is still horizontal to land beside the server edit.
            MakeButton(groupControl);

            groupControl.DefaultLayoutType = LayoutType.Vertical;
            // Order matters here. The authentication group uses the server edit's height, and
            // EnableItems must run last, once every edit it reads exists.
            AddAuthentication(groupControl);
            AddUserName(groupControl);
            AddPassword(groupControl);
            AddConnectionAbility(groupControl);
            AddDatabase(groupControl);
            EnableItems();
        }

        /// <summary>
        /// Adds the authentication choice between automatic and manual server log on.
        /// </summary>
        /// <remarks></remarks>
        private void AddAuthentication(LayoutControlGroup groupControl)
        {
            _radAuthentication = new RadioGroup();
            _groupAuthenticate = new GroupControl();
            _groupAuthenticate.Text = ResourceService.GetLabelText(ETextResource.SrvConn_ServerLogOn);
            RadioGroupItem rg1 = new RadioGroupItem();
            rg1.Description = ResourceService.GetLabelText(ETextResource.SrvConn_ServerAuthenticationAuto);
            _radAuthentication.Properties.Items.Add(rg1);
            rg1 = new RadioGroupItem();
            rg1.Description = ResourceService.GetLabelText(ETextResource.SrvConn_ServerAuthenticationManual);
            _radAuthentication.Properties.Items.Add(rg1);
            // A group box one edit high serves as a section header. A width of 0 leaves the width
            // unconstrained.
            _groupAuthenticate.MinimumSize = new Size(0, _textServerName.Height);
            _groupAuthenticate.MaximumSize = new Size(0, _textServerName.Height);
            LayoutControlItem liButton = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.SrvConn_ServerAuthenticationAuto), _groupAuthenticate);
            liButton.TextVisible = false;
            liButton.TextLocation = Locations.Top;
            LayoutControlItem lc = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.SrvConn_ServerAuthenticationAuto), _radAuthentication);
            lc.TextVisible = false;
            // Fixed at 400 pixels wide and three edit heights tall. With 20-pixel edits, this
            // gives 60 pixels for the two choices.
            _radAuthentication.MaximumSize = new Size(400, 3 * _textServerName.Height);
            _radAuthentication.MinimumSize = new Size(400, 3 * _textServerName.Height);
            // Set before the change handler is attached. EnableItems would otherwise read the user
            // name and password edits before they are created.
            IsAuthentic = _handler.DefaultAuthentication;
            _radAuthentication.SelectedIndexChanged += _radAuthentication_SelectedIndexChanged;
        }

        /// <summary>
        /// Adds the User name edit.
        /// </summary>
        /// <param name="groupControl"></param>
        private void AddUserName(LayoutControlGroup groupControl)
        {
            if (_textUserName != null)
            {
                _textUserName.Dispose();
            }
            _textUserName = new TextEdit();
            _textUserName.StyleController = groupControl.Owner as IStyleController;
            _textUserName.Text = _handler.DefaultUserName;
            // Attached after the default text is loaded. Loading it would otherwise call
            // EnableItems before the password edit exists, and would clear the database list.
            _textUserName.TextChanged += _textUserName_TextChanged;

            LayoutControlItem lci = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Login_LabelUser), _textUserName);
            lci.TextLocation = Locations.Left;
        }

        /// <summary>
        /// Adds the Password edit.
        /// </summary>
        /// <param name="groupControl"></param>
        private void AddPassword(LayoutControlGroup groupControl)
        {
            if (_textPassword != null)
            {
                _textPassword.Dispose();
            }
            _textPassword = new TextEdit();
            _textPassword.Properties.PasswordChar = '*';
            _textPassword.StyleController = groupControl.Owner as IStyleController;
            _textPassword.Text = _handler.DefaultPassword;
            // Attached after the default is loaded, for the same reason as the user name edit.
            _textPassword.TextChanged += new EventHandler(_textPassword_TextChanged);

            LayoutControlItem lci = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Login_LabelPassword), _textPassword);
            lci.TextLocation = Locations.Left;
        }

        /// <summary>
        /// Adds hte connect. 
        /// </summary>
        /// <param name="groupControl"></param>
        private void AddConnectionAbility(LayoutControlGroup groupControl)
        {
            _groupConnect = new GroupControl();
            if (_btnConnect != null)
            {
                _btnConnect.Dispose();
            }
            _btnConnect = new SimpleButton();
            _btnDisconnect = new SimpleButton();
            _btnConnect.Text = ResourceService.GetLabelText(ETextResource.SrvConn_Connect);
            _btnDisconnect.Text = ResourceService.GetLabelText(ETextResource.SrvConn_Disconnect);

            LayoutControlItem lc;
            // Ownership passes to the layout item. The local is set to null once handed over, so
            // the finally block disposes the panel only if setup threw first.
            Panel thePanel = new Panel();
            try
            {
                // The panel is fixed to one button height. Each 100-wide button is docked right,
                // so the pair sits at the panel's right edge.
                thePanel.MinimumSize = new Size(0, _btnConnect.Height);
                thePanel.MaximumSize = new Size(0, _btnConnect.Height);
                thePanel.Controls.Add(_btnConnect); _btnConnect.Dock = DockStyle.Right; _btnConnect.Width = 100;
                thePanel.Controls.Add(_btnDisconnect); _btnDisconnect.Dock = DockStyle.Right; _btnDisconnect.Width = 100;
                lc = groupControl.AddItem();
                lc.Control = thePanel;
                thePanel = null;
            }
            finally
            {
                if (thePanel != null) thePanel.Dispose();
            }
            // Disconnect starts disabled and is enabled only after a successful connect.
            _btnDisconnect.Enabled = false;
            lc.TextLocation = Locations.Right;
            lc.TextVisible = false;
            _btnConnect.Click += _btnConnect_Click;
            _btnDisconnect.Click += _btnDisconnect_Click;
        }


        /// <summary>
        /// Adds a button that will browse the server and return the server's name.
        /// </summary>
        /// <remarks></remarks>
        private void MakeButton(LayoutControlGroup groupControl)
        {
            _btnServerBrowser = new SimpleButton();
            _btnServerBrowser.Text = ResourceService.GetLabelText(ETextResource.SrvConn_ServerBrowse);
            _btnServerBrowser.Click += _btnServerBrowse_Click;
            _btnServerBrowser.TabIndex = 1;
            LayoutControlItem lci = groupControl.AddItem();
            lci.TextVisible = false;
            lci.Control = _btnServerBrowser;
        }

        /// <summary>
        /// Adds the database combo box and captions it to the group.
        /// </summary>
        /// <param name="groupControl"></param>
        /// <remarks></remarks>
        private void AddDatabase(LayoutControlGroup groupControl)
        {
            _groupDatabase = new GroupControl();
            if (_comboDB != null)
            {
                _comboDB.Dispose();
            }
            _comboDB = new ComboBoxEdit();
            _comboDB.TabIndex = 1;
            // The text part is hidden, so a database can only be picked from the list, not typed.
            _comboDB.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            _comboDB.StyleController = groupControl.Owner as IStyleController;
            // The saved name is shown before any list is loaded. IsConnected later keeps it only
            // if the server lists it.
            _comboDB.EditValue = _handler.DatabaseName;

            _groupDatabase.MinimumSize = new Size(0, _textServerName.Height);
            _groupDatabase.MaximumSize = new Size(0, _textServerName.Height);
            LayoutControlItem lci = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Tab_GroupComm), _groupDatabase);
            lci.TextVisible = false;
            lci.TextLocation = Locations.Top;

            LayoutControlItem lcg = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.Login_LabelDatabase), _comboDB);
            _groupDatabase.Text = ResourceService.GetLabelText(ETextResource.Tab_GroupComm);
            lcg.TextLocation = Locations.Left;
        }

        /// <summary>
        /// Property Presenter <see cref="IOpenTableDialogHandler"/> the current framework.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public IOpenTableDialogHandler Presenter
        {
            get
            {
                return _presenter;
            }
            set
            {
                _presenter = value;
            }
        }

        /// <summary>
        /// Property Databases the databases in the current database system.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public ICollection<string> Databases
        {
            set
            {
                // A null argument throws before clearing, so the current list survives.
                if (value == null) throw new ArgumentNullException("value");

                _comboDB.Properties.Items.Clear();
                // Blanked after the refill. IsConnected restores the name if it is still present.
                _comboDB.EditValue = string.Empty;
                foreach (string item in value)
                {
                    _comboDB.Properties.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Property Tables the tables in the current database.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public ICollection<IDatabaseTableEntry> Tables
        {
            // Table lists are ignored. This group offers a database choice only, and TableName and
            // TableOwner always return empty strings.
            set
            {

            }
        }

        /// <summary>
        /// Property ServerName the server name participating in the database system.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string ServerName
        {
            get
            {
                return _textServerName.Text;
            }
            set
            {
                _textServerName.Text = value;
            }
        }

        /// <summary>
        /// Property DatabaseName the name of the database.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string DatabaseName
        {
            get
            {
                // A null edit value becomes an empty string, so SaveState always compares strings.
                if (_comboDB.EditValue == null) return string.Empty;
                return _comboDB.EditValue.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// Property TableName the table being reference into the database.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string TableName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Property TableOwner the database table's owner.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string TableOwner
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Property UserName the server's authentication user name.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string UserName
        {
            get
            {
                return _textUserName.Text;
            }
            set
            {
            }
        }

        /// <summary>
        /// Property Password the server's authentication password.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string Password
        {
            get
            {
                return _textPassword.Text;
            }
            set
            {
            }
        }

        /// <summary>
        /// Property IsIntegratedAuthentication TRUE if security is inherited by the OS security system, FALSE 
        /// for database user and password authentication.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public bool IsIntegratedAuthentication
        {
            get { return IsAuthentic; }
            set
            {
            }
        }

        // Widget event braches follow

        /// <summary>
        /// Called by the framework when the user wishes to browse for server instances on the local subnet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _btnServerBrowse_Click(object sender, EventArgs e)
        {
            // Enabling is refreshed only when browsing reports success.
            if (_presenter.BrowseForServer(this)) EnableItems();
        }

        /// <summary>
        /// Called by the framework whenever the widget detects a change to the authentication method via radio buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _radAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableItems();
        }

        /// <summary>
        /// Called by the framework whenever the user presses the connect button.
        /// Will determine if there is a connection to the database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _btnConnect_Click(object sender, EventArgs e)
        {
            // Reading IsConnected reloads the database list through the presenter, so it is read
            // once here.
            if (IsConnected)
            {
                _btnDisconnect.Enabled = true;
                _btnConnect.Enabled = false;
                // Authentication mode is locked while connected and unlocked again by Disconnect.
                _radAuthentication.Enabled = false;
                _comboDB.Enabled = true;
                _textUserName.Focus();
            }
        }

        /// <summary>
        /// Called by the framework whenever the user presses the disconnect button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _btnDisconnect_Click(object sender, EventArgs e)
        {
            // Disconnect only clears the flag and resets the buttons. The database list stays as
            // loaded.
            _databaseStatus = false;
            {
                _btnConnect.Enabled = true;
                _btnDisconnect.Enabled = false;
                _radAuthentication.Enabled = true;
                _comboDB.Enabled = false;
            }
        }

        /// <summary>
        /// Called by the framework whenever the user changes the user name edit text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _textUserName_TextChanged(object sender, EventArgs e)
        {
            EnableItems();
            // The list came from the old credentials, so any user name edit empties it.
            _comboDB.Properties.Items.Clear();
        }

        /// <summary>
        /// Called by the framework whenever the user changes the password edit text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _textPassword_TextChanged(object sender, EventArgs e)
        {
            EnableItems();
        }

        /// <summary>
        /// Called by the framework whenever there is a change to the server edit text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void _textServerName_EditValueChanged(object sender, EventArgs e)
        {
            EnableItems();
            // Any server name edit empties the list, since it was loaded from the old server.
            _comboDB.Properties.Items.Clear();
        }

        // Propagation support members follow

        /// <summary>
        /// Property IsAuthentic TRUE if user credentials are to be attained from the server.
        /// </summary>
        /// <remarks></remarks>
        public bool IsAuthentic
        {
            get
            {
                // Index 0 is automatic log on. The setter maps true to 0 and false to 1.
                return _radAuthentication.SelectedIndex == 0;
            }
            set
            {
                _radAuthentication.SelectedIndex = value ? 0 : 1;
            }
        }

        // State enabling & disabling support members follow

        /// <summary>
        /// Called by the framework to enable and disable the several items loaded into the widget.
        /// </summary>
        /// <remarks></remarks>
        private void EnableItems()
        {
            if (_radAuthentication.SelectedIndex == 0)
            {
                _textUserName.Enabled = false;
                _textPassword.Enabled = false;
                // Automatic log on needs only a server name.
                _btnConnect.Enabled = !String.IsNullOrEmpty(_textServerName.Text);
            }
            else
            {
                _textUserName.Enabled = true;
                _textPassword.Enabled = true;
                // Manual log on needs all three fields, so an empty password keeps Connect
                // disabled.
                _btnConnect.Enabled = !String.IsNullOrEmpty(_textUserName.Text) &&
                    !String.IsNullOrEmpty(_textPassword.Text) &&
                    !String.IsNullOrEmpty(_textServerName.Text);
            }
        }

        /// <summary>
        /// Determines if a connection exists to the named server and database.
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        private bool IsConnected
        {
            get
            {
                // A getter with side effects: every read queries the server and overwrites
                // _databaseStatus.
                _databaseStatus = _presenter.LoadDatabases(this);
                if (_databaseStatus)
                {
                    string dbName = this.DatabaseName;
                    // Falls back to the stored name when the combo is blank, for example after the
                    // Databases setter emptied it.
                    if (string.IsNullOrEmpty(dbName)) dbName = _handler.DatabaseName;
                    _btnConnect.Enabled = true;
                    _btnDisconnect.Enabled = true;
                    if (!_comboDB.Properties.Items.Contains(dbName))
                    {
                        _comboDB.EditValue = string.Empty;
                    }
                    else
                    {
                        _comboDB.EditValue = dbName;
                    }
                }
                return _databaseStatus;
            }
        }

        /// <summary>
        /// Saves the Preferences Group's state into the supplied IDictionary.
        /// </summary>
        /// <param name="stateContainer"></param>
        /// <remarks>SaveState is called as a result of the user issuing a 'commit'.</remarks>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");

            // Cleared first so the container holds only values that differ from the handler's.
            // Unchanged fields are absent, and Commit leaves them alone.
            stateContainer.Clear();
            if (_textServerName.Text != _handler.ServerName)
            {
                // Commit looks entries up by the enum name, for example "ServerName", so each
                // entry must be stored under that key.
                SaveState(stateContainer, States.ServerName, _textServerName.Text);
            }
            if (_handler.DefaultAuthentication != this.IsAuthentic)
            {
                SaveState(stateContainer, States.Authentication, this.IsAuthentic);
            }
            if (_textUserName.Text != _handler.DefaultUserName)
            {
                SaveState(stateContainer, States.UserName, _textUserName.Text);
            }
            if (_textPassword.Text != _handler.DefaultPassword)
            {
                SaveState(stateContainer, States.Password, _textPassword.Text);
            }
            if (this.DatabaseName != _handler.DatabaseName)
            {
                SaveState(stateContainer, States.DatabaseName, this.DatabaseName);
            }
        }

        /// <summary>
        /// Used to commit the state of this preference group to persistant storage.
        /// </summary>
        /// <param name="savedState"></param>
        /// <remarks>Commit is called as a result of the user issuing a 'Commit'.</remarks>
        public void Commit(IDictionary<string, object> savedState)
        {
            // Only keys present are applied. Authentication must hold a bool and the rest strings,
            // otherwise the cast throws InvalidCastException.
            if (savedState == null) throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.ServerName.ToString()))
            {
                _handler.ServerName = (string)(savedState[States.ServerName.ToString()]);
            }
            if (savedState.ContainsKey(States.Authentication.ToString()))
            {
                _handler.DefaultAuthentication = (bool)(savedState[States.Authentication.ToString()]);
            }
            if (savedState.ContainsKey(States.UserName.ToString()))
            {
                _handler.DefaultUserName = (string)(savedState[States.UserName.ToString()]);
            }
            if (savedState.ContainsKey(States.Password.ToString()))
            {
                _handler.DefaultPassword = (string)(savedState[States.Password.ToString()]);
            }
            if (savedState.ContainsKey(States.DatabaseName.ToString()))
            {
                _handler.DatabaseName = (string)(savedState[States.DatabaseName.ToString()]);
            }
        }

        //==
        // State support for serializing an instance of this preference group follows.

        enum States
        {
            /// <summary>
            /// Member names become dictionary keys through ToString, so renaming a member changes
            /// the stored key. The numeric values are not used here.
            /// </summary>
            ServerName = 0,
            Authentication = 1,
            DatabaseName = 2,
            UserName = 3,
            Password = 4,
        }

        // Local members follow

        RadioGroup _radAuthentication;
        GroupControl _groupAuthenticate;
        GroupControl _groupDatabase;
        GroupControl _groupConnect;
        SimpleButton _btnServerBrowser;
        TextEdit _textServerName;
        TextEdit _textUserName;
        TextEdit _textPassword;
        bool _databaseStatus;
        SimpleButton _btnConnect;
        SimpleButton _btnDisconnect;
        ComboBoxEdit _comboDB;
        private IDatabaseCommunicationHandler _handler;
        IOpenTableDialogHandler _presenter;
        private bool disposed_ = false;

        /// <summary>
        /// The flag is set first so a repeated call does nothing. Controls are released only when
        /// disposing is true, since during finalization they may already be finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (_radAuthentication != null)
                    {
                        _radAuthentication.Dispose();
                        _radAuthentication = null;
                    }
                    if (_groupAuthenticate != null)
                    {
                        _groupAuthenticate.Dispose();
                        _groupAuthenticate = null;
                    }
                    if (_groupDatabase != null)
                    {
                        _groupDatabase.Dispose();
                        _groupDatabase = null;
                    }
                    if (_groupConnect != null)
                    {
                        _groupConnect.Dispose();
                        _groupConnect = null;
                    }
                    if (_textServerName != null)
                    {
                        _textServerName.Dispose();
                        _textServerName = null;
                    }
                    if (_textUserName != null)
                    {
                        _textUserName.Dispose();
                        _textUserName = null;
                    }
                    if (_textPassword != null)
                    {
                        _textPassword.Dispose();
                        _textPassword = null;
                    }
                    if (_btnServerBrowser != null)
                    {
                        _btnServerBrowser.Dispose();
                        _btnServerBrowser = null;
                    }
                    if (_btnConnect != null)
                    {
                        _btnConnect.Dispose();
                        _btnConnect = null;
                    }
                    if (_btnDisconnect != null)
                    {
                        _btnDisconnect.Dispose();
                        _btnDisconnect = null;
                    }
                    if (_comboDB != null)
                    {
                        _comboDB.Dispose();
                        _comboDB = null;
                    }
                }
            }
        }

        /// <summary>
        /// Classfull implementation of the IDisposibleInterface.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Managed cleanup is done, so the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor  to ensure resources are released when the form is destroyed.
        /// </summary>
        ~CommunicationGroup()
        {
            // Passes false so no control is touched from the finalizer thread.
            Dispose(false);
        }
    }
}
