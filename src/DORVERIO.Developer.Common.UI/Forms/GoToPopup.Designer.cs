namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class GoToPopup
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
            this._lblLine = new DevExpress.XtraEditors.LabelControl();
            this._spinLine = new DevExpress.XtraEditors.SpinEdit();
            this._lblPosition = new DevExpress.XtraEditors.LabelControl();
            this._spinPosition = new DevExpress.XtraEditors.SpinEdit();
            this._buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._spinLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinPosition.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblLine
            // 
            this._lblLine.Location = new System.Drawing.Point(12, 15);
            this._lblLine.Name = "_lblLine";
            this._lblLine.TabIndex = 0;
            this._lblLine.Text = "Line:";
            // 
            // _spinLine
            // 
            this._spinLine.Location = new System.Drawing.Point(80, 12);
            this._spinLine.Name = "_spinLine";
            this._spinLine.Properties.IsFloatValue = false;
            this._spinLine.Properties.MaxValue = new decimal(int.MaxValue);
            this._spinLine.Properties.MinValue = new decimal(1);
            this._spinLine.Size = new System.Drawing.Size(120, 20);
            this._spinLine.TabIndex = 1;
            // 
            // _lblPosition
            // 
            this._lblPosition.Location = new System.Drawing.Point(12, 41);
            this._lblPosition.Name = "_lblPosition";
            this._lblPosition.TabIndex = 2;
            this._lblPosition.Text = "Column:";
            // 
            // _spinPosition
            // 
            this._spinPosition.Location = new System.Drawing.Point(80, 38);
            this._spinPosition.Name = "_spinPosition";
            this._spinPosition.Properties.IsFloatValue = false;
            this._spinPosition.Properties.MaxValue = new decimal(int.MaxValue);
            this._spinPosition.Properties.MinValue = new decimal(0);
            this._spinPosition.Size = new System.Drawing.Size(120, 20);
            this._spinPosition.TabIndex = 3;
            // 
            // _buttonOK
            // 
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(44, 70);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 4;
            this._buttonOK.Text = "OK";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(125, 70);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 5;
            this._buttonCancel.Text = "Cancel";
            // 
            // GoToPopup
            // 
            this.AcceptButton = this._buttonOK;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(212, 105);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._spinPosition);
            this.Controls.Add(this._lblPosition);
            this.Controls.Add(this._spinLine);
            this.Controls.Add(this._lblLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GoToPopup";
            this.Text = "Go To";
            ((System.ComponentModel.ISupportInitialize)(this._spinLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinPosition.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _lblLine;
        private DevExpress.XtraEditors.SpinEdit _spinLine;
        private DevExpress.XtraEditors.LabelControl _lblPosition;
        private DevExpress.XtraEditors.SpinEdit _spinPosition;
        private DevExpress.XtraEditors.SimpleButton _buttonOK;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
