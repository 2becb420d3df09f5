namespace DORVERIO.ApplicationFramework.Common
{
    partial class PreferenceErrorsDialog
    {
        System.ComponentModel.IContainer components;

        DevExpress.XtraEditors.SimpleButton simpleButtonOK;

        DevExpress.XtraEditors.SimpleButton simpleButtonDetails;

        DevExpress.XtraEditors.LabelControl labelControlErrors;

        DevExpress.XtraLayout.LayoutControl layoutControlErrors;

        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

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
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDetails = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlErrors = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlErrors = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(383, 73);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "OK";
            // 
            // simpleButtonDetails
            // 
            this.simpleButtonDetails.Image = global::DORVERIO.ApplicationFramework.Common.Properties.Resources.ShowDetail;
            this.simpleButtonDetails.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonDetails.Location = new System.Drawing.Point(12, 73);
            this.simpleButtonDetails.Name = "simpleButtonDetails";
            this.simpleButtonDetails.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonDetails.TabIndex = 2;
            this.simpleButtonDetails.Text = "&Details";
            this.simpleButtonDetails.Click += new System.EventHandler(this.simpleButtonDetails_Click);
            // 
            // labelControlErrors
            // 
            this.labelControlErrors.Appearance.Options.UseTextOptions = true;
            this.labelControlErrors.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControlErrors.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlErrors.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlErrors.Location = new System.Drawing.Point(12, 12);
            this.labelControlErrors.Name = "labelControlErrors";
            this.labelControlErrors.Size = new System.Drawing.Size(446, 53);
            this.labelControlErrors.TabIndex = 3;
            this.labelControlErrors.Text = "labelControlErrors";
            // 
            // layoutControlErrors
            // 
            this.layoutControlErrors.Location = new System.Drawing.Point(12, 100);
            this.layoutControlErrors.Name = "layoutControlErrors";
            this.layoutControlErrors.Root = this.layoutControlGroup1;
            this.layoutControlErrors.Size = new System.Drawing.Size(446, 100);
            this.layoutControlErrors.TabIndex = 4;
            this.layoutControlErrors.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(446, 100);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // PreferenceErrorsDialog
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonOK;
            this.ClientSize = new System.Drawing.Size(470, 212);
            this.Controls.Add(this.layoutControlErrors);
            this.Controls.Add(this.labelControlErrors);
            this.Controls.Add(this.simpleButtonDetails);
            this.Controls.Add(this.simpleButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferenceErrorsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PreferenceErrorsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
