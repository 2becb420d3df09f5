namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ConfirmationDialog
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
            this._labelMessage = new DevExpress.XtraEditors.LabelControl();
            this._buttonYes = new DevExpress.XtraEditors.SimpleButton();
            this._buttonYesToAll = new DevExpress.XtraEditors.SimpleButton();
            this._buttonNo = new DevExpress.XtraEditors.SimpleButton();
            this._buttonNoToAll = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelMessage
            // 
            this._labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelMessage.Location = new System.Drawing.Point(12, 12);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(390, 70);
            this._labelMessage.TabIndex = 0;
            // 
            // _buttonYes
            // 
            this._buttonYes.Location = new System.Drawing.Point(84, 94);
            this._buttonYes.Name = "_buttonYes";
            this._buttonYes.Size = new System.Drawing.Size(75, 23);
            this._buttonYes.TabIndex = 1;
            this._buttonYes.Text = "Yes";
            this._buttonYes.Click += new System.EventHandler(this._buttonYes_Click);
            // 
            // _buttonYesToAll
            // 
            this._buttonYesToAll.Location = new System.Drawing.Point(165, 94);
            this._buttonYesToAll.Name = "_buttonYesToAll";
            this._buttonYesToAll.Size = new System.Drawing.Size(75, 23);
            this._buttonYesToAll.TabIndex = 2;
            this._buttonYesToAll.Text = "Yes to all";
            this._buttonYesToAll.Click += new System.EventHandler(this._buttonYesToAll_Click);
            // 
            // _buttonNo
            // 
            this._buttonNo.Location = new System.Drawing.Point(246, 94);
            this._buttonNo.Name = "_buttonNo";
            this._buttonNo.Size = new System.Drawing.Size(75, 23);
            this._buttonNo.TabIndex = 3;
            this._buttonNo.Text = "No";
            this._buttonNo.Click += new System.EventHandler(this._buttonNo_Click);
            // 
            // _buttonNoToAll
            // 
            this._buttonNoToAll.Location = new System.Drawing.Point(327, 94);
            this._buttonNoToAll.Name = "_buttonNoToAll";
            this._buttonNoToAll.Size = new System.Drawing.Size(75, 23);
            this._buttonNoToAll.TabIndex = 4;
            this._buttonNoToAll.Text = "No to all";
            this._buttonNoToAll.Click += new System.EventHandler(this._buttonNoToAll_Click);
            // 
            // ConfirmationDialog
            // 
            this.AcceptButton = this._buttonYes;
            this.ClientSize = new System.Drawing.Size(414, 129);
            this.Controls.Add(this._buttonNoToAll);
            this.Controls.Add(this._buttonNo);
            this.Controls.Add(this._buttonYesToAll);
            this.Controls.Add(this._buttonYes);
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ConfirmationDialog";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelMessage;
        private DevExpress.XtraEditors.SimpleButton _buttonYes;
        private DevExpress.XtraEditors.SimpleButton _buttonYesToAll;
        private DevExpress.XtraEditors.SimpleButton _buttonNo;
        private DevExpress.XtraEditors.SimpleButton _buttonNoToAll;
    }
}
