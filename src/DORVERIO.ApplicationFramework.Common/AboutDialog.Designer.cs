namespace DORVERIO.ApplicationFramework.Common
{
    partial class AboutDialog
    {
        System.ComponentModel.IContainer components;

        System.Windows.Forms.PictureBox pictureBoxIcon;

        DevExpress.XtraEditors.LabelControl labelControlProduct;

        DevExpress.XtraEditors.LabelControl labelControlVersion;

        DevExpress.XtraEditors.LabelControl labelControlCopyright;

        DevExpress.XtraEditors.LabelControl labelControlLicensee;

        DevExpress.XtraEditors.LabelControl labelControlLicense;

        System.Windows.Forms.ListView listViewAssemblies;

        System.Windows.Forms.ColumnHeader columnHeaderName;

        System.Windows.Forms.ColumnHeader columnHeaderVersion;

        DevExpress.XtraEditors.MemoEdit memoEditDetails;

        DevExpress.XtraEditors.SimpleButton simpleButtonCopy;

        DevExpress.XtraEditors.SimpleButton simpleButtonOK;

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
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelControlProduct = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCopyright = new DevExpress.XtraEditors.LabelControl();
            this.labelControlLicensee = new DevExpress.XtraEditors.LabelControl();
            this.labelControlLicense = new DevExpress.XtraEditors.LabelControl();
            this.listViewAssemblies = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.memoEditDetails = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDetails.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelControlProduct
            // 
            this.labelControlProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControlProduct.Location = new System.Drawing.Point(88, 12);
            this.labelControlProduct.Name = "labelControlProduct";
            this.labelControlProduct.TabIndex = 0;
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Location = new System.Drawing.Point(88, 38);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.TabIndex = 1;
            // 
            // labelControlCopyright
            // 
            this.labelControlCopyright.Location = new System.Drawing.Point(88, 56);
            this.labelControlCopyright.Name = "labelControlCopyright";
            this.labelControlCopyright.TabIndex = 2;
            // 
            // labelControlLicensee
            // 
            this.labelControlLicensee.Location = new System.Drawing.Point(88, 74);
            this.labelControlLicensee.Name = "labelControlLicensee";
            this.labelControlLicensee.TabIndex = 3;
            // 
            // labelControlLicense
            // 
            this.labelControlLicense.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlLicense.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlLicense.Location = new System.Drawing.Point(88, 92);
            this.labelControlLicense.Name = "labelControlLicense";
            this.labelControlLicense.Size = new System.Drawing.Size(380, 32);
            this.labelControlLicense.TabIndex = 4;
            // 
            // listViewAssemblies
            // 
            this.listViewAssemblies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAssemblies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeaderName, this.columnHeaderVersion });
            this.listViewAssemblies.FullRowSelect = true;
            this.listViewAssemblies.HideSelection = false;
            this.listViewAssemblies.Location = new System.Drawing.Point(12, 132);
            this.listViewAssemblies.MultiSelect = false;
            this.listViewAssemblies.Name = "listViewAssemblies";
            this.listViewAssemblies.Size = new System.Drawing.Size(456, 150);
            this.listViewAssemblies.TabIndex = 5;
            this.listViewAssemblies.View = System.Windows.Forms.View.Details;
            this.listViewAssemblies.SelectedIndexChanged += new System.EventHandler(this.listViewAssemblies_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Assembly";
            this.columnHeaderName.Width = 300;
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Text = "Version";
            this.columnHeaderVersion.Width = 130;
            // 
            // memoEditDetails
            // 
            this.memoEditDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditDetails.Location = new System.Drawing.Point(12, 288);
            this.memoEditDetails.Name = "memoEditDetails";
            this.memoEditDetails.Properties.ReadOnly = true;
            this.memoEditDetails.Size = new System.Drawing.Size(456, 60);
            this.memoEditDetails.TabIndex = 6;
            // 
            // simpleButtonCopy
            // 
            this.simpleButtonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCopy.Location = new System.Drawing.Point(312, 358);
            this.simpleButtonCopy.Name = "simpleButtonCopy";
            this.simpleButtonCopy.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCopy.TabIndex = 7;
            this.simpleButtonCopy.Text = "&Copy";
            this.simpleButtonCopy.Click += new System.EventHandler(this.simpleButtonCopy_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(393, 358);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 8;
            this.simpleButtonOK.Text = "OK";
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.CancelButton = this.simpleButtonOK;
            this.ClientSize = new System.Drawing.Size(480, 393);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCopy);
            this.Controls.Add(this.memoEditDetails);
            this.Controls.Add(this.listViewAssemblies);
            this.Controls.Add(this.labelControlLicense);
            this.Controls.Add(this.labelControlLicensee);
            this.Controls.Add(this.labelControlCopyright);
            this.Controls.Add(this.labelControlVersion);
            this.Controls.Add(this.labelControlProduct);
            this.Controls.Add(this.pictureBoxIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDetails.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
