namespace DORVERIO.Developer.Processor.UI.Forms
{
    partial class CustomizeGeneralSettingsDialog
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
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditDefaultDisplayType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDefaultDisplayType = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxFooter = new System.Windows.Forms.GroupBox();
            this.comboBoxEditFooterPlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fontEditControlFooter = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.labelControlFooterPlacement = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxTitle = new System.Windows.Forms.GroupBox();
            this.comboBoxEditTitlePlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlTitlePlacement = new DevExpress.XtraEditors.LabelControl();
            this.fontEditControlTitle = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultDisplayType.Properties)).BeginInit();
            this.groupBoxFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFooterPlacement.Properties)).BeginInit();
            this.groupBoxTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitlePlacement.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Location = new System.Drawing.Point(349, 204);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonOk.TabIndex = 0;
            this.simpleButtonOk.Tag = "ETextResource.OK";
            this.simpleButtonOk.Text = "Ok";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(455, 204);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Tag = "ETextResource.Cancel";
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // comboBoxEditDefaultDisplayType
            // 
            this.comboBoxEditDefaultDisplayType.EditValue = "";
            this.comboBoxEditDefaultDisplayType.Location = new System.Drawing.Point(147, 10);
            this.comboBoxEditDefaultDisplayType.Name = "comboBoxEditDefaultDisplayType";
            this.comboBoxEditDefaultDisplayType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDefaultDisplayType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditDefaultDisplayType.Size = new System.Drawing.Size(160, 20);
            this.comboBoxEditDefaultDisplayType.TabIndex = 56;
            // 
            // labelControlDefaultDisplayType
            // 
            this.labelControlDefaultDisplayType.Location = new System.Drawing.Point(15, 13);
            this.labelControlDefaultDisplayType.Name = "labelControlDefaultDisplayType";
            this.labelControlDefaultDisplayType.Size = new System.Drawing.Size(103, 13);
            this.labelControlDefaultDisplayType.TabIndex = 55;
            this.labelControlDefaultDisplayType.Tag = "ETextResource.DefaultDisplayType_colon";
            this.labelControlDefaultDisplayType.Text = "Default Display Type:";
            // 
            // groupBoxFooter
            // 
            this.groupBoxFooter.Controls.Add(this.comboBoxEditFooterPlacement);
            this.groupBoxFooter.Controls.Add(this.fontEditControlFooter);
            this.groupBoxFooter.Controls.Add(this.labelControlFooterPlacement);
            this.groupBoxFooter.Location = new System.Drawing.Point(13, 118);
            this.groupBoxFooter.Name = "groupBoxFooter";
            this.groupBoxFooter.Size = new System.Drawing.Size(541, 76);
            this.groupBoxFooter.TabIndex = 58;
            this.groupBoxFooter.TabStop = false;
            this.groupBoxFooter.Tag = "ETextResource.Footer";
            this.groupBoxFooter.Text = "Footer";
            // 
            // comboBoxEditFooterPlacement
            // 
            this.comboBoxEditFooterPlacement.EditValue = "";
            this.comboBoxEditFooterPlacement.Location = new System.Drawing.Point(134, 18);
            this.comboBoxEditFooterPlacement.Name = "comboBoxEditFooterPlacement";
            this.comboBoxEditFooterPlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFooterPlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditFooterPlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditFooterPlacement.TabIndex = 29;
            // 
            // fontEditControlFooter
            // 
            this.fontEditControlFooter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlFooter.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlFooter.Appearance.Options.UseBackColor = true;
            this.fontEditControlFooter.Location = new System.Drawing.Point(3, 42);
            this.fontEditControlFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlFooter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlFooter.Name = "fontEditControlFooter";
            this.fontEditControlFooter.Size = new System.Drawing.Size(533, 25);
            this.fontEditControlFooter.TabIndex = 1;
            // 
            // labelControlFooterPlacement
            // 
            this.labelControlFooterPlacement.Location = new System.Drawing.Point(9, 21);
            this.labelControlFooterPlacement.Name = "labelControlFooterPlacement";
            this.labelControlFooterPlacement.Size = new System.Drawing.Size(88, 13);
            this.labelControlFooterPlacement.TabIndex = 23;
            this.labelControlFooterPlacement.Tag = "ETextResource.FooterPlacement_colon";
            this.labelControlFooterPlacement.Text = "Footer Placement:";
            // 
            // groupBoxTitle
            // 
            this.groupBoxTitle.Controls.Add(this.comboBoxEditTitlePlacement);
            this.groupBoxTitle.Controls.Add(this.labelControlTitlePlacement);
            this.groupBoxTitle.Controls.Add(this.fontEditControlTitle);
            this.groupBoxTitle.Location = new System.Drawing.Point(13, 36);
            this.groupBoxTitle.Name = "groupBoxTitle";
            this.groupBoxTitle.Size = new System.Drawing.Size(539, 76);
            this.groupBoxTitle.TabIndex = 57;
            this.groupBoxTitle.TabStop = false;
            this.groupBoxTitle.Tag = "ETextResource.Title";
            this.groupBoxTitle.Text = "Title";
            // 
            // comboBoxEditTitlePlacement
            // 
            this.comboBoxEditTitlePlacement.EditValue = "";
            this.comboBoxEditTitlePlacement.Location = new System.Drawing.Point(134, 18);
            this.comboBoxEditTitlePlacement.Name = "comboBoxEditTitlePlacement";
            this.comboBoxEditTitlePlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditTitlePlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditTitlePlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditTitlePlacement.TabIndex = 29;
            // 
            // labelControlTitlePlacement
            // 
            this.labelControlTitlePlacement.Location = new System.Drawing.Point(9, 21);
            this.labelControlTitlePlacement.Name = "labelControlTitlePlacement";
            this.labelControlTitlePlacement.Size = new System.Drawing.Size(76, 13);
            this.labelControlTitlePlacement.TabIndex = 23;
            this.labelControlTitlePlacement.Tag = "ETextResource.TitlePlacement_colon";
            this.labelControlTitlePlacement.Text = "Title Placement:";
            // 
            // fontEditControlTitle
            // 
            this.fontEditControlTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlTitle.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlTitle.Appearance.Options.UseBackColor = true;
            this.fontEditControlTitle.Location = new System.Drawing.Point(3, 42);
            this.fontEditControlTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlTitle.Name = "fontEditControlTitle";
            this.fontEditControlTitle.Size = new System.Drawing.Size(533, 25);
            this.fontEditControlTitle.TabIndex = 0;
            // 
            // CustomizeGeneralSettingsDialog
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(568, 240);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxEditDefaultDisplayType);
            this.Controls.Add(this.labelControlDefaultDisplayType);
            this.Controls.Add(this.groupBoxFooter);
            this.Controls.Add(this.groupBoxTitle);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CustomizeGeneralSettingsDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "ETextResource.CustomizeTableSettings";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultDisplayType.Properties)).EndInit();
            this.groupBoxFooter.ResumeLayout(false);
            this.groupBoxFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFooterPlacement.Properties)).EndInit();
            this.groupBoxTitle.ResumeLayout(false);
            this.groupBoxTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitlePlacement.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlFooter;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlTitle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDefaultDisplayType;
        private DevExpress.XtraEditors.LabelControl labelControlDefaultDisplayType;
        private System.Windows.Forms.GroupBox groupBoxFooter;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFooterPlacement;
        private DevExpress.XtraEditors.LabelControl labelControlFooterPlacement;
        private System.Windows.Forms.GroupBox groupBoxTitle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTitlePlacement;
        private DevExpress.XtraEditors.LabelControl labelControlTitlePlacement;
    }
}
