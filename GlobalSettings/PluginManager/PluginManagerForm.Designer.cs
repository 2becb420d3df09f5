namespace GlobalSettings.PluginManager
{
    partial class PluginManagerForm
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
            this._listViewPlugins = new System.Windows.Forms.ListView();
            this._columnName = new System.Windows.Forms.ColumnHeader();
            this._columnVersion = new System.Windows.Forms.ColumnHeader();
            this._columnDescription = new System.Windows.Forms.ColumnHeader();
            this._labelFolder = new DevExpress.XtraEditors.LabelControl();
            this._buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _listViewPlugins
            // 
            this._listViewPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listViewPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._columnName,
            this._columnVersion,
            this._columnDescription});
            this._listViewPlugins.FullRowSelect = true;
            this._listViewPlugins.HideSelection = false;
            this._listViewPlugins.Location = new System.Drawing.Point(12, 12);
            this._listViewPlugins.MultiSelect = false;
            this._listViewPlugins.Name = "_listViewPlugins";
            this._listViewPlugins.Size = new System.Drawing.Size(520, 200);
            this._listViewPlugins.TabIndex = 0;
            this._listViewPlugins.UseCompatibleStateImageBehavior = false;
            this._listViewPlugins.View = System.Windows.Forms.View.Details;
            // 
            // _columnName
            // 
            this._columnName.Text = "Name";
            this._columnName.Width = 150;
            // 
            // _columnVersion
            // 
            this._columnVersion.Text = "Version";
            this._columnVersion.Width = 80;
            // 
            // _columnDescription
            // 
            this._columnDescription.Text = "Description";
            this._columnDescription.Width = 280;
            // 
            // _labelFolder
            // 
            this._labelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelFolder.AutoSize = false;
            this._labelFolder.Location = new System.Drawing.Point(12, 222);
            this._labelFolder.Name = "_labelFolder";
            this._labelFolder.Size = new System.Drawing.Size(424, 20);
            this._labelFolder.TabIndex = 1;
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonClose.Location = new System.Drawing.Point(442, 220);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(90, 23);
            this._buttonClose.TabIndex = 2;
            this._buttonClose.Text = "Close";
            // 
            // PluginManagerForm
            // 
            this.AcceptButton = this._buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonClose;
            this.ClientSize = new System.Drawing.Size(544, 255);
            this.Controls.Add(this._buttonClose);
            this.Controls.Add(this._labelFolder);
            this.Controls.Add(this._listViewPlugins);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "PluginManagerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Plug-in Manager";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView _listViewPlugins;
        private System.Windows.Forms.ColumnHeader _columnName;
        private System.Windows.Forms.ColumnHeader _columnVersion;
        private System.Windows.Forms.ColumnHeader _columnDescription;
        private DevExpress.XtraEditors.LabelControl _labelFolder;
        private DevExpress.XtraEditors.SimpleButton _buttonClose;
    }
}
