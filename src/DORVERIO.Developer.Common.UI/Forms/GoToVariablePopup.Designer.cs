namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class GoToVariablePopup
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
            this._lblVariable = new DevExpress.XtraEditors.LabelControl();
            this._txtFilter = new DevExpress.XtraEditors.TextEdit();
            this._listVariables = new DevExpress.XtraEditors.ListBoxControl();
            this._buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._txtFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblVariable
            // 
            this._lblVariable.Location = new System.Drawing.Point(12, 15);
            this._lblVariable.Name = "_lblVariable";
            this._lblVariable.TabIndex = 0;
            this._lblVariable.Text = "Variable:";
            // 
            // _txtFilter
            // 
            this._txtFilter.Location = new System.Drawing.Point(72, 12);
            this._txtFilter.Name = "_txtFilter";
            this._txtFilter.Size = new System.Drawing.Size(200, 20);
            this._txtFilter.TabIndex = 1;
            this._txtFilter.TextChanged += new System.EventHandler(this._txtFilter_TextChanged);
            this._txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtFilter_KeyDown);
            // 
            // _listVariables
            // 
            this._listVariables.Location = new System.Drawing.Point(12, 40);
            this._listVariables.Name = "_listVariables";
            this._listVariables.Size = new System.Drawing.Size(260, 200);
            this._listVariables.TabIndex = 2;
            this._listVariables.SelectedIndexChanged += new System.EventHandler(this._listVariables_SelectedIndexChanged);
            this._listVariables.DoubleClick += new System.EventHandler(this._listVariables_DoubleClick);
            // 
            // _buttonOK
            // 
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOK.Location = new System.Drawing.Point(116, 252);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 3;
            this._buttonOK.Text = "OK";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(197, 252);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 4;
            this._buttonCancel.Text = "Cancel";
            // 
            // GoToVariablePopup
            // 
            this.AcceptButton = this._buttonOK;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 287);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._listVariables);
            this.Controls.Add(this._txtFilter);
            this.Controls.Add(this._lblVariable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GoToVariablePopup";
            this.Text = "Go To Variable";
            ((System.ComponentModel.ISupportInitialize)(this._txtFilter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _lblVariable;
        private DevExpress.XtraEditors.TextEdit _txtFilter;
        private DevExpress.XtraEditors.ListBoxControl _listVariables;
        private DevExpress.XtraEditors.SimpleButton _buttonOK;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
