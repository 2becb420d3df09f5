// Stand-in for DevExpress (XtraTreeList): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum TreeListViewStyle { Default, TreeList, TreeView }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum LineStyle { None, Percent50, Dark, Solid, Dashed }
    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }
    public enum NodeCheckBoxStyle { Default, Check, Radio, None }

    /// <summary>
    /// Editable is never read, and this stub has no in-place cell editors, so cells can't be edited
    /// whatever it holds; in DevExpress it turns cell editing on or off.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
    /// <summary>
    /// AllowSort is never read and clicking a column header does nothing here; in DevExpress it
    /// lets the user sort by clicking column headers.
    /// </summary>
    public class TreeListOptionsCustomization { public bool AllowSort { get; set; } = true; }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// EnableAppearanceFocusedCell and KeepSelectedOnClick are stored but never read by this
        /// stub, so they change nothing; in DevExpress the first decides whether the focused cell
        /// gets its own appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    // View options; those that change the look tell the tree list to apply them.
    public class TreeListOptionsView
    {
        internal Action Changed = delegate { };
        bool showCheckBoxes, showColumns = true, showRoot = true, autoWidth = true;
        DefaultBoolean showTreeLines = DefaultBoolean.Default;
        public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; Changed(); } }
        public bool ShowCheckBoxes { get { return showCheckBoxes; } set { showCheckBoxes = value; Changed(); } }
        public bool ShowColumns { get { return showColumns; } set { showColumns = value; Changed(); } }
        public bool ShowRoot { get { return showRoot; } set { showRoot = value; Changed(); } }
        public DefaultBoolean ShowTreeLines { get { return showTreeLines; } set { showTreeLines = value; Changed(); } }
        /// <summary>
        /// These four are stored but never read here, so the check boxes, focus rectangle and tree
        /// lines keep the stub's one look whatever they hold; in DevExpress each changes how the
        /// control draws.
        /// </summary>
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public NodeCheckBoxStyle RootCheckBoxStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public LineStyle TreeLineStyle { get; set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) : base(node) { }
    }

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        /// <summary>
        /// Internal here, while DevExpress exposes Column publicly on these arguments, so outside
        /// handlers can't read which column is being styled.
        /// </summary>
        internal TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    // The selected nodes, in the order they were selected.
    public class TreeListMultiSelection : IEnumerable
    {
        readonly TreeList owner;
        internal readonly List<TreeListNode> Items = new List<TreeListNode>();
        internal TreeListMultiSelection(TreeList owner) { this.owner = owner; }
        public int Count => Items.Count;
        public TreeListNode this[int index] => Items[index];
        public void Clear() { Items.Clear(); owner.SelectionDone(); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        internal TreeList Owner;
        internal int AbsoluteIndex;
        string caption = ""; int visibleIndex = -1, width = 75;
        public string Caption { get { return caption; } set { caption = value ?? ""; Owner?.Relayout(); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Owner?.Relayout(); } }
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? Owner.Columns.Count(c => c.Visible) : -1; }
        }
        public int Width { get { return width; } set { width = Math.Max(10, value); Owner?.Relayout(); } }
        // Widest of the caption and the column's cell texts.
        public void BestFit()
        {
            int w = TextRenderer.MeasureText(caption, Owner.Font).Width;
            foreach (var n in Owner.AllNodes()) w = Math.Max(w, TextRenderer.MeasureText(n.GetDisplayText(this), Owner.Font).Width + (Owner.IsFirst(this) ? Owner.Indent(n) : 0));
            Width = w + 12;
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        readonly TreeList owner;
        readonly List<TreeListColumn> items = new List<TreeListColumn>();
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[int index] => items[index];
        public TreeListColumn Add()
        {
            var c = new TreeListColumn { Owner = owner, AbsoluteIndex = items.Count };
            items.Add(c);
            owner.Relayout();
            return c;
        }
        public IEnumerator<TreeListColumn> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    // A tree view node that holds one value per column.
    public class TreeListNode : TreeNode
    {
        internal readonly TreeList Owner;
        object[] values;
        internal TreeListNode(TreeList owner, object[] values) { Owner = owner; this.values = values ?? new object[0]; UpdateText(); }
        internal TreeNodeCollection Children => base.Nodes;
        public new TreeListNodes Nodes => new TreeListNodes(base.Nodes);
        public bool HasChildren => base.Nodes.Count > 0;
        public TreeListNode ParentNode => Parent as TreeListNode;
        public bool Selected
        {
            get { return Owner.Selection.Items.Contains(this); }
            set { Owner.Select(this, value); }
        }
        public string GetDisplayText(int columnIndex) { return columnIndex >= 0 && columnIndex < values.Length ? Convert.ToString(values[columnIndex]) : ""; }
        public string GetDisplayText(TreeListColumn column) { return GetDisplayText(column.AbsoluteIndex); }
        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex >= values.Length) Array.Resize(ref values, columnIndex + 1);
            values[columnIndex] = value;
            UpdateText();
        }
        public new void Remove() { Owner.Select(this, false); base.Remove(); }
        internal void UpdateText()
        {
            var first = Owner.VisibleColumns().FirstOrDefault();
            Text = first == null ? GetDisplayText(0) : GetDisplayText(first);
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly TreeNodeCollection nodes;
        internal TreeListNodes(TreeNodeCollection nodes) { this.nodes = nodes; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => (TreeListNode)nodes[index];
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.Cast<TreeListNode>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
