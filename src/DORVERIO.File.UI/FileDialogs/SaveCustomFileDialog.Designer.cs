namespace DORVERIO.File.UI.FileDialogs
{
	partial class SaveCustomFileDialog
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
			if (disposing)
			{
				if (components != null) components.Dispose();
				_saveFileDialog.Dispose();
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
			this._labelFile = new DevExpress.XtraEditors.LabelControl();
			this._labelFileName = new DevExpress.XtraEditors.LabelControl();
			this._labelEncoding = new DevExpress.XtraEditors.LabelControl();
			this._comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
			this._buttonOk = new DevExpress.XtraEditors.SimpleButton();
			this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this._comboBoxEditEncoding.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelFile
			// 
			this._labelFile.Location = new System.Drawing.Point(12, 15);
			this._labelFile.Name = "_labelFile";
			this._labelFile.Size = new System.Drawing.Size(70, 13);
			this._labelFile.TabIndex = 0;
			this._labelFile.Text = "File:";
			// 
			// _labelFileName
			// 
			this._labelFileName.AutoEllipsis = true;
			this._labelFileName.AutoSize = false;
			this._labelFileName.Location = new System.Drawing.Point(88, 15);
			this._labelFileName.Name = "_labelFileName";
			this._labelFileName.Size = new System.Drawing.Size(254, 13);
			this._labelFileName.TabIndex = 1;
			// 
			// _labelEncoding
			// 
			this._labelEncoding.Location = new System.Drawing.Point(12, 44);
			this._labelEncoding.Name = "_labelEncoding";
			this._labelEncoding.Size = new System.Drawing.Size(70, 13);
			this._labelEncoding.TabIndex = 2;
			this._labelEncoding.Text = "Encoding:";
			// 
			// _comboBoxEditEncoding
			// 
			this._comboBoxEditEncoding.Location = new System.Drawing.Point(88, 41);
			this._comboBoxEditEncoding.Name = "_comboBoxEditEncoding";
			this._comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._comboBoxEditEncoding.Size = new System.Drawing.Size(254, 20);
			this._comboBoxEditEncoding.TabIndex = 3;
			// 
			// _buttonOk
			// 
			this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonOk.Location = new System.Drawing.Point(156, 76);
			this._buttonOk.Name = "_buttonOk";
			this._buttonOk.Size = new System.Drawing.Size(90, 23);
			this._buttonOk.TabIndex = 4;
			this._buttonOk.Text = "Save";
			// 
			// _buttonCancel
			// 
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(252, 76);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(90, 23);
			this._buttonCancel.TabIndex = 5;
			this._buttonCancel.Text = "Cancel";
			// 
			// SaveCustomFileDialog
			// 
			this.AcceptButton = this._buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(354, 111);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonOk);
			this.Controls.Add(this._comboBoxEditEncoding);
			this.Controls.Add(this._labelEncoding);
			this.Controls.Add(this._labelFileName);
			this.Controls.Add(this._labelFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveCustomFileDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save As";
			((System.ComponentModel.ISupportInitialize)(this._comboBoxEditEncoding.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.LabelControl _labelFile;
		private DevExpress.XtraEditors.LabelControl _labelFileName;
		private DevExpress.XtraEditors.LabelControl _labelEncoding;
		private DevExpress.XtraEditors.ComboBoxEdit _comboBoxEditEncoding;
		private DevExpress.XtraEditors.SimpleButton _buttonOk;
		private DevExpress.XtraEditors.SimpleButton _buttonCancel;
	}
}
