namespace DORVERIO.Developer.Processor.UI.Forms.Preferences
{
    partial class ProcessorPreferences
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlDefaultLocation = new DevExpress.XtraEditors.LabelControl();
            this.textEditDefaultLocation = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlDefaultFileType = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDefaultFileType = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDefaultLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultFileType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlDefaultLocation
            // 
            this.labelControlDefaultLocation.Location = new System.Drawing.Point(8, 11);
            this.labelControlDefaultLocation.Name = "labelControlDefaultLocation";
            this.labelControlDefaultLocation.Size = new System.Drawing.Size(110, 13);
            this.labelControlDefaultLocation.TabIndex = 0;
            this.labelControlDefaultLocation.Text = "Default file location:";
            // 
            // textEditDefaultLocation
            // 
            this.textEditDefaultLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditDefaultLocation.Location = new System.Drawing.Point(130, 8);
            this.textEditDefaultLocation.Name = "textEditDefaultLocation";
            this.textEditDefaultLocation.Size = new System.Drawing.Size(238, 20);
            this.textEditDefaultLocation.TabIndex = 1;
            // 
            // simpleButtonBrowse
            // 
            this.simpleButtonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonBrowse.Location = new System.Drawing.Point(374, 7);
            this.simpleButtonBrowse.Name = "simpleButtonBrowse";
            this.simpleButtonBrowse.Size = new System.Drawing.Size(80, 22);
            this.simpleButtonBrowse.TabIndex = 2;
            this.simpleButtonBrowse.Text = "Browse...";
            this.simpleButtonBrowse.Click += new System.EventHandler(this.simpleButtonBrowse_Click);
            // 
            // labelControlDefaultFileType
            // 
            this.labelControlDefaultFileType.Location = new System.Drawing.Point(8, 40);
            this.labelControlDefaultFileType.Name = "labelControlDefaultFileType";
            this.labelControlDefaultFileType.Size = new System.Drawing.Size(110, 13);
            this.labelControlDefaultFileType.TabIndex = 3;
            this.labelControlDefaultFileType.Text = "Default file type:";
            // 
            // comboBoxEditDefaultFileType
            // 
            this.comboBoxEditDefaultFileType.Location = new System.Drawing.Point(130, 37);
            this.comboBoxEditDefaultFileType.Name = "comboBoxEditDefaultFileType";
            this.comboBoxEditDefaultFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDefaultFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDefaultFileType.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEditDefaultFileType.TabIndex = 4;
            // 
            // ProcessorPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEditDefaultFileType);
            this.Controls.Add(this.labelControlDefaultFileType);
            this.Controls.Add(this.simpleButtonBrowse);
            this.Controls.Add(this.textEditDefaultLocation);
            this.Controls.Add(this.labelControlDefaultLocation);
            this.Name = "ProcessorPreferences";
            this.Size = new System.Drawing.Size(462, 68);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDefaultLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultFileType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlDefaultLocation;
        private DevExpress.XtraEditors.TextEdit textEditDefaultLocation;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBrowse;
        private DevExpress.XtraEditors.LabelControl labelControlDefaultFileType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDefaultFileType;
    }
}
