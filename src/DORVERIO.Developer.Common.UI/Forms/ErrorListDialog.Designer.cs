namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ErrorListDialog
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
            this._labelDescription = new DevExpress.XtraEditors.LabelControl();
            this._listErrors = new DevExpress.XtraEditors.ListBoxControl();
            this._buttonCopy = new DevExpress.XtraEditors.SimpleButton();
            this._buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelDescription
            // 
            this._labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._labelDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._labelDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelDescription.Location = new System.Drawing.Point(12, 12);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(460, 34);
            this._labelDescription.TabIndex = 0;
            // 
            // _listErrors
            // 
            this._listErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._listErrors.HorizontalScrollbar = true;
            this._listErrors.Location = new System.Drawing.Point(12, 52);
            this._listErrors.Name = "_listErrors";
            this._listErrors.Size = new System.Drawing.Size(460, 200);
            this._listErrors.TabIndex = 1;
            // 
            // _buttonCopy
            // 
            this._buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCopy.Location = new System.Drawing.Point(316, 264);
            this._buttonCopy.Name = "_buttonCopy";
            this._buttonCopy.Size = new System.Drawing.Size(75, 23);
            this._buttonCopy.TabIndex = 2;
            this._buttonCopy.Text = "Copy";
            this._buttonCopy.Click += new System.EventHandler(this._buttonCopy_Click);
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonClose.Location = new System.Drawing.Point(397, 264);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(75, 23);
            this._buttonClose.TabIndex = 3;
            this._buttonClose.Text = "Close";
            // 
            // ErrorListDialog
            // 
            this.AcceptButton = this._buttonClose;
            this.CancelButton = this._buttonClose;
            this.ClientSize = new System.Drawing.Size(484, 299);
            this.Controls.Add(this._buttonClose);
            this.Controls.Add(this._buttonCopy);
            this.Controls.Add(this._listErrors);
            this.Controls.Add(this._labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "ErrorListDialog";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelDescription;
        private DevExpress.XtraEditors.ListBoxControl _listErrors;
        private DevExpress.XtraEditors.SimpleButton _buttonCopy;
        private DevExpress.XtraEditors.SimpleButton _buttonClose;
    }
}
