namespace DORVERIO.Developer.Processor.UI.Forms
{
    partial class ApplyResultSettingsPopup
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
            this.labelControlApplyTo = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupApplyTo = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupApplyTo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlApplyTo
            // 
            this.labelControlApplyTo.Location = new System.Drawing.Point(12, 12);
            this.labelControlApplyTo.Name = "labelControlApplyTo";
            this.labelControlApplyTo.Size = new System.Drawing.Size(200, 13);
            this.labelControlApplyTo.TabIndex = 0;
            this.labelControlApplyTo.Text = "Apply the settings to:";
            // 
            // radioGroupApplyTo
            // 
            this.radioGroupApplyTo.Location = new System.Drawing.Point(12, 31);
            this.radioGroupApplyTo.Name = "radioGroupApplyTo";
            this.radioGroupApplyTo.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DORVERIO.Developer.Common.EApplyStyle.SelectedOnly, "The selected result only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DORVERIO.Developer.Common.EApplyStyle.SameType, "All results of the same display type"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DORVERIO.Developer.Common.EApplyStyle.All, "All results of the job")});
            this.radioGroupApplyTo.Size = new System.Drawing.Size(300, 78);
            this.radioGroupApplyTo.TabIndex = 1;
            this.radioGroupApplyTo.EditValue = DORVERIO.Developer.Common.EApplyStyle.SelectedOnly;
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOk.Location = new System.Drawing.Point(126, 121);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(90, 23);
            this.simpleButtonOk.TabIndex = 2;
            this.simpleButtonOk.Text = "OK";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(222, 121);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(90, 23);
            this.simpleButtonCancel.TabIndex = 3;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // ApplyResultSettingsPopup
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(324, 156);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.radioGroupApplyTo);
            this.Controls.Add(this.labelControlApplyTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplyResultSettingsPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Settings";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupApplyTo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlApplyTo;
        private DevExpress.XtraEditors.RadioGroup radioGroupApplyTo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
