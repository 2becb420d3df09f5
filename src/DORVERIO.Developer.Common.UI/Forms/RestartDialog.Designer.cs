namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class RestartDialog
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
            this._buttonRestart = new DevExpress.XtraEditors.SimpleButton();
            this._buttonLater = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelMessage
            // 
            this._labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelMessage.Location = new System.Drawing.Point(12, 12);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(330, 48);
            this._labelMessage.TabIndex = 0;
            this._labelMessage.Text = "Some of the changed preferences take effect only after the program restarts. Restart now?";
            // 
            // _buttonRestart
            // 
            this._buttonRestart.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this._buttonRestart.Location = new System.Drawing.Point(156, 72);
            this._buttonRestart.Name = "_buttonRestart";
            this._buttonRestart.Size = new System.Drawing.Size(90, 23);
            this._buttonRestart.TabIndex = 1;
            this._buttonRestart.Text = "Restart now";
            // 
            // _buttonLater
            // 
            this._buttonLater.DialogResult = System.Windows.Forms.DialogResult.No;
            this._buttonLater.Location = new System.Drawing.Point(252, 72);
            this._buttonLater.Name = "_buttonLater";
            this._buttonLater.Size = new System.Drawing.Size(90, 23);
            this._buttonLater.TabIndex = 2;
            this._buttonLater.Text = "Later";
            // 
            // RestartDialog
            // 
            this.AcceptButton = this._buttonRestart;
            this.CancelButton = this._buttonLater;
            this.ClientSize = new System.Drawing.Size(354, 107);
            this.Controls.Add(this._buttonLater);
            this.Controls.Add(this._buttonRestart);
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RestartDialog";
            this.Text = "Restart";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelMessage;
        private DevExpress.XtraEditors.SimpleButton _buttonRestart;
        private DevExpress.XtraEditors.SimpleButton _buttonLater;
    }
}
