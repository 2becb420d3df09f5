using System;

namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class OpenTableDialog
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenTableDialog));
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.buttonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.lblPwd = new DevExpress.XtraEditors.LabelControl();
            this.lblLoginName = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonDisconnect = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupAuthentication = new DevExpress.XtraEditors.RadioGroup();
            this.panelAuthenticate = new DevExpress.XtraEditors.PanelControl();
            this.grpConnectUsing = new System.Windows.Forms.GroupBox();
            this.lblWindowsAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.lblSqlAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.panelDatabase = new DevExpress.XtraEditors.PanelControl();
            this.grpSelectDBAndTable = new System.Windows.Forms.GroupBox();
            this.spinEditRowLimit = new DevExpress.XtraEditors.SpinEdit();
            this.radioGroupRowNumber = new DevExpress.XtraEditors.RadioGroup();
            this.labelControlRow = new DevExpress.XtraEditors.LabelControl();
            this.panelConnection = new DevExpress.XtraEditors.PanelControl();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.lblServer = new DevExpress.XtraEditors.LabelControl();
            this.buttonServerBrowse = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAuthenticate)).BeginInit();
            this.panelAuthenticate.SuspendLayout();
            this.grpConnectUsing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDatabase)).BeginInit();
            this.panelDatabase.SuspendLayout();
            this.grpSelectDBAndTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRowLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRowNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConnection)).BeginInit();
            this.panelConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
            this.ilMain.Images.SetKeyName(0, "");
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.ButtonConnect);
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            // 
            // lblPwd
            // 
            resources.ApplyResources(this.lblPwd, "Label4");
            this.lblPwd.Name = "Label4";
            this.lblPwd.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelPassword);
            // 
            // lblLoginName
            // 
            resources.ApplyResources(this.lblLoginName, "Label3");
            this.lblLoginName.Name = "Label3";
            this.lblLoginName.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelUserLoginName);
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "Label2");
            this.lblDatabase.Name = "Label2";
            this.lblDatabase.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelDatabase);
            // 
            // textBoxUserName
            // 
            resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.ButtonCancel);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click_1);
            this.buttonOK.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.ButtonOk);
            // 
            // comboBoxDatabase
            // 
            resources.ApplyResources(this.comboBoxDatabase, "comboBoxDatabase");
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxDatabase.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabase_SelectedIndexChanged);
            // 
            // buttonDisconnect
            // 
            resources.ApplyResources(this.buttonDisconnect, "buttonDisconnect");
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            this.buttonDisconnect.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.ButtonDisconnect);
            // 
            // comboBoxTable
            // 
            resources.ApplyResources(this.comboBoxTable, "comboBoxTable");
            this.comboBoxTable.Name = "comboBoxTable";
            this.comboBoxTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxTable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged);
            // 
            // lblTable
            // 
            resources.ApplyResources(this.lblTable, "label7");
            this.lblTable.Name = "label7";
            this.lblTable.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelTable);
            // 
            // radioGroupAuthentication
            // 
            resources.ApplyResources(this.radioGroupAuthentication, "radioGroupAuthentication");
            this.radioGroupAuthentication.Name = "radioGroupAuthentication";
            this.radioGroupAuthentication.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupAuthentication.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAuthentication.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupAuthentication.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Windows authentication", "Windows authentication"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("SQL Server authentication", "SQL Server authentication")});
            this.radioGroupAuthentication.SelectedIndexChanged += new System.EventHandler(this.radioGroupAuthentication_SelectedIndexChanged);
            // 
            // panelAuthenticate
            // 
            this.panelAuthenticate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelAuthenticate.Appearance.Options.UseBackColor = true;
            this.panelAuthenticate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelAuthenticate.Controls.Add(this.grpConnectUsing);
            resources.ApplyResources(this.panelAuthenticate, "panelAuthenticate");
            this.panelAuthenticate.Name = "panelAuthenticate";
            // 
            // grpConnectUsing
            // 
            this.grpConnectUsing.BackColor = System.Drawing.Color.Transparent;
            this.grpConnectUsing.Controls.Add(this.radioGroupAuthentication);
            this.grpConnectUsing.Controls.Add(this.textBoxPassword);
            this.grpConnectUsing.Controls.Add(this.lblWindowsAuthentication);
            this.grpConnectUsing.Controls.Add(this.lblSqlAuthentication);
            this.grpConnectUsing.Controls.Add(this.lblLoginName);
            this.grpConnectUsing.Controls.Add(this.lblPwd);
            this.grpConnectUsing.Controls.Add(this.textBoxUserName);
            this.grpConnectUsing.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.grpConnectUsing, "groupBox1");
            this.grpConnectUsing.Name = "groupBox1";
            this.grpConnectUsing.TabStop = false;
            this.grpConnectUsing.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.GroupBoxConnectUsing);
            // 
            // lblWindowsAuthentication
            // 
            resources.ApplyResources(this.lblWindowsAuthentication, "labelControl2");
            this.lblWindowsAuthentication.Name = "labelControl2";
            this.lblWindowsAuthentication.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.RadioButtonUserWindowsLogin);
            // 
            // lblSqlAuthentication
            // 
            resources.ApplyResources(this.lblSqlAuthentication, "labelControl1");
            this.lblSqlAuthentication.Name = "labelControl1";
            this.lblSqlAuthentication.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.RadioButtonUserSqlPassword);
            // 
            // panelDatabase
            // 
            this.panelDatabase.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelDatabase.Appearance.Options.UseBackColor = true;
            this.panelDatabase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDatabase.Controls.Add(this.grpSelectDBAndTable);
            resources.ApplyResources(this.panelDatabase, "panelDatabase");
            this.panelDatabase.Name = "panelDatabase";
            // 
            // grpSelectDBAndTable
            // 
            this.grpSelectDBAndTable.Controls.Add(this.spinEditRowLimit);
            this.grpSelectDBAndTable.Controls.Add(this.lblDatabase);
            this.grpSelectDBAndTable.Controls.Add(this.radioGroupRowNumber);
            this.grpSelectDBAndTable.Controls.Add(this.comboBoxDatabase);
            this.grpSelectDBAndTable.Controls.Add(this.comboBoxTable);
            this.grpSelectDBAndTable.Controls.Add(this.labelControlRow);
            this.grpSelectDBAndTable.Controls.Add(this.lblTable);
            resources.ApplyResources(this.grpSelectDBAndTable, "groupBox3");
            this.grpSelectDBAndTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpSelectDBAndTable.Name = "groupBox3";
            this.grpSelectDBAndTable.TabStop = false;
            this.grpSelectDBAndTable.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.GroupBoxSelectDatabaseAndTable);
            // 
            // spinEditRowLimit
            // 
            resources.ApplyResources(this.spinEditRowLimit, "spinEditRowLimit");
            this.spinEditRowLimit.Name = "spinEditRowLimit";
            this.spinEditRowLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, null)});
            this.spinEditRowLimit.Properties.HideSelection = false;
            this.spinEditRowLimit.Properties.IsFloatValue = false;
            this.spinEditRowLimit.Properties.Mask.EditMask = resources.GetString("spinEditRowLimit.Properties.Mask.EditMask");
            // 
            // radioGroupRowNumber
            // 
            resources.ApplyResources(this.radioGroupRowNumber, "radioGroupRowNumber");
            this.radioGroupRowNumber.Name = "radioGroupRowNumber";
            this.radioGroupRowNumber.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupRowNumber.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupRowNumber.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupRowNumber.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Top")});
            this.radioGroupRowNumber.SelectedIndexChanged += new System.EventHandler(this.radioGroupRowNumber_SelectedIndexChanged);
            // 
            // labelControlRow
            // 
            resources.ApplyResources(this.labelControlRow, "labelControlRow");
            this.labelControlRow.Name = "labelControlRow";
            this.labelControlRow.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelRows);
            // 
            // panelConnection
            // 
            this.panelConnection.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelConnection.Appearance.Options.UseBackColor = true;
            this.panelConnection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConnection.Controls.Add(this.textBoxServer);
            this.panelConnection.Controls.Add(this.panelAuthenticate);
            this.panelConnection.Controls.Add(this.lblServer);
            this.panelConnection.Controls.Add(this.buttonServerBrowse);
            resources.ApplyResources(this.panelConnection, "panelConnection");
            this.panelConnection.Name = "panelConnection";
            // 
            // textBoxServer
            // 
            resources.ApplyResources(this.textBoxServer, "textBoxServer");
            this.textBoxServer.Name = "textBoxServer";
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "Label1");
            this.lblServer.Name = "Label1";
            this.lblServer.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.LabelServer);
            // 
            // buttonServerBrowse
            // 
            resources.ApplyResources(this.buttonServerBrowse, "buttonServerBrowse");
            this.buttonServerBrowse.Name = "buttonServerBrowse";
            this.buttonServerBrowse.Click += new System.EventHandler(this.buttonServerBrowse_Click);
            this.buttonServerBrowse.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.ButtonServerBrowse);
            // 
            // OpenTableDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelConnection);
            this.Controls.Add(this.panelDatabase);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonDisconnect);
            this.Name = "OpenTableDialog";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAuthenticate)).EndInit();
            this.panelAuthenticate.ResumeLayout(false);
            this.grpConnectUsing.ResumeLayout(false);
            this.grpConnectUsing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDatabase)).EndInit();
            this.panelDatabase.ResumeLayout(false);
            this.grpSelectDBAndTable.ResumeLayout(false);
            this.grpSelectDBAndTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRowLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRowNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConnection)).EndInit();
            this.panelConnection.ResumeLayout(false);
            this.panelConnection.PerformLayout();
            this.ResumeLayout(false);
            // 
            // Text
            // 
            this.Text = global::DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText((Enum)ETextResource.OpenTableDialogTitle);
        }
        #endregion //Windows Designer generated code

        internal System.Windows.Forms.ImageList ilMain;
        internal DevExpress.XtraEditors.SimpleButton buttonConnect;
        internal System.Windows.Forms.TextBox textBoxPassword;
        internal DevExpress.XtraEditors.LabelControl lblPwd;
        internal DevExpress.XtraEditors.LabelControl lblLoginName;
        internal DevExpress.XtraEditors.LabelControl lblDatabase;
        internal System.Windows.Forms.TextBox textBoxUserName;
        internal DevExpress.XtraEditors.SimpleButton buttonCancel;
        internal DevExpress.XtraEditors.SimpleButton buttonOK;
        internal DevExpress.XtraEditors.ComboBoxEdit comboBoxDatabase;
        internal DevExpress.XtraEditors.SimpleButton buttonDisconnect;
        internal DevExpress.XtraEditors.ComboBoxEdit comboBoxTable;
        internal DevExpress.XtraEditors.LabelControl lblTable;
        private DevExpress.XtraEditors.RadioGroup radioGroupAuthentication;
        private DevExpress.XtraEditors.PanelControl panelAuthenticate;
        private DevExpress.XtraEditors.PanelControl panelDatabase;
        private DevExpress.XtraEditors.PanelControl panelConnection;
        private DevExpress.XtraEditors.SpinEdit spinEditRowLimit;
        internal System.Windows.Forms.TextBox textBoxServer;
        internal DevExpress.XtraEditors.SimpleButton buttonServerBrowse;
        internal DevExpress.XtraEditors.LabelControl lblServer;
        internal DevExpress.XtraEditors.LabelControl labelControlRow;
        private DevExpress.XtraEditors.RadioGroup radioGroupRowNumber;
        private System.Windows.Forms.GroupBox grpSelectDBAndTable;
        private System.Windows.Forms.GroupBox grpConnectUsing;
        internal DevExpress.XtraEditors.LabelControl lblWindowsAuthentication;
        internal DevExpress.XtraEditors.LabelControl lblSqlAuthentication;
    }
}
