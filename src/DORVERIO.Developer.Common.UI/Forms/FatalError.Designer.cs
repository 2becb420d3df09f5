namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class FatalError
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FatalError));
            this._panelTop = new DevExpress.XtraEditors.PanelControl();
            this._buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this._buttonDetails = new DevExpress.XtraEditors.SimpleButton();
            this._labelError = new DevExpress.XtraEditors.LabelControl();
            this._textBoxDetails = new System.Windows.Forms.TextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._panelTop)).BeginInit();
            this._panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelTop
            // 
            resources.ApplyResources(this._panelTop, "_panelTop");
            this._panelTop.Controls.Add(this.labelControl1);
            this._panelTop.Controls.Add(this._buttonOk);
            this._panelTop.Controls.Add(this._buttonDetails);
            this._panelTop.Controls.Add(this._labelError);
            this._panelTop.Name = "_panelTop";
            // 
            // _buttonOk
            // 
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this._buttonOk, "_buttonOk");
            this._buttonOk.Name = "_buttonOk";
            // 
            // _buttonDetails
            // 
            resources.ApplyResources(this._buttonDetails, "_buttonDetails");
            this._buttonDetails.Name = "_buttonDetails";
            this._buttonDetails.Click += new System.EventHandler(this._buttonDetails_Click);
            // 
            // _labelError
            // 
            resources.ApplyResources(this._labelError, "_labelError");
            this._labelError.Name = "_labelError";
            // 
            // _textBoxDetails
            // 
            resources.ApplyResources(this._textBoxDetails, "_textBoxDetails");
            this._textBoxDetails.BackColor = System.Drawing.Color.White;
            this._textBoxDetails.Name = "_textBoxDetails";
            this._textBoxDetails.ReadOnly = true;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // FatalError
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this._buttonOk;
            this.Controls.Add(this._textBoxDetails);
            this.Controls.Add(this._panelTop);
            this.Name = "FatalError";
            ((System.ComponentModel.ISupportInitialize)(this._panelTop)).EndInit();
            this._panelTop.ResumeLayout(false);
            this._panelTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl _panelTop;
        private DevExpress.XtraEditors.SimpleButton _buttonOk;
        private DevExpress.XtraEditors.SimpleButton _buttonDetails;
        private DevExpress.XtraEditors.LabelControl _labelError;
        private System.Windows.Forms.TextBox _textBoxDetails;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
