using Raccoom.Windows.Forms;
namespace DORVERIO.File.UI.FileExplorers
{
    partial class FileList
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileList));
         this._treeView = new System.Windows.Forms.TreeView();
         this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
         this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
         this.popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
         this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
         this._upButton = new DevExpress.XtraEditors.SimpleButton();
         this._fileSystemWatcher = new System.IO.FileSystemWatcher();
         this._parentfileSystemWatcher = new System.IO.FileSystemWatcher();
         this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
         this.treeViewRecursiveChecked = new TreeViewFolderBrowser();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
         this.panelControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
         this.panelControl4.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
         this.panelControl2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._fileSystemWatcher)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._parentfileSystemWatcher)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
         this.popupContainerControl.SuspendLayout();
         this.SuspendLayout();
         // 
         // _treeView
         // 
         this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
         this._treeView.HideSelection = false;
         this._treeView.Indent = 19;
         this._treeView.LabelEdit = true;
         this._treeView.Location = new System.Drawing.Point(0, 38);
         this._treeView.Name = "_treeView";
         this._treeView.ShowLines = false;
         this._treeView.ShowPlusMinus = false;
         this._treeView.ShowRootLines = false;
         this._treeView.Size = new System.Drawing.Size(303, 533);
         this._treeView.TabIndex = 0;
         // 
         // panelControl1
         // 
         this.panelControl1.Controls.Add(this.panelControl4);
         this.panelControl1.Controls.Add(this.panelControl2);
         this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelControl1.Location = new System.Drawing.Point(0, 0);
         this.panelControl1.Name = "panelControl1";
         this.panelControl1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
         this.panelControl1.Size = new System.Drawing.Size(303, 38);
         this.panelControl1.TabIndex = 4;
         this.panelControl1.Click += new System.EventHandler(this.panelControl1_Click);
         // 
         // panelControl4
         // 
         this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControl4.Controls.Add(this.popupContainerEdit);
         this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl4.Location = new System.Drawing.Point(4, 4);
         this.panelControl4.Margin = new System.Windows.Forms.Padding(0);
         this.panelControl4.Name = "panelControl4";
         this.panelControl4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 3);
         this.panelControl4.Size = new System.Drawing.Size(269, 29);
         this.panelControl4.TabIndex = 6;
         this.panelControl4.Click += new System.EventHandler(this.panelControl4_Click);
         // 
         // popupContainerEdit
         // 
         this.popupContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
         this.popupContainerEdit.EditValue = "";
         this.popupContainerEdit.Location = new System.Drawing.Point(3, 4);
         this.popupContainerEdit.Name = "popupContainerEdit";
         this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.popupContainerEdit.Properties.ShowPopupCloseButton = false;
         this.popupContainerEdit.Size = new System.Drawing.Size(263, 20);
         this.popupContainerEdit.TabIndex = 6;
         // 
         // panelControl2
         // 
         this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.panelControl2.Controls.Add(this._upButton);
         this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
         this.panelControl2.Location = new System.Drawing.Point(273, 4);
         this.panelControl2.Margin = new System.Windows.Forms.Padding(0);
         this.panelControl2.Name = "panelControl2";
         this.panelControl2.Padding = new System.Windows.Forms.Padding(3);
         this.panelControl2.Size = new System.Drawing.Size(26, 29);
         this.panelControl2.TabIndex = 4;
         // 
         // _upButton
         // 
         this._upButton.Appearance.BackColor = System.Drawing.Color.Transparent;
         this._upButton.Appearance.Options.UseBackColor = true;
         this._upButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
         this._upButton.Dock = System.Windows.Forms.DockStyle.Fill;
         this._upButton.ImageOptions.Image = global::DORVERIO.File.UI.Properties.Resources.up_folder_16;
         this._upButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
         this._upButton.Location = new System.Drawing.Point(3, 3);
         this._upButton.Margin = new System.Windows.Forms.Padding(0);
         this._upButton.Name = "_upButton";
         this._upButton.Size = new System.Drawing.Size(20, 23);
         this._upButton.TabIndex = 3;
         this._upButton.TabStop = false;
         this._upButton.Click += new System.EventHandler(this._upButton_Click);
         // 
         // _fileSystemWatcher
         // 
         this._fileSystemWatcher.EnableRaisingEvents = true;
         this._fileSystemWatcher.SynchronizingObject = this;
         this._fileSystemWatcher.Created += new System.IO.FileSystemEventHandler(this._fileSystemWatcher_Created);
         this._fileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this._fileSystemWatcher_Deleted);
         this._fileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this._fileSystemWatcher_Renamed);
         // 
         // _parentfileSystemWatcher
         // 
         this._parentfileSystemWatcher.EnableRaisingEvents = true;
         this._parentfileSystemWatcher.SynchronizingObject = this;
         this._parentfileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this._parentfileSystemWatcher_Deleted);
         this._parentfileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this._parentfileSystemWatcher_Renamed);
         // 
         // popupContainerControl
         // 
         this.popupContainerControl.Controls.Add(this.treeViewRecursiveChecked);
         this.popupContainerControl.Location = new System.Drawing.Point(5, 176);
         this.popupContainerControl.Name = "popupContainerControl";
         this.popupContainerControl.Size = new System.Drawing.Size(267, 392);
         this.popupContainerControl.TabIndex = 6;
         // 
         // treeViewRecursiveChecked
         // 
         this.treeViewRecursiveChecked.CheckBoxBehaviorMode = Raccoom.Windows.Forms.CheckBoxBehaviorMode.None;
         this.treeViewRecursiveChecked.DataSource = null;
         this.treeViewRecursiveChecked.Dock = System.Windows.Forms.DockStyle.Fill;
         this.treeViewRecursiveChecked.DriveTypesChanged = null;
         this.treeViewRecursiveChecked.HideSelection = false;
         this.treeViewRecursiveChecked.Location = new System.Drawing.Point(0, 0);
         this.treeViewRecursiveChecked.Name = "treeViewRecursiveChecked";
         this.treeViewRecursiveChecked.SelectedDirectories = ((System.Collections.Specialized.StringCollection)(resources.GetObject("treeViewRecursiveChecked.SelectedDirectories")));
         this.treeViewRecursiveChecked.Size = new System.Drawing.Size(267, 392);
         this.treeViewRecursiveChecked.TabIndex = 1;
         this.treeViewRecursiveChecked.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewRecursiveChecked_NodeMouseDoubleClick);
         // 
         // FileList
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.popupContainerControl);
         this.Controls.Add(this._treeView);
         this.Controls.Add(this.panelControl1);
         this.Name = "FileList";
         this.Size = new System.Drawing.Size(303, 571);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
         this.panelControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
         this.panelControl4.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
         this.panelControl2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this._fileSystemWatcher)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._parentfileSystemWatcher)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
         this.popupContainerControl.ResumeLayout(false);
         this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.SplitterControl _splitterControl;        
        private DevExpress.XtraEditors.PanelControl _panelControl;
       
        private System.Windows.Forms.TreeView _treeView;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton _upButton;
        private System.IO.FileSystemWatcher _fileSystemWatcher;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.IO.FileSystemWatcher _parentfileSystemWatcher;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private Raccoom.Windows.Forms.TreeViewFolderBrowser treeViewRecursiveChecked;
    }
}
