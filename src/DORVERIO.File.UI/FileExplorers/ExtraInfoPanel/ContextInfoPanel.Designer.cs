namespace DORVERIO.File.UI.FileExplorers.ExtraInfoPanel
{
    partial class ContextInfoPanel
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
            this._labelTitle = new DevExpress.XtraEditors.LabelControl();
            this._labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // _labelTitle
            // 
            this._labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._labelTitle.Appearance.Options.UseFont = true;
            this._labelTitle.AutoEllipsis = true;
            this._labelTitle.AutoSize = false;
            this._labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelTitle.Location = new System.Drawing.Point(3, 3);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(306, 16);
            this._labelTitle.TabIndex = 0;
            // 
            // _labelDescription
            // 
            this._labelDescription.AutoEllipsis = true;
            this._labelDescription.AutoSize = false;
            this._labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelDescription.Location = new System.Drawing.Point(3, 19);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(306, 45);
            this._labelDescription.TabIndex = 1;
            // 
            // ContextInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelDescription);
            this.Controls.Add(this._labelTitle);
            this.Name = "ContextInfoPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(312, 67);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _labelTitle;
        private DevExpress.XtraEditors.LabelControl _labelDescription;
    }
}
