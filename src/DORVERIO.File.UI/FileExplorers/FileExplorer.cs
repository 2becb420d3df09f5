using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.File.UI.FileExplorers.ExtraInfoPanel;
using DORVERIO.File.UI.Interfaces;

namespace DORVERIO.File.UI.FileExplorers
{
    /// <summary>
    /// The explorer tree over an explorer manager (files, open items, outputs): the subscription handler that the
    /// <see cref="IFileExplorerHandler"/> attaches adds, updates and removes the nodes; selecting, opening, expanding
    /// and renaming a node go back through the handler.
    /// </summary>
    public partial class FileExplorer : DORVERIO.Developer.Common.UI.Controls.DORVERIOUserControl, INavBarGroupable
    {
        private readonly IExplorerManager _manager;
        private readonly IFileExplorerHandler _handler;
        /// <summary>
        /// Maps each explorer object to its tree node. Add, Remove (with all descendants) and Clear
        /// keep it in step with the tree.
        /// </summary>
        private readonly Dictionary<IExplorer, TreeNode> _nodes = new Dictionary<IExplorer, TreeNode>();
        private readonly ImageList _icons = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        /// <summary>
        /// The one node shown grey; at most one at a time.
        /// </summary>
        private TreeNode _cutNode;
        private bool _initialized;
        /// <summary>
        /// True only while Select sets the node, so AfterSelect does not report that selection back
        /// to the handler.
        /// </summary>
        private bool _selecting;

        /// <summary>
        /// Manager and handler are required. The tree's lines and sorting are read from the manager
        /// once, here.
        /// </summary>
        private FileExplorer(IExplorerManager manager, IFileExplorerHandler handler, ContextMenu contextMenu)
        {
            if (manager == null) throw new ArgumentNullException(nameof(manager));
            if (handler == null) throw new ArgumentNullException(nameof(handler));

            _manager = manager;
            _handler = handler;
            InitializeComponent();

            _treeView.ContextMenu = contextMenu;
            _treeView.ImageList = _icons;
            _treeView.ShowLines = manager.ShowLines;
            _treeView.ShowRootLines = manager.ShowLines;
            _treeView.Sorted = manager.SortAlphabetically;
        }

        /// <summary>
        /// Creates an explorer with the extra information panel under the tree.
        /// </summary>
        public FileExplorer(IExplorerManager manager, IFileExplorerHandler handler, ContextMenu contextMenu, ContextInfoPanel extraInfoPanel)
            : this(manager, handler, contextMenu)
        {
            if (extraInfoPanel == null) throw new ArgumentNullException(nameof(extraInfoPanel));
            InitializeInfoPanel(extraInfoPanel);
        }

        /// <summary>
        /// Creates an explorer without the extra information panel; <paramref name="fullRowSelect"/> highlights the whole row of the selected node.
        /// </summary>
        public FileExplorer(IExplorerManager manager, IFileExplorerHandler handler, ContextMenu contextMenu, bool fullRowSelect)
            : this(manager, handler, contextMenu)
        {
            _treeView.FullRowSelect = fullRowSelect;
        }

        public IExplorerManager Manager => _manager;

        public TreeNode SelectedNode => _treeView.SelectedNode;

        /// <summary>
        /// Gets the explorer object of the selected node, or null.
        /// </summary>
        public IExplorerNode SelectedDiskObject => _treeView.SelectedNode?.Tag as IExplorerNode;

        #region Nodes (called by the subscription handler, from any thread)

        /// <summary>
        /// Returns false when the object already has a node. A null or unknown parent puts the node
        /// at the top level. Call from any thread.
        /// </summary>
        public bool Add(IExplorerNode node, IExplorerNode parentFolder)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));

            return OnUiThread(() =>
            {
                if (_nodes.ContainsKey(node)) return false;

                TreeNode parentNode;
                TreeNodeCollection nodes = parentFolder != null && _nodes.TryGetValue(parentFolder, out parentNode)
                    ? parentNode.Nodes
                    : _treeView.Nodes;

                // A null name shows as empty text.
                TreeNode treeNode = nodes.Add(node.Name ?? string.Empty);
                treeNode.Tag = node;
                _nodes.Add(node, treeNode);
                SetNodeImage(treeNode);
                return true;
            });
        }

        public bool Remove(IExplorerNode node)
        {
            return OnUiThread(() =>
            {
                TreeNode treeNode;
                if (node == null || !_nodes.TryGetValue(node, out treeNode)) return false;

                // The index entries of the node and of all its descendants go first, and a cut
                // mark inside the removed branch is cleared.
                RemoveFromIndex(treeNode);
                treeNode.Remove();
                return true;
            });
        }

        public bool Clear()
        {
            return OnUiThread(() =>
            {
                // The index and the cut mark are reset together with the tree.
                _treeView.Nodes.Clear();
                _nodes.Clear();
                _cutNode = null;
                return true;
            });
        }

        public bool Update(IExplorerNode node, string newValue)
        {
            return OnUiThread(() =>
            {
                TreeNode treeNode;
                // Returns false when the text is unchanged, so nothing is redrawn.
                if (node == null || !_nodes.TryGetValue(node, out treeNode) || treeNode.Text == newValue) return false;

                treeNode.Text = newValue;
                // The icon is refreshed because the handler picks it per object.
                SetNodeImage(treeNode);
                return true;
            });
        }

        public bool RefreshNode(IExplorerNode node)
        {
            return OnUiThread(() =>
            {
                TreeNode treeNode;
                if (node == null || !_nodes.TryGetValue(node, out treeNode)) return false;

                treeNode.Text = node.Name ?? string.Empty;
                SetNodeImage(treeNode);
                return true;
            });
        }

        public bool ExpandNode(IExplorerNode node)
        {
            return OnUiThread(() =>
            {
                TreeNode treeNode;
                if (node == null || !_nodes.TryGetValue(node, out treeNode)) return false;

                treeNode.Expand();
                return true;
            });
        }

        public void BeginUpdate()
        {
            // Must be paired with EndUpdate. Both run synchronously on the UI thread, so their
            // order is kept.
            OnUiThread(() => { _treeView.BeginUpdate(); return true; });
        }

        public void EndUpdate()
        {
            OnUiThread(() => { _treeView.EndUpdate(); return true; });
        }

        /// <summary>
        /// Selects the node of the explorer object when it can be seen (all its parents expanded).
        /// </summary>
        public bool Select(IExplorer node)
        {
            return OnUiThread(() =>
            {
                TreeNode treeNode;
                if (node == null || !_nodes.TryGetValue(node, out treeNode)) return false;

                // Returns false without selecting when any ancestor is collapsed; nothing is
                // expanded here.
                for (TreeNode parent = treeNode.Parent; parent != null; parent = parent.Parent)
                {
                    if (!parent.IsExpanded) return false;
                }

                _selecting = true;
                _treeView.SelectedNode = treeNode;
                _selecting = false;
                // Reports whether the tree actually kept the selection.
                return _treeView.SelectedNode == treeNode;
            });
        }

        /// <summary>
        /// Shows the node of the object that was cut (to be pasted elsewhere) in grey.
        /// </summary>
        public void SetCutState(IExplorerNode node)
        {
            OnUiThread(() =>
            {
                // The previous cut node is restored first, so only one node is ever grey.
                RemoveCutStateCore();
                TreeNode treeNode;
                if (node != null && _nodes.TryGetValue(node, out treeNode))
                {
                    treeNode.ForeColor = SystemColors.GrayText;
                    _cutNode = treeNode;
                }
                return true;
            });
        }

        /// <summary>
        /// Shows the node of the cut object normally again (pasted or the cut was undone).
        /// </summary>
        public void RemoveCutState()
        {
            OnUiThread(() => { RemoveCutStateCore(); return true; });
        }

        #endregion

        #region INavBarGroupable

        public string GroupCaptionName => _manager.GroupCaption;

        public IControlManager GroupControlManager => _manager;

        /// <summary>
        /// Lets the handler attach the subscription handler, which adds the manager's nodes (once).
        /// </summary>
        public void InitControl()
        {
            // Later calls do nothing, so the handler attaches only once.
            if (_initialized) return;
            _initialized = true;

            _handler.Initialize(this);
        }

        public bool SetCurrentSelection()
        {
            IExplorerNode node = SelectedDiskObject;
            if (node == null) return false;

            _handler.SelectObject(node, true);
            return true;
        }

        #endregion

        #region Tree events

        private void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The user's selections and the tree's own (its neighbour when the selected node is removed) go to the handler; its own Select calls do not.
            IExplorerNode node = e.Node?.Tag as IExplorerNode;
            if (node != null && !_selecting)
            {
                _handler.SelectObject(node, true);
            }
        }

        private void _treeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode hit = _treeView.GetNodeAt(e.X, e.Y);
            // A click on empty space refreshes the handler's navigation.
            if (hit == null)
            {
                _handler.RefreshNavigationService();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Select the node that is about to get the context menu.
                _treeView.SelectedNode = hit;
            }
            // The context menu is the one of the control that has the focus (Mono gives it on a left click only, and the view of a selected result takes it).
            if (e.Button == MouseButtons.Right) _treeView.Focus();
        }

        private void _treeView_GotFocus(object sender, EventArgs e)
        {
            // The menus (Delete) follow the focus into the tree, once it has left the view it came from.
            _manager.RefreshNavigation();
        }

        private void _treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            IExplorerView view = e.Node?.Tag as IExplorerView;
            if (view != null && e.Button == MouseButtons.Left)
            {
                _handler.OpenView(view);
            }
        }

        private void _treeView_KeyDown(object sender, KeyEventArgs e)
        {
            IExplorerView view = SelectedDiskObject as IExplorerView;
            if (e.KeyCode == Keys.Enter && view != null)
            {
                _handler.OpenView(view);
                e.Handled = true;
            }
        }

        private void _treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Every expand, not only the first, goes to the handler.
            if (e.Node?.Tag != null)
            {
                _handler.OpenNode(e.Node.Tag);
            }
        }

        private void _treeView_AfterExpandOrCollapse(object sender, TreeViewEventArgs e)
        {
            // The icon key depends on IsExpanded, so it is set again after each expand or
            // collapse.
            SetNodeImage(e.Node);
        }

        private void _treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            IExplorerNode node = e.Node?.Tag as IExplorerNode;
            // Only objects that allow renaming can be edited.
            if (node == null || !node.CanRename)
            {
                e.CancelEdit = true;
            }
        }

        private void _treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            object node = e.Node?.Tag;
            // Label is null when the edit ends without a new text. An unchanged text is cancelled
            // as well, so the handler is not called.
            if (e.Label == null || node == null || e.Label == e.Node.Text)
            {
                e.CancelEdit = true;
                return;
            }

            // The checks run in order and stop at the first failure, so Rename runs only when both
            // pass. Cancelling keeps the old text; on success the tree keeps the typed label.
            if (!_handler.IsValidFileName(e.Label)
                || !_handler.ValidateRename(e.Label, node)
                || !_handler.Rename(e.Label, node))
            {
                e.CancelEdit = true;
            }
        }

        #endregion

        #region Private

        private void InitializeInfoPanel(ContextInfoPanel extraInfoPanel)
        {
            var splitter = new DevExpress.XtraEditors.SplitterControl();
            var panel = new DevExpress.XtraEditors.PanelControl();

            extraInfoPanel.Dock = DockStyle.Fill;
            extraInfoPanel.Name = "_extraInfoPanel";

            panel.Dock = DockStyle.Bottom;
            panel.Name = "_panelExtraInfo";
            // 67 matches the designed height of ContextInfoPanel.
            panel.Size = new Size(Width, 67);
            panel.Controls.Add(extraInfoPanel);

            splitter.Dock = DockStyle.Bottom;
            splitter.Name = "_splitterExtraInfo";
            splitter.Size = new Size(Width, 6);
            splitter.TabStop = false;

            // Docking order: the tree (Fill) goes last so that it takes the room the bottom panel leaves.
            Controls.Add(splitter);
            Controls.Add(panel);
            _treeView.BringToFront();
        }

        private void SetNodeImage(TreeNode treeNode)
        {
            IExplorerNode node = treeNode?.Tag as IExplorerNode;
            if (node == null) return;

            treeNode.ImageKey = _handler.IconKey(node, _icons, treeNode.IsExpanded);
            // The same key is used for the selected image, so the icon does not change on
            // selection.
            treeNode.SelectedImageKey = treeNode.ImageKey;
        }

        private void RemoveFromIndex(TreeNode treeNode)
        {
            // Children go first, so that every descendant leaves the index.
            foreach (TreeNode child in treeNode.Nodes)
            {
                RemoveFromIndex(child);
            }

            IExplorer node = treeNode.Tag as IExplorer;
            if (node != null) _nodes.Remove(node);
            // Keeps _cutNode from pointing at a removed node.
            if (treeNode == _cutNode) _cutNode = null;
        }

        private void RemoveCutStateCore()
        {
            if (_cutNode != null)
            {
                // Color.Empty restores the tree's own text colour.
                _cutNode.ForeColor = Color.Empty;
                _cutNode = null;
            }
        }

        private T OnUiThread<T>(Func<T> action)
        {
            // Invoke blocks the calling thread until the UI thread has run the action; on the UI
            // thread the action runs directly.
            return InvokeRequired ? (T)Invoke(action) : action();
        }

        #endregion
    }
}
