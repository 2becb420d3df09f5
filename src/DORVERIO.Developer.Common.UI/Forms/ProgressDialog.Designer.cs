namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ProgressDialog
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
            this._progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this._buttonPause = new DevExpress.XtraEditors.SimpleButton();
            this._buttonResume = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelMessage
            // 
            this._labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelMessage.Location = new System.Drawing.Point(12, 12);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(386, 32);
            this._labelMessage.TabIndex = 0;
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(12, 50);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(386, 20);
            this._progressBar.TabIndex = 1;
            // 
            // _buttonPause
            // 
            this._buttonPause.Location = new System.Drawing.Point(162, 82);
            this._buttonPause.Name = "_buttonPause";
            this._buttonPause.Size = new System.Drawing.Size(75, 23);
            this._buttonPause.TabIndex = 2;
            this._buttonPause.Text = "Pause";
            this._buttonPause.Visible = false;
            this._buttonPause.Click += new System.EventHandler(this._buttonPause_Click);
            // 
            // _buttonResume
            // 
            this._buttonResume.Enabled = false;
            this._buttonResume.Location = new System.Drawing.Point(243, 82);
            this._buttonResume.Name = "_buttonResume";
            this._buttonResume.Size = new System.Drawing.Size(75, 23);
            this._buttonResume.TabIndex = 3;
            this._buttonResume.Text = "Resume";
            this._buttonResume.Visible = false;
            this._buttonResume.Click += new System.EventHandler(this._buttonResume_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(324, 82);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 4;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // ProgressDialog
            // 
            this.ClientSize = new System.Drawing.Size(410, 117);
            this.ControlBox = false;
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonResume);
            this.Controls.Add(this._buttonPause);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Progress";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelMessage;
        private DevExpress.XtraEditors.ProgressBarControl _progressBar;
        private DevExpress.XtraEditors.SimpleButton _buttonPause;
        private DevExpress.XtraEditors.SimpleButton _buttonResume;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
