/*
 * Shows the contents of one disk folder as a flat tree and keeps it in step with the disk and with
 * the user's navigation. The explorer manager and the file-list handler come in through the
 * constructor, and the handler does the real work: validating and listing folders, choosing icons,
 * renaming, deleting, pasting and opening files. Navigation flows from the double-click, the up
 * button or the folder popup into NavigateToFolder, then CurrentPath, then LoadFileList, which on
 * success re-points the two file-system watchers and syncs the popup's folder tree. The watchers
 * then add, remove and re-key nodes as the folder changes, and the parent watcher follows the
 * current folder when it is renamed or deleted. A second set of thread-marshaling methods
 * maintains nodes tied to IExplorerNode objects through a lookup table.
 */
#region References

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DORVERIO.File.UI.Interfaces;

#endregion

#pragma warning disable 809 //Obsolete attribute warning

namespace DORVERIO.File.UI.FileExplorers
{
    public partial class FileList : DORVERIO.Developer.Common.UI.Controls.DORVERIOUserControl, INavBarGroupable
    {
        /// <summary>
        /// Set only by the four-argument constructor through InitializeInfoBar; stays null
        /// otherwise.
        /// </summary>
        private ExtraInfoPanel.ContextInfoPanel _extraInfoPanel;
        private readonly IFileListHandler _fileListHandler;
        /// <summary>
        /// Root manager handed to the handler for paths and views, and exposed as Manager and
        /// GroupControlManager.
        /// </summary>
        private readonly IExplorerManager _fastRootFolder;
        /// <summary>
        /// Null until InitFileList creates it, and LoadFileList and CreateNode pass it to the
        /// handler, so InitFileList must run first.
        /// </summary>
        private ImageList _icons;
        /// <summary>
        /// Empty until InitFileList reads the handler's local path; every later value has passed
        /// ValidateFileLocation in the setter.
        /// </summary>
        private string _currentPath = "";
        /// <summary>
        /// Maps each IExplorerNode given to Add onto its TreeNode so Remove, Update, RefreshNode,
        /// ExpandNode and Select can find it; Clear empties it together with the tree.
        /// </summary>
        private Hashtable _indexKeyToTreeNode = new Hashtable();
        /// <summary>
        /// Source path and mode of the pending cut or copy, written by SetObjectToPaste and read by
        /// PasteDiskObject.
        /// </summary>
        private String _objectToPastePath = "";
        private EPasteStyle _pasteStyle = EPasteStyle.None;

        /// <summary>
        /// Stores the dependencies and builds the designer controls, records this control as the
        /// one getInstance returns, and binds the popup folder tree to the path edit box.
        /// </summary>
        public FileList(IExplorerManager fastRootFolder, IFileListHandler fileListHandler)
        {
            _fastRootFolder = fastRootFolder;
            _fileListHandler = fileListHandler;
            InitializeComponent();
            fl = this;
            this.popupContainerEdit.Properties.PopupControl = this.popupContainerControl;
        }

        /// <summary>
        /// Adds a context menu to the file tree on top of the base setup.
        /// </summary>
        public FileList(IExplorerManager fastRootFolder, IFileListHandler fileListHandler, ContextMenu contextMenu): this(fastRootFolder, fileListHandler)
        {
            this._treeView.ContextMenu = contextMenu;
        }

        /// <summary>
        /// Adds the resizable info bar at the bottom on top of the context-menu setup.
        /// </summary>
        public FileList(
            IExplorerManager fastRootFolder, 
            IFileListHandler fileListHandler, 
            ContextMenu contextMenu,
            ExtraInfoPanel.ContextInfoPanel extraInfoPanel) : this(fastRootFolder, fileListHandler, contextMenu)
        {
            this.InitializeInfoBar(extraInfoPanel);
        }

        public string CurrentPath
        {
            get { return _currentPath; }
            // Only validates and updates the folder name in the edit box; the tree is reloaded by
            // LoadFileList, which NavigateToFolder calls after setting this.
            set
            {
                if (_fileListHandler.ValidateFileLocation(value))
                {
                    _currentPath = value;
                    this.UpdateFolderNavigation(_currentPath);
                }
                else
                {
                    // On a path the handler rejects, an error popup is shown and the stored path
                    // stays as it was.
                    PopupService.Instance.PopupErrorOk(
                        ResourceService.GetLabelText(
                            ETextResource.Folder_cannot_be_navigated),
                        ResourceService.GetLabelText(
                            ETextResource.Folder_cannot_be_located));
                }
            }
        }

        private void UpdateFolderNavigation(string currentPath)
        {
            DirectoryInfo di;
            di = new DirectoryInfo(currentPath);

            // Only the last path segment is shown, e.g. "C:\Projects\Demo" shows "Demo".
            this.popupContainerEdit.EditValue = di.Name;
        }

        public TreeNode SelectedNode
        {
            get { return _treeView.SelectedNode; }
        }

        public EPasteStyle PasteStyle
        {
            get { return _pasteStyle; }
        }

        public string ObjectToPastePath
        {
            get { return _objectToPastePath; }
        }

        private void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Passes the node's Name key, which for nodes made by CreateNode is the item's full
            // path.
            _fileListHandler.SelectObject(this.Manager, e.Node.Name);
        }

        private void _treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //we only care about mouse down at this point            
            if (e.Button != MouseButtons.None)
            {
                // Any real button press refreshes the handler's navigation state, not only right
                // clicks.
                _fileListHandler.RefreshNavigationService();

                if (e.Button == MouseButtons.Right)
                {
                    // Selecting the node first makes the context menu and PasteDiskObject act on
                    // the clicked item rather than the old selection.
                    if (e.Node != null)
                    {
                        //select item that is about to get right click menu
                        _treeView.SelectedNode = e.Node;
                    }
                }
            }
        }

        private void _treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Windows Forms gives a null label when the edit ended without a new text; cancelling
            // keeps the old text.
            if (e.Label == null)
            {
                e.CancelEdit = true;
                return;
            }

            if (!_fileListHandler.IsValidFileName(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            // A failed rename also cancels, so the node reverts; after a successful rename the
            // watcher's Renamed event re-keys the node to the new path.
            if (!_fileListHandler.RenameDiskObject(e.Node.Name, e.Label))
            {
                e.CancelEdit = true;
            }
        }

        private void _treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (_treeView.SelectedNode != null)
            {
                // The node's Name holds the full path, so the disk is checked directly; a path
                // that is neither folder nor file does nothing.
                string tmpPath = _treeView.SelectedNode.Name;

                if (System.IO.Directory.Exists(tmpPath))
                {
                    // The folder is recorded as last used before navigating, even if the
                    // navigation then fails and rolls back.
                    GlobalSettings.Globals.lastUsedDir = tmpPath;
                    NavigateToFolder(tmpPath);
                }
                else if (System.IO.File.Exists(tmpPath))
                {
                    // The node text becomes the view's title and the file path its source.
                    IExplorerView view = _fileListHandler.LoadExplorerView(_treeView.SelectedNode.Text, tmpPath, _fastRootFolder);
                    _fileListHandler.OpenView(view);
                } 
            }
        }

        private void _upButton_Click(object sender, EventArgs e)
        {
            // Re-checks the current folder, which may have vanished since it was loaded, before
            // stepping up.
            if (_fileListHandler.ValidateFileLocation(CurrentPath))
            {
                DirectoryInfo parent = null;
                // GetParent returns null at a root, e.g. "C:\a\b" gives "C:\a" but "C:\" gives
                // null, so the button does nothing at the top.
                parent = Directory.GetParent(_currentPath);
                if (parent != null)
                {
                    // Records the folder being left, not the parent being entered.
                    GlobalSettings.Globals.lastUsedDir = this.CurrentPath;
                    NavigateToFolder(parent.FullName);
                }
            }
            else
            {
                PopupService.Instance.PopupErrorOk(
                    ResourceService.GetLabelText(
                        ETextResource.Folder_cannot_be_navigated),
                    ResourceService.GetLabelText(
                        ETextResource.Folder_cannot_be_located));
            }
        }

        private void panelControl1_Click(object sender, EventArgs e)
        {
            // Clicks on the toolbar's empty panel hand focus to the containing control.
            this.Parent.Focus();
        }

        private void panelControl4_Click(object sender, EventArgs e)
        {
            this.Parent.Focus();
        }

        private void treeViewRecursive_SelectedDirectoriesChanged(object sender, Raccoom.Windows.Forms.SelectedDirectoriesChangedEventArgs e)
        {
            this.UpdatePopupContainerEditValue();
        }

        private void treeViewRecursiveChecked_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Closing the popup first, then navigating to the double-clicked folder if it exists.
            this.popupContainerEdit.ClosePopup();
            this.UpdatePopupContainerEditValue();
        }

        private void _fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // The designer sets SynchronizingObject to this control, so the watcher events run on
            // the control's thread and may touch the tree directly.
            CreateNode(e.FullPath, e.Name);
        }

        private void _fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            DeleteNode(e.FullPath);
        }

        private void _fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            RenameNode(e.OldFullPath, e.FullPath, e.Name);
        }

        private void SetFileSystemWatcherPath()
        {
            // Called only after a successful load, so both watchers follow the folder actually
            // shown.
            DirectoryInfo di = new DirectoryInfo(CurrentPath);

            // At a root there is no parent, so the parent watcher keeps whatever folder it watched
            // before.
            if (di.Parent != null)
            {
                _parentfileSystemWatcher.Path = di.Parent.FullName;
            }

            _fileSystemWatcher.Path = CurrentPath;
        }

        private void CreateNode(string path, string name)
        {
            // Nodes created here carry no Tag, so SetNodeImage leaves their icon alone.
            string iconKey;

            if (Directory.Exists(path))
            {
                iconKey = _fileListHandler.GetFolderClosedIconKey(_icons);
            }
            else
            {
                iconKey = _fileListHandler.GetFileIconKey(_icons, 
                                                              Path.GetExtension(path), 
                                                              path);
            }

            // Keyed by full path so DeleteNode, RenameNode and the selection handlers can find the
            // node by path; always added at the top level.
            _treeView.Nodes.Add(path, name, iconKey, iconKey);
        }

        private void DeleteNode(string path)
        {
            // RemoveByKey searches only the top level, matching where CreateNode puts nodes.
            _treeView.Nodes.RemoveByKey(path);
        }

        private void RenameNode(string oldPath, string newPath, string newName)
        {
            // Finds only top-level nodes; both key and text change so later deletes and selections
            // use the new path.
            TreeNode[] nodes = _treeView.Nodes.Find(oldPath, false);

            if (nodes.Length > 0)
            {
                nodes[0].Name = newPath;
                nodes[0].Text = newName;
            }
        }

        private void _parentfileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // The parent watcher sees the current folder as an entry of its parent, so this
            // catches deletion of the shown folder itself.
            if (e.FullPath == CurrentPath)
            {
                DirectoryInfo di = new DirectoryInfo(e.FullPath);

                // Falls back to the drive root, e.g. deleting "D:\work\tmp" while shown moves to
                // "D:\"; unlike NavigateToFolder there is no rollback if the load fails.
                if (di.Root != null && di.Root.Exists)
                {
                    CurrentPath = di.Root.FullName;
                    LoadFileList();
                }
            }
        }

        private void _parentfileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // Follows a rename of the shown folder, e.g. "C:\a\old" to "C:\a\new", and reloads
            // from the new path.
            if (e.OldFullPath == CurrentPath)
            {
                CurrentPath = e.FullPath;
                LoadFileList();
            }
        }

        private void InitializeInfoBar(ExtraInfoPanel.ContextInfoPanel extraInfoPanel)
        {
            // Builds the bottom info area in code: a splitter and a bottom panel that hosts the
            // info panel filling it.
            this._extraInfoPanel = extraInfoPanel;

            this._splitterControl = new DevExpress.XtraEditors.SplitterControl();
            this._panelControl = new DevExpress.XtraEditors.PanelControl();

            //
            // splitterControl1
            //
            this._splitterControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._splitterControl.Location = new System.Drawing.Point(0, 105);
            this._splitterControl.Name = "splitterControl1";
            this._splitterControl.Size = new System.Drawing.Size(312, 6);
            this._splitterControl.TabIndex = 2;
            this._splitterControl.TabStop = false;
            this.Controls.Add(this._splitterControl);

            //
            // _extraInfoPanel
            //
            this._extraInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._extraInfoPanel.Location = new System.Drawing.Point(0, 311);
            this._extraInfoPanel.Name = "_extraInfoPanel";
            this._extraInfoPanel.Size = new System.Drawing.Size(312, 67);
            // Adding the info panel again to _panelControl below moves it there, since a Windows
            // Forms control has only one parent.
            this.Controls.Add(this._extraInfoPanel);

            //
            // panelControl1
            //
            this._panelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelControl.Location = new System.Drawing.Point(0, 311);
            this._panelControl.Name = "panelControl1";
            this._panelControl.Size = new System.Drawing.Size(312, 67);
            this._panelControl.TabIndex = 3;
            this._panelControl.Controls.Add(this._extraInfoPanel);
            this.Controls.Add(this._panelControl);
        }

        /// <summary>
        /// Each call creates a fresh icon list and attaches every tree handler again; it ends by
        /// loading the list and then handing this control to the handler.
        /// </summary>
        public void InitFileList()
        {
            // The icon list must exist before the handler fills it in AddInitialIcons and before
            // any load asks it for keys.
            _icons = new ImageList();
            _icons.ColorDepth = ColorDepth.Depth32Bit;

            AddInitialIcons();

            _treeView.ImageList = _icons;
            _treeView.ItemHeight = 20;
            _treeView.AfterSelect += new TreeViewEventHandler(_treeView_AfterSelect);
            _treeView.AfterLabelEdit += new NodeLabelEditEventHandler(_treeView_AfterLabelEdit);
            _treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(_treeView_NodeMouseDoubleClick);
            _treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(_treeView_NodeMouseClick);
            // Mono shows the context menu before NodeMouseClick: the right-clicked item is selected on mouse down.
            _treeView.MouseDown += (sender, e) => { TreeNode node = _treeView.GetNodeAt(e.Location); if (e.Button == MouseButtons.Right && node != null) _treeView.SelectedNode = node; };
            // Mono begins the rename on the mouse down on the selected item, so a double-click renamed as well: as on Windows, the rename
            // begins only when no second click follows within the double-click time.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The timer interval equals the system double-click time, so a second click
                // arriving within it can stop the rename.
                Timer renameTimer = new Timer { Interval = SystemInformation.DoubleClickTime };
                // BeginEdit raises BeforeLabelEdit again, but by then the left button is up, so
                // the edit is allowed through this time.
                renameTimer.Tick += (sender, e) => { renameTimer.Stop(); if (_treeView.SelectedNode != null) _treeView.SelectedNode.BeginEdit(); };
                // An edit started while the left button is down is cancelled and deferred to the
                // timer.
                _treeView.BeforeLabelEdit += (sender, e) => { if (Control.MouseButtons == MouseButtons.Left) { e.CancelEdit = true; renameTimer.Start(); } };
                _treeView.NodeMouseDoubleClick += (sender, e) => renameTimer.Stop();
                // Changing the selection also cancels a pending rename, so a click that merely
                // selects never renames.
                _treeView.AfterSelect += (sender, e) => renameTimer.Stop();
            }

            // Goes through the validating setter, so an invalid start path leaves CurrentPath
            // empty and shows the error popup.
            CurrentPath = _fileListHandler.GetLocalPath(_fastRootFolder);

            this.InitializeTreeViewFolderBrowser();
            this.LoadFileList();
            // Runs last, after the tree has been loaded and the watchers placed.
            _fileListHandler.Initialize(this);
        }

        protected void InitializeTreeViewFolderBrowser()
        {
            Raccoom.Windows.Forms.TreeViewFolderBrowserDataProviderShell32 provider = new Raccoom.Windows.Forms.TreeViewFolderBrowserDataProviderShell32();
            // Once the tree has taken the provider, the variable is cleared so the finally block
            // disposes it only if setup failed before that point.
            try
            {
                // Optionally configure the data provider.
                provider.EnableContextMenu = false;
                provider.ShowAllShellObjects = false;
                // Assign the data provider.
                this.treeViewRecursiveChecked.DataSource = provider;

                provider = null; // This way it will not be disposed when the finally block runs.

                // Optionally specify the .NET special folder to use as the root of tree.
                this.treeViewRecursiveChecked.RootFolder = Environment.SpecialFolder.Desktop;

                this.treeViewRecursiveChecked.Populate(Environment.SpecialFolder.ApplicationData);
            }
            finally
            {
                if (provider != null)
                {
                    provider.Dispose();
                }
            }
       }

        private void SelectTreeViewNode(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            // Jumps the popup tree to the folder only when the shell data provider set up in
            // InitializeTreeViewFolderBrowser is in place.
            if(this.treeViewRecursiveChecked.DataSource != null && this.treeViewRecursiveChecked.DataSource is Raccoom.Windows.Forms.TreeViewFolderBrowserDataProviderShell32)
            {
                this.treeViewRecursiveChecked.ShowFolder(di.FullName);
            }
        }

        private void AddInitialIcons()
        {
           _fileListHandler.AddInitialIcons(this._icons);
        }

        public bool LoadFileList()
        {
            bool isLoaded = false;

            // The handler fills the tree from the current path; watchers and popup tree are
            // touched only when that succeeds.
            if (_fileListHandler.LoadFileList(this._treeView, this.CurrentPath, this._icons))    
            {
                SetFileSystemWatcherPath();
                SelectTreeViewNode(this.CurrentPath);
                isLoaded = true;                
            }
            
            return isLoaded;
        }

        /// <summary>
        /// Holds the last FileList constructed, returned by getInstance.
        /// </summary>
        static FileList fl;
        public static FileList getInstance()
        {
            return fl;
        }

        /// <summary>
        /// Rolls back on a failed load, e.g. from "C:\a" to "C:\b" where loading fails returns to
        /// "C:\a" and its name in the edit box; the tree is not reloaded for the old path.
        /// </summary>
        public void NavigateToFolder(string path)
        {
            string prevPath = CurrentPath;
            CurrentPath = path;

            if (!LoadFileList())
            {
                CurrentPath = prevPath;
            }
        }


        /// <summary>
        /// The icon depends on the tagged explorer node and whether it is expanded; the selected
        /// image is set equal so selection does not switch icons.
        /// </summary>
        private void SetNodeImage(TreeNode node)
        {
            if (node != null)
            {
                if (node.Tag != null)
                {
                    node.ImageKey = _fileListHandler.IconKey(node.Tag as IExplorerNode, _icons, node.IsExpanded);
                    node.SelectedImageKey = node.ImageKey;
                }
            }
        }

        /// <summary>
        /// Returns null when the explorer node was never added or was removed.
        /// </summary>
        private TreeNode LookupTreeNode(IExplorerNode folder)
        {
            return _indexKeyToTreeNode[folder] as TreeNode;
        }

        public bool DeleteDiskObject(TreeNode node)
        {            
			// The node's Name, its full path, is what the handler deletes.
			if (node == null) throw new ArgumentNullException(nameof(node));
            return _fileListHandler.DeleteDiskObject(node.Name);
        }

        public bool IsFolder(string path)
        {
            return _fileListHandler.IsFolder(path);
        }

		public bool DiskObjectExists(string path)
        {   
            return _fileListHandler.DiskObjectExists(path);
        }

		public void PasteDiskObject()
        {
            // Pastes into the selected node's path using the source and mode stored by
            // SetObjectToPaste.
            _fileListHandler.Paste(this.SelectedNode.Name, this.ObjectToPastePath, this.PasteStyle);
        }

        public void SetObjectToPaste(string path, EPasteStyle pasteStyle)
        {
            // Restores the normal colour of the node marked by the previous cut before storing the
            // new source.
            TreeNode node = _treeView.Nodes[this.ObjectToPastePath];

            if (node != null)
            {
                node.ForeColor = SystemColors.WindowText;
            }

            // A cut greys the currently selected node; a copy leaves the colours as they are.
            if (pasteStyle == EPasteStyle.Cut)
            {
                if (_treeView.SelectedNode != null)
                {
                    _treeView.SelectedNode.ForeColor = SystemColors.GrayText;
                }
            }

            this._objectToPastePath = path;
            this._pasteStyle = pasteStyle;
        }

        /// <summary>
        /// Reached from the popup tree; only an existing folder path triggers navigation, so
        /// virtual shell items are ignored.
        /// </summary>
        private void UpdatePopupContainerEditValue()
        {
            if (this.treeViewRecursiveChecked.SelectedNode != null)
            {
                var nodePath = this.treeViewRecursiveChecked.SelectedNode as Raccoom.Windows.Forms.TreeNodePath;
                if (nodePath != null && !string.IsNullOrEmpty(nodePath.Path) && Directory.Exists(nodePath.Path))
                {
                    this.NavigateToFolder(nodePath.Path);
                }
            }
        }

        #region MY_METHODS_DEPRECATED_BY_INTERFACES
        /// <summary>
        /// Delegate types used to re-run each notification method on the control's thread through
        /// Invoke.
        /// </summary>
        private delegate bool AddCallback(IExplorerNode o, IExplorerNode parentFolder);
        private delegate bool ClearCallback();
        private delegate bool RemoveCallback(IExplorerNode o);
        private delegate bool UpdateCallback(IExplorerNode o, string newValue);
        private delegate bool SelectCallback(IExplorer o);
        private delegate bool ExpandNodeCallback(IExplorerNode o);
        private delegate void BeginUpdateCallback();
        private delegate void EndUpdateCallback();
        private delegate bool RefreshCallback(IExplorerNode node);

        /// <summary>
        /// The root manager passed in at construction.
        /// </summary>
        public IExplorerManager Manager => _fastRootFolder;

        #region INotificationHandler Members

		public bool Add(IExplorerNode node)
        {
            return Add(node, null);
        }

		/// <summary>
		/// Called from any thread; off the control's thread it re-runs itself there through Invoke
		/// and returns that result.
		/// </summary>
		public bool Add(IExplorerNode explorerNode, IExplorerNode parentFolder)
        {
			if (explorerNode == null) throw new ArgumentNullException(nameof(explorerNode));

            bool added = false;
            if (this._treeView.InvokeRequired)
            {
                AddCallback d = new AddCallback (Add);
                added = (bool)this.Invoke(d, new object[] { explorerNode, parentFolder });
            }
            else
            {                
                TreeNodeCollection nodes = null;

                // Returns false without change when the explorer node is already in the table.
                if (LookupTreeNode(explorerNode) == null)
                {
                    // Nests under the parent's tree node when that parent is known; otherwise the
                    // node goes at the top level.
                    if (parentFolder != null)
                    {
                        TreeNode parentNode = LookupTreeNode(parentFolder);
                        if (parentNode != null)
                        {
                            nodes = parentNode.Nodes;
                        }
                    }

                    if (nodes == null)
                    {
                        nodes = this._treeView.Nodes;
                    }

                    // Nodes without a name are shown as "new node".
                    TreeNode newNode = nodes.Add(explorerNode.Name ?? "new node");

                    if (_indexKeyToTreeNode[explorerNode] != null)
                    {
                        _indexKeyToTreeNode.Remove(explorerNode);
                    }

                    _indexKeyToTreeNode.Add(explorerNode, newNode);
                    newNode.Tag = explorerNode;
                    SetNodeImage(newNode);
                    added = true;
                } 
            }
            return added;
        }

        public bool Remove(IExplorerNode node)
        {
            bool removed = false;
            if (this._treeView.InvokeRequired)
            {
                RemoveCallback d = new RemoveCallback(Remove);
                removed = (bool)this.Invoke(d, new object[] { node });
            }
            else
            {
                // Both the table entry and the tree node go; a node not in the table returns
                // false.
                TreeNode treeNode = (TreeNode)_indexKeyToTreeNode[node];
                if (treeNode != null)
                {
                    _indexKeyToTreeNode.Remove(node);
                    treeNode.Remove();
                    removed = true; 
                }
            }

            return removed;
        }

        public bool Clear()
        {
            bool removed = false;
            if (this._treeView.InvokeRequired)
            {
                ClearCallback d = new ClearCallback(Clear);
                return (bool)this.Invoke(d);
            }
            else
            {
                // Tree and table are cleared together so later lookups cannot return detached
                // nodes.
                _treeView.Nodes.Clear();
                _indexKeyToTreeNode.Clear();
                removed = true;
            }
            return removed;
        }

        public bool Update(IExplorerNode node, String newValue)
        {
            bool updated = false;
            if (this._treeView.InvokeRequired)
            {
                UpdateCallback d = new UpdateCallback(Update);
                updated = (bool)this.Invoke(d, new object[] { node, newValue });
            }
            else
            {            
                TreeNode treeNode = _indexKeyToTreeNode[node] as TreeNode;
                if (treeNode != null)
                {
                    // Only a changed text is written, and the icon is then recomputed.
                    if (treeNode.Text != newValue)
                    {
                        treeNode.Text = newValue;
                        SetNodeImage(treeNode);
                    }
                }
            }
            return updated;
        }

        public bool RefreshNode(IExplorerNode node)
        {
            bool updated = false;
            if (this._treeView.InvokeRequired)
            {
                RefreshCallback d = new RefreshCallback(RefreshNode);
                updated = (bool)this.Invoke(d, new object[] { node });
            }
            else
            {
                // Recomputes the icon, e.g. after the node was expanded or collapsed.
                TreeNode treeNode = _indexKeyToTreeNode[node] as TreeNode;
                if (treeNode != null)
                {
                    SetNodeImage(treeNode);
                }
            }
            return updated;
        }
        
        public bool ExpandNode(IExplorerNode node)
        {
            bool updated = false;

            if (this._treeView.InvokeRequired)
            {
                ExpandNodeCallback d = new ExpandNodeCallback(ExpandNode);
                updated = (bool)this.Invoke(d, new object[] { node });
            }
            else
            {
                TreeNode treeNode = _indexKeyToTreeNode[node] as TreeNode;
                if (treeNode != null)
                {
                    // ExpandAll opens the whole subtree, not only one level.
                    treeNode.ExpandAll();
                    updated = true;
                }
            }
            return updated;
        }

        /// <summary>
        /// Pairs with EndUpdate to suppress redraws during batches of notifications; both marshal
        /// to the control's thread.
        /// </summary>
        public void BeginUpdate()
        {
            if (this._treeView.InvokeRequired)
            {
                BeginUpdateCallback d = new BeginUpdateCallback(BeginUpdate);
                this.Invoke(d);
            }
            else
            {
                this._treeView.BeginUpdate();
            }
        }

        public void EndUpdate()
        {
            if (this._treeView.InvokeRequired)
            {
                EndUpdateCallback d = new EndUpdateCallback(EndUpdate);
                this.Invoke(d);
            }
            else
            {
                this._treeView.EndUpdate();
            }
        }

        public bool Select(IExplorer node)
        {
            bool updated = false;
            if (this._treeView.InvokeRequired)
            {
                SelectCallback d = new SelectCallback(Select);
                updated = (bool)this.Invoke(d, new object[] { node });
            }
            else
            {
                // Only explorer objects present in the table are considered; anything else returns
                // false.
                if (node != null && _indexKeyToTreeNode.ContainsKey(node))
                {
                    TreeNode treeNode = _indexKeyToTreeNode[node] as TreeNode;
                    bool nodeVisible = false;

                    if (treeNode != null)
                    {
                        // A node counts as visible if the tree reports it so, or if every ancestor
                        // is expanded even when it is scrolled out of view.
                        if (treeNode.IsVisible)
                        {
                            nodeVisible = true; 
                        }
                        else
                        {
                            TreeNode parentNode = treeNode.Parent;
                            bool parentsExpanded = true;

                            // Walks up the ancestors; e.g. under A (expanded) inside B (collapsed)
                            // the loop stops at B and the node is not selected. A top-level node
                            // never enters the loop, so it counts as visible.
                            while (parentNode != null)
                            {
                                parentsExpanded = parentNode.IsExpanded;
                                if (!parentsExpanded) break;
                                parentNode = parentNode.Parent;
                            }
                            if (parentsExpanded) nodeVisible = true;
                        }
                    }

                    if (nodeVisible)
                    {
                        this._treeView.SelectedNode = treeNode;

                        if (this._treeView.SelectedNode != null)
                        {
                            updated = true;
                        }
                    }
                    else if (treeNode!=this._treeView.SelectedNode)
                    {
                        this._treeView.SelectedNode = null;
                    }
                }
            }
            return updated;
        }

        #endregion
        #endregion

        #region INavBarGroupable Members

        public String GroupCaptionName
        {
            // Caption comes from the manager rather than from this control.
            get { return this.Manager.GroupCaption; }
        }

        public IControlManager GroupControlManager
        {
            get { return this.Manager; }
        }

        /// <summary>
        /// Entry point used when the control is placed in a group; runs the full InitFileList
        /// setup.
        /// </summary>
        public void InitControl()
        {
            this.InitFileList();
        }

        /// <summary>
        /// Re-sends the current selection's path to the handler; returns false when nothing is
        /// selected.
        /// </summary>
        public bool SetCurrentSelection()
        {
            bool selected = false;
            TreeNode node = this.SelectedNode;

            if (node != null)
            {
                _fileListHandler.SelectObject(this.Manager, node.Name);
                selected = true;
            }

            return selected;
        }

        #endregion
    }
}
#pragma warning restore 809 //Obsolete attribute warning
