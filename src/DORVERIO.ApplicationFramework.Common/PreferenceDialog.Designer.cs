namespace DORVERIO.ApplicationFramework.Common
{
    partial class PreferenceDialog
    {
        System.ComponentModel.IContainer components;

        System.Windows.Forms.Panel panel1;

        DevExpress.XtraEditors.SimpleButton buttonCancel_;

        DevExpress.XtraEditors.SimpleButton buttonOK_;

        DevExpress.XtraLayout.LayoutControl layoutControl_;
        
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain_;

        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPage_;

        DevExpress.XtraEditors.GroupControl groupControl1;

        DevExpress.XtraEditors.ListBoxControl listBoxCategories_;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.listBoxCategories_ = new DevExpress.XtraEditors.ListBoxControl();
            this.layoutControl_ = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupMain_ = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupPage_ = new DevExpress.XtraLayout.LayoutControlGroup();
            this.buttonCancel_ = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK_ = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPage_)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.groupControl1);
            this.panel1.Controls.Add(this.layoutControl_);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(591, 323);
            this.panel1.TabIndex = 0;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl1.Controls.Add(this.listBoxCategories_);
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(117, 319);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.Text = "groupControl1";
            // 
            // listBoxCategories_
            // 
            this.listBoxCategories_.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxCategories_.Appearance.Options.UseBackColor = true;
            this.listBoxCategories_.Appearance.Options.UseFont = true;
            this.listBoxCategories_.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listBoxCategories_.DisplayMember = "Name";
            this.listBoxCategories_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxCategories_.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.listBoxCategories_.HotTrackItems = true;
            this.listBoxCategories_.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.listBoxCategories_.ItemHeight = 30;
            this.listBoxCategories_.Location = new System.Drawing.Point(2, 2);
            this.listBoxCategories_.Name = "listBoxCategories_";
            this.listBoxCategories_.Size = new System.Drawing.Size(113, 315);
            this.listBoxCategories_.TabIndex = 10;
            this.listBoxCategories_.SelectedValueChanged += new System.EventHandler(this.listBoxCategories__SelectedValueChanged);
            // 
            // layoutControl_
            // 
            this.layoutControl_.AllowCustomizationMenu = false;
            this.layoutControl_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl_.Location = new System.Drawing.Point(121, 0);
            this.layoutControl_.Name = "layoutControl_";
            this.layoutControl_.Root = this.layoutControlGroupMain_;
            this.layoutControl_.Size = new System.Drawing.Size(470, 323);
            this.layoutControl_.TabIndex = 6;
            this.layoutControl_.Text = "layoutControl1";
            // 
            // layoutControlGroupMain_
            // 
            this.layoutControlGroupMain_.CustomizationFormText = "Root";
            this.layoutControlGroupMain_.GroupBordersVisible = false;
            this.layoutControlGroupMain_.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupPage_});
            this.layoutControlGroupMain_.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain_.Name = "layoutControlGroupMain_";
            this.layoutControlGroupMain_.Size = new System.Drawing.Size(470, 323);
            this.layoutControlGroupMain_.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain_.Text = "layoutControlGroupMain_";
            this.layoutControlGroupMain_.TextVisible = false;
            // 
            // layoutControlGroupPage_
            // 
            this.layoutControlGroupPage_.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroupPage_.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroupPage_.CustomizationFormText = "pageCaption";
            this.layoutControlGroupPage_.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPage_.Name = "layoutControlGroupPage_";
            this.layoutControlGroupPage_.Size = new System.Drawing.Size(470, 323);
            this.layoutControlGroupPage_.Text = "pageCaption";
            // 
            // buttonCancel_
            // 
            this.buttonCancel_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel_.Location = new System.Drawing.Point(505, 334);
            this.buttonCancel_.Name = "buttonCancel_";
            this.buttonCancel_.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel_.TabIndex = 1;
            this.buttonCancel_.Text = "Cancel";
            // 
            // buttonOK_
            // 
            this.buttonOK_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK_.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK_.Location = new System.Drawing.Point(424, 335);
            this.buttonOK_.Name = "buttonOK_";
            this.buttonOK_.Size = new System.Drawing.Size(75, 23);
            this.buttonOK_.TabIndex = 2;
            this.buttonOK_.Text = "OK";
            // 
            // PreferenceDialog
            // 
            this.AcceptButton = this.buttonOK_;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel_;
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.Controls.Add(this.buttonOK_);
            this.Controls.Add(this.buttonCancel_);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "PreferenceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.PreferenceDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PreferenceDialog_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreferenceDialog_FormClosing);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPage_)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
