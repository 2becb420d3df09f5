namespace DORVERIO.Developer.Common.UI.Forms
{
	partial class FindPopup
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindPopup));
		    this._buttonFind = new DevExpress.XtraEditors.SimpleButton();
		    this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
		    this._txtFind = new DevExpress.XtraEditors.TextEdit();
		    this._lblFind = new DevExpress.XtraEditors.LabelControl();
		    this._buttonMarkAll = new DevExpress.XtraEditors.SimpleButton();
		    this._chkWholeWord = new DevExpress.XtraEditors.CheckEdit();
		    this._chkCase = new DevExpress.XtraEditors.CheckEdit();
		    this._gbDirection = new DevExpress.XtraEditors.RadioGroup();
		    this._rbDown = new System.Windows.Forms.RadioButton();
		    this._rbUp = new System.Windows.Forms.RadioButton();
		    this._lblDirection = new DevExpress.XtraEditors.LabelControl();
		    this._checkBoxRegularExpression = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this._txtFind.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this._chkWholeWord.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this._chkCase.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this._gbDirection.Properties)).BeginInit();
		    this._gbDirection.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this._checkBoxRegularExpression.Properties)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // _buttonFind
		    // 
		    resources.ApplyResources(this._buttonFind, "_buttonFind");
		    this._buttonFind.Name = "_buttonFind";
		    this._buttonFind.Click += new System.EventHandler(this.buttonfind_Click);
		    // 
		    // _buttonCancel
		    // 
		    this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    resources.ApplyResources(this._buttonCancel, "_buttonCancel");
		    this._buttonCancel.Name = "_buttonCancel";
		    this._buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
		    // 
		    // _txtFind
		    // 
		    resources.ApplyResources(this._txtFind, "_txtFind");
		    this._txtFind.Name = "_txtFind";
		    // 
		    // _lblFind
		    // 
		    resources.ApplyResources(this._lblFind, "_lblFind");
		    this._lblFind.Name = "_lblFind";
		    // 
		    // _buttonMarkAll
		    // 
		    resources.ApplyResources(this._buttonMarkAll, "_buttonMarkAll");
		    this._buttonMarkAll.Name = "_buttonMarkAll";
		    this._buttonMarkAll.Click += new System.EventHandler(this.buttonMarkAll_Click);
		    // 
		    // _chkWholeWord
		    // 
		    resources.ApplyResources(this._chkWholeWord, "_chkWholeWord");
		    this._chkWholeWord.Name = "_chkWholeWord";
		    this._chkWholeWord.Properties.Caption = resources.GetString("_chkWholeWord.Properties.Caption");
		    // 
		    // _chkCase
		    // 
		    resources.ApplyResources(this._chkCase, "_chkCase");
		    this._chkCase.Name = "_chkCase";
		    this._chkCase.Properties.Caption = resources.GetString("_chkCase.Properties.Caption");
		    // 
		    // _gbDirection
		    // 
		    this._gbDirection.Controls.Add(this._rbDown);
		    this._gbDirection.Controls.Add(this._rbUp);
		    resources.ApplyResources(this._gbDirection, "_gbDirection");
		    this._gbDirection.Name = "_gbDirection";
		    this._gbDirection.TabStop = false;
		    // 
		    // _rbDown
		    // 
		    resources.ApplyResources(this._rbDown, "_rbDown");
		    this._rbDown.Checked = true;
		    this._rbDown.Name = "_rbDown";
		    this._rbDown.TabStop = true;
		    this._rbDown.UseVisualStyleBackColor = true;
		    // 
		    // _rbUp
		    // 
		    resources.ApplyResources(this._rbUp, "_rbUp");
		    this._rbUp.Name = "_rbUp";
		    this._rbUp.TabStop = true;
		    this._rbUp.UseVisualStyleBackColor = true;
		    // 
		    // _lblDirection
		    // 
		    resources.ApplyResources(this._lblDirection, "_lblDirection");
		    this._lblDirection.Name = "_lblDirection";
		    // 
		    // _checkBoxRegularExpression
		    // 
		    resources.ApplyResources(this._checkBoxRegularExpression, "_checkBoxRegularExpression");
		    this._checkBoxRegularExpression.Name = "_checkBoxRegularExpression";
		    this._checkBoxRegularExpression.Properties.Caption = resources.GetString("_checkBoxRegularExpression.Properties.Caption");
		    // 
		    // FindPopup
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this._checkBoxRegularExpression);
		    this.Controls.Add(this._lblDirection);
		    this.Controls.Add(this._gbDirection);
		    this.Controls.Add(this._chkCase);
		    this.Controls.Add(this._chkWholeWord);
		    this.Controls.Add(this._buttonMarkAll);
		    this.Controls.Add(this._lblFind);
		    this.Controls.Add(this._txtFind);
		    this.Controls.Add(this._buttonCancel);
		    this.Controls.Add(this._buttonFind);
		    this.Name = "FindPopup";
		    ((System.ComponentModel.ISupportInitialize)(this._txtFind.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this._chkWholeWord.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this._chkCase.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this._gbDirection.Properties)).EndInit();
		    this._gbDirection.ResumeLayout(false);
		    this._gbDirection.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this._checkBoxRegularExpression.Properties)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		private DevExpress.XtraEditors.SimpleButton _buttonFind;
		private DevExpress.XtraEditors.SimpleButton _buttonCancel;
		private DevExpress.XtraEditors.TextEdit _txtFind;
		private DevExpress.XtraEditors.LabelControl _lblFind;
		private DevExpress.XtraEditors.SimpleButton _buttonMarkAll;
		private DevExpress.XtraEditors.CheckEdit _chkWholeWord;
		private DevExpress.XtraEditors.CheckEdit _chkCase;
		private DevExpress.XtraEditors.RadioGroup _gbDirection;
		private System.Windows.Forms.RadioButton _rbDown;
		private System.Windows.Forms.RadioButton _rbUp;
		private DevExpress.XtraEditors.LabelControl _lblDirection;
		private DevExpress.XtraEditors.CheckEdit _checkBoxRegularExpression;
	}
}
