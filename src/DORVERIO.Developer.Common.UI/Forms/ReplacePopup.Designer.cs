namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ReplacePopup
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
            this._lblFind = new DevExpress.XtraEditors.LabelControl();
            this._txtFind = new DevExpress.XtraEditors.TextEdit();
            this._lblReplace = new DevExpress.XtraEditors.LabelControl();
            this._txtReplace = new DevExpress.XtraEditors.TextEdit();
            this._chkWholeWord = new DevExpress.XtraEditors.CheckEdit();
            this._chkCase = new DevExpress.XtraEditors.CheckEdit();
            this._checkBoxRegularExpression = new DevExpress.XtraEditors.CheckEdit();
            this._chkSelection = new DevExpress.XtraEditors.CheckEdit();
            this._buttonFindNext = new DevExpress.XtraEditors.SimpleButton();
            this._buttonReplace = new DevExpress.XtraEditors.SimpleButton();
            this._buttonReplaceAll = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkWholeWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkCase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxRegularExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkSelection.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblFind
            // 
            this._lblFind.Location = new System.Drawing.Point(12, 15);
            this._lblFind.Name = "_lblFind";
            this._lblFind.TabIndex = 0;
            this._lblFind.Text = "Find what:";
            // 
            // _txtFind
            // 
            this._txtFind.Location = new System.Drawing.Point(96, 12);
            this._txtFind.Name = "_txtFind";
            this._txtFind.Size = new System.Drawing.Size(220, 20);
            this._txtFind.TabIndex = 1;
            this._txtFind.TextChanged += new System.EventHandler(this._txtFind_TextChanged);
            // 
            // _lblReplace
            // 
            this._lblReplace.Location = new System.Drawing.Point(12, 41);
            this._lblReplace.Name = "_lblReplace";
            this._lblReplace.TabIndex = 2;
            this._lblReplace.Text = "Replace with:";
            // 
            // _txtReplace
            // 
            this._txtReplace.Location = new System.Drawing.Point(96, 38);
            this._txtReplace.Name = "_txtReplace";
            this._txtReplace.Size = new System.Drawing.Size(220, 20);
            this._txtReplace.TabIndex = 3;
            // 
            // _chkWholeWord
            // 
            this._chkWholeWord.Location = new System.Drawing.Point(12, 70);
            this._chkWholeWord.Name = "_chkWholeWord";
            this._chkWholeWord.Properties.Caption = "Match whole word";
            this._chkWholeWord.TabIndex = 4;
            // 
            // _chkCase
            // 
            this._chkCase.Location = new System.Drawing.Point(12, 94);
            this._chkCase.Name = "_chkCase";
            this._chkCase.Properties.Caption = "Match case";
            this._chkCase.TabIndex = 5;
            // 
            // _checkBoxRegularExpression
            // 
            this._checkBoxRegularExpression.Location = new System.Drawing.Point(12, 118);
            this._checkBoxRegularExpression.Name = "_checkBoxRegularExpression";
            this._checkBoxRegularExpression.Properties.Caption = "Regular expression";
            this._checkBoxRegularExpression.TabIndex = 6;
            // 
            // _chkSelection
            // 
            this._chkSelection.Enabled = false;
            this._chkSelection.Location = new System.Drawing.Point(12, 142);
            this._chkSelection.Name = "_chkSelection";
            this._chkSelection.Properties.Caption = "In selection";
            this._chkSelection.TabIndex = 7;
            this._chkSelection.CheckedChanged += new System.EventHandler(this._chkSelection_CheckedChanged);
            // 
            // _buttonFindNext
            // 
            this._buttonFindNext.Location = new System.Drawing.Point(330, 10);
            this._buttonFindNext.Name = "_buttonFindNext";
            this._buttonFindNext.Size = new System.Drawing.Size(85, 23);
            this._buttonFindNext.TabIndex = 8;
            this._buttonFindNext.Text = "Find Next";
            this._buttonFindNext.Click += new System.EventHandler(this._buttonFindNext_Click);
            // 
            // _buttonReplace
            // 
            this._buttonReplace.Enabled = false;
            this._buttonReplace.Location = new System.Drawing.Point(330, 39);
            this._buttonReplace.Name = "_buttonReplace";
            this._buttonReplace.Size = new System.Drawing.Size(85, 23);
            this._buttonReplace.TabIndex = 9;
            this._buttonReplace.Text = "Replace";
            this._buttonReplace.Click += new System.EventHandler(this._buttonReplace_Click);
            // 
            // _buttonReplaceAll
            // 
            this._buttonReplaceAll.Location = new System.Drawing.Point(330, 68);
            this._buttonReplaceAll.Name = "_buttonReplaceAll";
            this._buttonReplaceAll.Size = new System.Drawing.Size(85, 23);
            this._buttonReplaceAll.TabIndex = 10;
            this._buttonReplaceAll.Text = "Replace All";
            this._buttonReplaceAll.Click += new System.EventHandler(this._buttonReplaceAll_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(330, 97);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(85, 23);
            this._buttonCancel.TabIndex = 11;
            this._buttonCancel.Text = "Close";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // ReplacePopup
            // 
            this.ClientSize = new System.Drawing.Size(427, 172);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonReplaceAll);
            this.Controls.Add(this._buttonReplace);
            this.Controls.Add(this._buttonFindNext);
            this.Controls.Add(this._chkSelection);
            this.Controls.Add(this._checkBoxRegularExpression);
            this.Controls.Add(this._chkCase);
            this.Controls.Add(this._chkWholeWord);
            this.Controls.Add(this._txtReplace);
            this.Controls.Add(this._lblReplace);
            this.Controls.Add(this._txtFind);
            this.Controls.Add(this._lblFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ReplacePopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Replace";
            ((System.ComponentModel.ISupportInitialize)(this._txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkWholeWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkCase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxRegularExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkSelection.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _lblFind;
        private DevExpress.XtraEditors.TextEdit _txtFind;
        private DevExpress.XtraEditors.LabelControl _lblReplace;
        private DevExpress.XtraEditors.TextEdit _txtReplace;
        private DevExpress.XtraEditors.CheckEdit _chkWholeWord;
        private DevExpress.XtraEditors.CheckEdit _chkCase;
        private DevExpress.XtraEditors.CheckEdit _checkBoxRegularExpression;
        private DevExpress.XtraEditors.CheckEdit _chkSelection;
        private DevExpress.XtraEditors.SimpleButton _buttonFindNext;
        private DevExpress.XtraEditors.SimpleButton _buttonReplace;
        private DevExpress.XtraEditors.SimpleButton _buttonReplaceAll;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
