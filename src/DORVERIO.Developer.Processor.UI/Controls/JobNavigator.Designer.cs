namespace DORVERIO.Developer.Processor.UI.Controls
{
    partial class JobNavigator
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.simpleButtonFirstJob = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFirstResult = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonLastResult = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonLastJob = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButtonFirstJob
            // 
            this.simpleButtonFirstJob.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonFirstJob.Location = new System.Drawing.Point(8, 7);
            this.simpleButtonFirstJob.Name = "simpleButtonFirstJob";
            this.simpleButtonFirstJob.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonFirstJob.TabIndex = 0;
            this.simpleButtonFirstJob.Text = "|<< First job";
            this.toolTip.SetToolTip(this.simpleButtonFirstJob, "First result of the first job");
            this.simpleButtonFirstJob.Click += new System.EventHandler(this.simpleButtonFirstJob_Click);
            // 
            // simpleButtonFirstResult
            // 
            this.simpleButtonFirstResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonFirstResult.Location = new System.Drawing.Point(109, 7);
            this.simpleButtonFirstResult.Name = "simpleButtonFirstResult";
            this.simpleButtonFirstResult.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonFirstResult.TabIndex = 1;
            this.simpleButtonFirstResult.Text = "|< First result";
            this.toolTip.SetToolTip(this.simpleButtonFirstResult, "First result of this job");
            this.simpleButtonFirstResult.Click += new System.EventHandler(this.simpleButtonFirstResult_Click);
            // 
            // simpleButtonPrevious
            // 
            this.simpleButtonPrevious.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonPrevious.Location = new System.Drawing.Point(210, 7);
            this.simpleButtonPrevious.Name = "simpleButtonPrevious";
            this.simpleButtonPrevious.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonPrevious.TabIndex = 2;
            this.simpleButtonPrevious.Text = "< Previous";
            this.toolTip.SetToolTip(this.simpleButtonPrevious, "Previous result");
            this.simpleButtonPrevious.Click += new System.EventHandler(this.simpleButtonPrevious_Click);
            // 
            // simpleButtonNext
            // 
            this.simpleButtonNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonNext.Location = new System.Drawing.Point(311, 7);
            this.simpleButtonNext.Name = "simpleButtonNext";
            this.simpleButtonNext.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonNext.TabIndex = 3;
            this.simpleButtonNext.Text = "Next >";
            this.toolTip.SetToolTip(this.simpleButtonNext, "Next result");
            this.simpleButtonNext.Click += new System.EventHandler(this.simpleButtonNext_Click);
            // 
            // simpleButtonLastResult
            // 
            this.simpleButtonLastResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonLastResult.Location = new System.Drawing.Point(412, 7);
            this.simpleButtonLastResult.Name = "simpleButtonLastResult";
            this.simpleButtonLastResult.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonLastResult.TabIndex = 4;
            this.simpleButtonLastResult.Text = "Last result >|";
            this.toolTip.SetToolTip(this.simpleButtonLastResult, "Last result of this job");
            this.simpleButtonLastResult.Click += new System.EventHandler(this.simpleButtonLastResult_Click);
            // 
            // simpleButtonLastJob
            // 
            this.simpleButtonLastJob.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonLastJob.Location = new System.Drawing.Point(513, 7);
            this.simpleButtonLastJob.Name = "simpleButtonLastJob";
            this.simpleButtonLastJob.Size = new System.Drawing.Size(95, 20);
            this.simpleButtonLastJob.TabIndex = 5;
            this.simpleButtonLastJob.Text = "Last job >>|";
            this.toolTip.SetToolTip(this.simpleButtonLastJob, "Last result of the last job");
            this.simpleButtonLastJob.Click += new System.EventHandler(this.simpleButtonLastJob_Click);
            // 
            // JobNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.simpleButtonLastJob);
            this.Controls.Add(this.simpleButtonLastResult);
            this.Controls.Add(this.simpleButtonNext);
            this.Controls.Add(this.simpleButtonPrevious);
            this.Controls.Add(this.simpleButtonFirstResult);
            this.Controls.Add(this.simpleButtonFirstJob);
            this.Name = "JobNavigator";
            this.Size = new System.Drawing.Size(741, 35);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFirstJob;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFirstResult;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPrevious;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNext;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLastResult;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLastJob;
    }
}
