namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class SaveDialog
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
            this._labelQuestion = new DevExpress.XtraEditors.LabelControl();
            this._listDocuments = new System.Windows.Forms.CheckedListBox();
            this._buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this._buttonDontSave = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _labelQuestion
            // 
            this._labelQuestion.Location = new System.Drawing.Point(12, 12);
            this._labelQuestion.Name = "_labelQuestion";
            this._labelQuestion.TabIndex = 0;
            this._labelQuestion.Text = "Save changes to the following documents?";
            // 
            // _listDocuments
            // 
            this._listDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._listDocuments.CheckOnClick = true;
            this._listDocuments.HorizontalScrollbar = true;
            this._listDocuments.IntegralHeight = false;
            this._listDocuments.Location = new System.Drawing.Point(12, 34);
            this._listDocuments.Name = "_listDocuments";
            this._listDocuments.Size = new System.Drawing.Size(400, 160);
            this._listDocuments.TabIndex = 1;
            // 
            // _buttonSave
            // 
            this._buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonSave.Location = new System.Drawing.Point(176, 206);
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.Size = new System.Drawing.Size(75, 23);
            this._buttonSave.TabIndex = 2;
            this._buttonSave.Text = "Save";
            this._buttonSave.Click += new System.EventHandler(this._buttonSave_Click);
            // 
            // _buttonDontSave
            // 
            this._buttonDontSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonDontSave.Location = new System.Drawing.Point(257, 206);
            this._buttonDontSave.Name = "_buttonDontSave";
            this._buttonDontSave.Size = new System.Drawing.Size(75, 23);
            this._buttonDontSave.TabIndex = 3;
            this._buttonDontSave.Text = "Don't Save";
            this._buttonDontSave.Click += new System.EventHandler(this._buttonDontSave_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(338, 206);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 4;
            this._buttonCancel.Text = "Cancel";
            // 
            // SaveDialog
            // 
            this.AcceptButton = this._buttonSave;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(424, 241);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonDontSave);
            this.Controls.Add(this._buttonSave);
            this.Controls.Add(this._listDocuments);
            this.Controls.Add(this._labelQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "SaveDialog";
            this.Text = "Save Changes";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelQuestion;
        private System.Windows.Forms.CheckedListBox _listDocuments;
        private DevExpress.XtraEditors.SimpleButton _buttonSave;
        private DevExpress.XtraEditors.SimpleButton _buttonDontSave;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
