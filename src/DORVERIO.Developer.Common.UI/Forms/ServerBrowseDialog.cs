using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Lets the user pick a SQL Server: choose a domain, then one of the servers the handler finds in it.
    /// </summary>
    public partial class ServerBrowseDialog : BaseForm, IServerBrowseDialogView
    {
        private readonly IServerBrowseDialogHandler _handler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handler">Handler that loads the domain and server names.</param>
        public ServerBrowseDialog(IServerBrowseDialogHandler handler)
        {
            InitializeComponent();
            _handler = handler;
            ApplyResources();
        }

        /// <summary>
        /// Gets the chosen server.
        /// </summary>
        public string ServerName
        {
            get { return _listServers.SelectedItem as string ?? String.Empty; }
        }

        #region IServerBrowseDialogView Members

        /// <summary>
        /// Sets the domain names to choose from.
        /// </summary>
        public ICollection<string> Domains
        {
            set
            {
                _comboDomain.Properties.Items.Clear();
                if (value == null) return;
                foreach (string domain in value)
                {
                    _comboDomain.Properties.Items.Add(domain);
                }
                if (_comboDomain.Properties.Items.Count > 0 && _comboDomain.SelectedIndex < 0)
                {
                    _comboDomain.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Sets the servers of the chosen domain.
        /// </summary>
        public ICollection<string> Servers
        {
            set
            {
                _listServers.Items.Clear();
                if (value != null)
                {
                    foreach (string server in value)
                    {
                        _listServers.Items.Add(server);
                    }
                }
                UpdateButtons();
            }
        }

        /// <summary>
        /// Gets the chosen domain.
        /// </summary>
        public string DomainName
        {
            get { return _comboDomain.Text; }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            LoadWithWaitCursor(_handler.LoadDomains);
        }

        private void _comboDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadServers();
        }

        private void _buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        private void LoadServers()
        {
            _listServers.Items.Clear();
            UpdateButtons();
            if (String.IsNullOrEmpty(DomainName)) return;
            LoadWithWaitCursor(_handler.LoadServers);
        }

        private void LoadWithWaitCursor(Func<IServerBrowseDialogView, bool> load)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                load(this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void _listServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void _listServers_DoubleClick(object sender, EventArgs e)
        {
            if (_listServers.SelectedItem == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UpdateButtons()
        {
            _buttonOK.Enabled = _listServers.SelectedItem != null;
        }

        private void ApplyResources()
        {
            _labelServers.Text = LabelText(ETextResource.LabelServer, _labelServers.Text);
            _buttonOK.Text = LabelText(ETextResource.ButtonOk, _buttonOK.Text);
            _buttonCancel.Text = LabelText(ETextResource.ButtonCancel, _buttonCancel.Text);
            Text = LabelText(ETextResource.ButtonServerBrowse, Text);
        }
    }
}
