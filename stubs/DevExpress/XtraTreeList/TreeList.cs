// Stand-in for DevExpress (XtraTreeList): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    // A column header strip above a TreeView whose nodes draw one cell per column and an own check box.
    public class TreeList : Control, ISupportInitialize
    {
        const int Box = 14;
        readonly NodeView view;
        readonly Header header;
        TreeListNode anchor, clicked;
        bool quiet;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            OptionsView.Changed = ApplyOptions;
            view = new NodeView(this) { Dock = DockStyle.Fill };
            header = new Header(this) { Dock = DockStyle.Top };
            Controls.Add(view);
            Controls.Add(header);
            view.AfterSelect += (s, e) => { if (quiet) return; var n = e.Node as TreeListNode; Pick(n); clicked = n; FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(n)); };
            view.NodeMouseClick += OnNodeClick;
            ApplyOptions();
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes => new TreeListNodes(view.Nodes);
        public TreeListMultiSelection Selection { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// Stored but never read in this stub, so setting it changes nothing; in DevExpress it
        /// switches the control between its tree list and tree view looks.
        /// </summary>
        public TreeListViewStyle ViewStyle { get; set; }
        TreeListColumn autoFill;
        public TreeListColumn AutoFillColumn { get { return autoFill; } set { autoFill = value; Relayout(); } }
        public int TopVisibleNodeIndex
        {
            get { return VisibleNodes().IndexOf(view.TopNode as TreeListNode); }
            set { var v = VisibleNodes(); if (value >= 0 && value < v.Count) view.TopNode = v[value]; }
        }

        public event NodeEventHandler AfterCheckNode;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event EventHandler SelectionChanged;

        public void BeginInit() { }
        public void EndInit() { ApplyOptions(); }
        public void BeginUpdate() { view.BeginUpdate(); }
        public void EndUpdate() { view.EndUpdate(); Relayout(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void ExpandAll() { view.ExpandAll(); }
        public void CollapseAll() { view.CollapseAll(); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, nodeData as object[] ?? new[] { nodeData });
            (parentNode == null ? view.Nodes : parentNode.Children).Add(node);
            return node;
        }

        public void ClearNodes()
        {
            quiet = true; view.Nodes.Clear(); quiet = false;
            anchor = null;
            Selection.Items.Clear();
            SelectionDone();
        }

        public void CheckAll() { foreach (var n in AllNodes()) n.Checked = true; view.Invalidate(); }
        /// <summary>
        /// Only CheckState.Checked gives a checked node here, and Indeterminate ends up as
        /// unchecked; DevExpress keeps a separate indeterminate state for the node.
        /// </summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state) { node.Checked = state == CheckState.Checked; view.Invalidate(); }
        public TreeListNode[] FindNodes(Func<TreeListNode, bool> match) { return AllNodes().Where(match).ToArray(); }
        public int GetNodeIndex(TreeListNode node) { return node.Index; }
        public int GetVisibleIndexByNode(TreeListNode node) { return VisibleNodes().IndexOf(node); }
        public void SetNodeIndex(TreeListNode node, int index) { Place(node, node.Parent, index); }
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) { Place(sourceNode, destinationNode, int.MaxValue); }
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource, int index) { Place(sourceNode, destinationNode, index); }

        void Place(TreeNode node, TreeNode parent, int index)
        {
            quiet = true;
            var focused = view.SelectedNode;
            node.Remove();
            var target = parent == null ? view.Nodes : parent is TreeListNode ? ((TreeListNode)parent).Children : parent.Nodes;
            target.Insert(Math.Max(0, Math.Min(index, target.Count)), node);
            if (focused != null && focused.TreeView == view) view.SelectedNode = focused;
            quiet = false;
        }

        internal IEnumerable<TreeListNode> AllNodes() { return Walk(view.Nodes, false); }
        internal List<TreeListNode> VisibleNodes() { return Walk(view.Nodes, true).ToList(); }
        static IEnumerable<TreeListNode> Walk(TreeNodeCollection nodes, bool expandedOnly)
        {
            foreach (TreeListNode n in nodes)
            {
                yield return n;
                if (!expandedOnly || n.IsExpanded) foreach (var c in Walk(n.Children, expandedOnly)) yield return c;
            }
        }

        internal void Select(TreeListNode node, bool selected)
        {
            if (selected == Selection.Items.Contains(node)) return;
            if (selected) Selection.Items.Add(node); else Selection.Items.Remove(node);
            SelectionDone();
        }

        internal void SelectionDone() { view.Invalidate(); SelectionChanged?.Invoke(this, EventArgs.Empty); }

        // Click selects the node; Ctrl adds/removes it and Shift selects a range when MultiSelect is on.
        void Pick(TreeListNode node)
        {
            if (node == null) return;
            var keys = ModifierKeys; var items = Selection.Items;
            if (OptionsSelection.MultiSelect && (keys & Keys.Control) != 0) { if (!items.Remove(node)) items.Add(node); anchor = node; }
            else if (OptionsSelection.MultiSelect && (keys & Keys.Shift) != 0 && anchor != null)
            {
                var v = VisibleNodes(); int a = v.IndexOf(anchor), b = v.IndexOf(node);
                items.Clear();
                if (a < 0) items.Add(node); else items.AddRange(v.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1));
            }
            else { items.Clear(); items.Add(node); anchor = node; }
            SelectionDone();
        }

        void OnNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = e.Node as TreeListNode;
            if (node == null || e.Button != MouseButtons.Left) return;
            if (HasBox(node) && e.X >= node.Bounds.X && e.X < node.Bounds.X + Box + 2)
            {
                node.Checked = !node.Checked;
                view.Invalidate();
                AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
            }
            else if (clicked != node) Pick(node);
            clicked = null;
        }

        bool HasBox(TreeListNode node)
        {
            if (!OptionsView.ShowCheckBoxes) return false;
            var e = new CustomDrawNodeCheckBoxEventArgs(node);
            CustomDrawNodeCheckBox?.Invoke(this, e);
            return !e.Handled;
        }

        void ApplyOptions()
        {
            header.Visible = OptionsView.ShowColumns;
            view.ShowRootLines = OptionsView.ShowRoot;
            view.ShowLines = OptionsView.ShowTreeLines != DefaultBoolean.False;
            Relayout();
        }

        internal void Relayout()
        {
            if (view == null) return;
            foreach (var n in AllNodes()) n.UpdateText();
            header.Height = Font.Height + 8;
            header.Invalidate();
            view.Invalidate();
        }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Relayout(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        internal List<TreeListColumn> VisibleColumns() { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        internal bool IsFirst(TreeListColumn column) { return VisibleColumns().FirstOrDefault() == column; }
        internal int Indent(TreeListNode node) { return (node.Level + (view.ShowRootLines ? 1 : 0)) * view.Indent + (OptionsView.ShowCheckBoxes ? Box + 4 : 0); }

        // Left edge and width of each visible column; AutoWidth scales them to the width, else AutoFillColumn takes what is left.
        List<Tuple<TreeListColumn, int, int>> Layout()
        {
            var cols = VisibleColumns();
            int total = cols.Sum(c => c.Width), room = view.ClientSize.Width, x = 0;
            var result = new List<Tuple<TreeListColumn, int, int>>();
            foreach (var c in cols)
            {
                int w = c.Width;
                if (OptionsView.AutoWidth && total > 0) w = c.Width * room / total;
                else if (c == autoFill && total < room) w += room - total;
                result.Add(Tuple.Create(c, x, w));
                x += w;
            }
            return result;
        }

        void DrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node as TreeListNode;
            if (node == null || e.Bounds.Height <= 0) { e.DrawDefault = true; return; }
            var g = e.Graphics;
            bool selected = Selection.Items.Contains(node);
            var row = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(0, view.ClientSize.Width - e.Bounds.X), e.Bounds.Height);
            using (var b = new SolidBrush(selected ? SystemColors.Highlight : view.BackColor)) g.FillRectangle(b, row);
            int left = e.Bounds.X;
            if (HasBox(node))
            {
                ControlPaint.DrawCheckBox(g, new Rectangle(left, row.Y + (row.Height - Box) / 2, Box, Box), ButtonState.Flat | (node.Checked ? ButtonState.Checked : ButtonState.Normal));
                left += Box + 4;
            }
            var cols = Layout();
            if (cols.Count == 0) cols.Add(Tuple.Create((TreeListColumn)null, 0, row.Right));
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                int x = i == 0 ? left : c.Item2, right = c.Item2 + c.Item3;
                if (right <= x) continue;
                var look = new AppearanceObject();
                if (c.Item1 != null) NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, c.Item1, look));
                var fore = selected ? SystemColors.HighlightText : look.ForeColor.IsEmpty ? view.ForeColor : look.ForeColor;
                var font = look.FontStyleDelta != FontStyle.Regular ? new Font(view.Font, view.Font.Style | look.FontStyleDelta) : view.Font;
                string text = c.Item1 == null ? node.GetDisplayText(0) : node.GetDisplayText(c.Item1);
                TextRenderer.DrawText(g, text, font, new Rectangle(x + 2, row.Y, right - x - 4, row.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                if (font != view.Font) font.Dispose();
            }
        }

        void DrawHeader(Graphics g, Rectangle bounds)
        {
            g.Clear(SystemColors.Control);
            foreach (var c in Layout())
            {
                var r = new Rectangle(c.Item2, 0, c.Item3, bounds.Height);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
                TextRenderer.DrawText(g, c.Item1.Caption, Font, Rectangle.Inflate(r, -3, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        sealed class NodeView : TreeView
        {
            readonly TreeList owner;
            public NodeView(TreeList owner) { this.owner = owner; DrawMode = TreeViewDrawMode.OwnerDrawText; HideSelection = false; BorderStyle = BorderStyle.None; }
            protected override void OnDrawNode(DrawTreeNodeEventArgs e) { owner.DrawNode(e); base.OnDrawNode(e); }
        }

        sealed class Header : Control
        {
            readonly TreeList owner;
            public Header(TreeList owner) { this.owner = owner; SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }
            protected override void OnPaint(PaintEventArgs e) { owner.DrawHeader(e.Graphics, ClientRectangle); }
        }
    }
}
