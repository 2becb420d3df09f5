using DevExpress.XtraTab;

namespace DORVERIO.Developer.Common.UI.Controls
{
	partial class HelpDisplay
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Windows Forms
		private DevExpress.XtraTab.XtraTabControl helpTabControl;
		private DevExpress.XtraTab.XtraTabPage helpTabPageHelp;
        private System.Windows.Forms.WebBrowser helpWebBrowser;
        private DevExpress.XtraTab.XtraTabPage helpTabPageVARCheat;
        private System.Windows.Forms.WebBrowser varCheatWebBrowser;
        private DevExpress.XtraTab.XtraTabPage helpTabPageJOBCheat;
        private System.Windows.Forms.WebBrowser jobCheatWebBrowser;
        #endregion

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
            this.helpTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.helpTabPageHelp = new DevExpress.XtraTab.XtraTabPage();
            this.helpWebBrowser = new System.Windows.Forms.WebBrowser();
            this.helpTabPageVARCheat = new DevExpress.XtraTab.XtraTabPage();
            this.varCheatWebBrowser = new System.Windows.Forms.WebBrowser();
            this.helpTabPageJOBCheat = new DevExpress.XtraTab.XtraTabPage();
            this.jobCheatWebBrowser = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.helpTabControl)).BeginInit();
            this.helpTabControl.SuspendLayout();
            this.helpTabPageHelp.SuspendLayout();
            this.helpTabPageVARCheat.SuspendLayout();
            this.helpTabPageJOBCheat.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpTabControl
            // 
            this.helpTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpTabControl.Location = new System.Drawing.Point(0, 0);
            this.helpTabControl.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.helpTabControl.Name = "helpTabControl";
            this.helpTabControl.SelectedTabPage = this.helpTabPageHelp;
            this.helpTabControl.Size = new System.Drawing.Size(375, 155);
            this.helpTabControl.TabIndex = 1;
            this.helpTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.helpTabPageHelp,
            this.helpTabPageVARCheat,
            this.helpTabPageJOBCheat});
            // 
            // helpTabPageHelp
            // 
            this.helpTabPageHelp.Controls.Add(this.helpWebBrowser);
            this.helpTabPageHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpTabPageHelp.Name = "helpTabPageHelp";
            this.helpTabPageHelp.Size = new System.Drawing.Size(369, 127);
            this.helpTabPageHelp.Text = "Help display";
            // 
            // helpWebBrowser
            // 
            this.helpWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.helpWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.helpWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.helpWebBrowser.Name = "helpWebBrowser";
            this.helpWebBrowser.Size = new System.Drawing.Size(369, 127);
            this.helpWebBrowser.TabIndex = 1;
            // 
            // helpTabPageVARCheat
            // 
            this.helpTabPageVARCheat.Controls.Add(this.varCheatWebBrowser);
            this.helpTabPageVARCheat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpTabPageVARCheat.Name = "helpTabPageVARCheat";
            this.helpTabPageVARCheat.Size = new System.Drawing.Size(369, 127);
            this.helpTabPageVARCheat.Text = "VAR cheat sheet";
            // 
            // varCheatWebBrowser
            // 
            this.varCheatWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.varCheatWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.varCheatWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.varCheatWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.varCheatWebBrowser.Name = "varCheatWebBrowser";
            this.varCheatWebBrowser.Size = new System.Drawing.Size(369, 127);
            this.varCheatWebBrowser.TabIndex = 2;
            // 
            // helpTabPageJOBCheat
            // 
            this.helpTabPageJOBCheat.Controls.Add(this.jobCheatWebBrowser);
            this.helpTabPageJOBCheat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpTabPageJOBCheat.Name = "helpTabPageJOBCheat";
            this.helpTabPageJOBCheat.Size = new System.Drawing.Size(369, 127);
            this.helpTabPageJOBCheat.Text = "JOB cheat sheet";
            // 
            // jobCheatWebBrowser
            // 
            this.jobCheatWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jobCheatWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.jobCheatWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.jobCheatWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.jobCheatWebBrowser.Name = "jobCheatWebBrowser";
            this.jobCheatWebBrowser.Size = new System.Drawing.Size(369, 127);
            this.jobCheatWebBrowser.TabIndex = 3;
            // 
            // HelpDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpTabControl);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "HelpDisplay";
            this.Size = new System.Drawing.Size(375, 155);
            ((System.ComponentModel.ISupportInitialize)(this.helpTabControl)).EndInit();
            this.helpTabControl.ResumeLayout(false);
            this.helpTabPageHelp.ResumeLayout(false);
            this.helpTabPageVARCheat.ResumeLayout(false);
            this.helpTabPageJOBCheat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
