namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ServerBrowseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelDomain = new DevExpress.XtraEditors.LabelControl();
            this._comboDomain = new DevExpress.XtraEditors.ComboBoxEdit();
            this._buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this._labelServers = new DevExpress.XtraEditors.LabelControl();
            this._listServers = new DevExpress.XtraEditors.ListBoxControl();
            this._buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelDomain
            // 
            this._labelDomain.Location = new System.Drawing.Point(12, 15);
            this._labelDomain.Name = "_labelDomain";
            this._labelDomain.TabIndex = 0;
            this._labelDomain.Text = "Domain:";
            // 
            // _comboDomain
            // 
            this._comboDomain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboDomain.Location = new System.Drawing.Point(72, 12);
            this._comboDomain.Name = "_comboDomain";
            this._comboDomain.Size = new System.Drawing.Size(197, 21);
            this._comboDomain.TabIndex = 1;
            this._comboDomain.SelectedIndexChanged += new System.EventHandler(this._comboDomain_SelectedIndexChanged);
            // 
            // _buttonRefresh
            // 
            this._buttonRefresh.Location = new System.Drawing.Point(275, 11);
            this._buttonRefresh.Name = "_buttonRefresh";
            this._buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this._buttonRefresh.TabIndex = 2;
            this._buttonRefresh.Text = "Refresh";
            this._buttonRefresh.Click += new System.EventHandler(this._buttonRefresh_Click);
            // 
            // _labelServers
            // 
            this._labelServers.Location = new System.Drawing.Point(12, 44);
            this._labelServers.Name = "_labelServers";
            this._labelServers.TabIndex = 3;
            this._labelServers.Text = "Server:";
            // 
            // _listServers
            // 
            this._listServers.Location = new System.Drawing.Point(12, 62);
            this._listServers.Name = "_listServers";
            this._listServers.Size = new System.Drawing.Size(338, 180);
            this._listServers.TabIndex = 4;
            this._listServers.SelectedIndexChanged += new System.EventHandler(this._listServers_SelectedIndexChanged);
            this._listServers.DoubleClick += new System.EventHandler(this._listServers_DoubleClick);
            // 
            // _buttonOK
            // 
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Enabled = false;
            this._buttonOK.Location = new System.Drawing.Point(194, 254);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 5;
            this._buttonOK.Text = "OK";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(275, 254);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 6;
            this._buttonCancel.Text = "Cancel";
            // 
            // ServerBrowseDialog
            // 
            this.AcceptButton = this._buttonOK;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(362, 289);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._listServers);
            this.Controls.Add(this._labelServers);
            this.Controls.Add(this._buttonRefresh);
            this.Controls.Add(this._comboDomain);
            this.Controls.Add(this._labelDomain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ServerBrowseDialog";
            this.Text = "Browse for Server";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelDomain;
        private DevExpress.XtraEditors.ComboBoxEdit _comboDomain;
        private DevExpress.XtraEditors.SimpleButton _buttonRefresh;
        private DevExpress.XtraEditors.LabelControl _labelServers;
        private DevExpress.XtraEditors.ListBoxControl _listServers;
        private DevExpress.XtraEditors.SimpleButton _buttonOK;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
