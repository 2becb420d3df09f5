// Stand-in for Raccoom.Windows.Forms TreeViewFolderBrowser: own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Raccoom.Windows.Forms
{
    public enum CheckBoxBehaviorMode { None, SingleChecked, RecursiveChecked }

    public class SelectedDirectoriesChangedEventArgs : EventArgs
    {
        public SelectedDirectoriesChangedEventArgs(string path, CheckState state) { Path = path; CheckState = state; }
        public string Path { get; }
        public CheckState CheckState { get; }
    }

    public delegate void SelectedDirectoriesChangedDelegate(object sender, SelectedDirectoriesChangedEventArgs e);

    public class TreeNodePath : TreeNode
    {
        public TreeNodePath(string text, string path) : base(text) { Path = path; Name = path; }
        public string Path { get; }
        internal bool Loaded;
    }

    // Lists the sub-folders of a folder from System.IO.
    public class TreeViewFolderBrowserDataProvider : IDisposable
    {
        public bool ShowAllShellObjects { get; set; }
        public bool EnableContextMenu { get; set; }

        public virtual IEnumerable<string> GetRoots()
        {
            return Path.DirectorySeparatorChar == '/' ? new[] { "/" } : Directory.GetLogicalDrives();
        }

        public virtual IEnumerable<string> GetFolders(string path)
        {
            try
            {
                return new DirectoryInfo(path).GetDirectories()
                    .Where(d => ShowAllShellObjects || (d.Attributes & FileAttributes.Hidden) == 0 && !d.Name.StartsWith("."))
                    .Select(d => d.FullName).OrderBy(p => p, StringComparer.OrdinalIgnoreCase).ToList();
            }
            catch (Exception) { return new string[0]; }
        }

        public virtual void Dispose() { }
    }

    /// <summary>
    /// The Shell32 provider adds nothing here and lists plain file-system folders, unlike the
    /// library's, which browses the Windows shell namespace.
    /// </summary>
    public class TreeViewFolderBrowserDataProviderShell32 : TreeViewFolderBrowserDataProvider { }

    public class TreeViewFolderBrowser : TreeView
    {
        private CheckBoxBehaviorMode _mode;
        private TreeViewFolderBrowserDataProvider _default = new TreeViewFolderBrowserDataProvider();

        public TreeViewFolderBrowser() { SelectedDirectories = new StringCollection(); RootFolder = Environment.SpecialFolder.Desktop; }

        public TreeViewFolderBrowserDataProvider DataSource { get; set; }
        public Environment.SpecialFolder RootFolder { get; set; }
        public StringCollection SelectedDirectories { get; set; }
        public EventHandler DriveTypesChanged { get; set; }
        public event SelectedDirectoriesChangedDelegate SelectedDirectoriesChanged;

        public CheckBoxBehaviorMode CheckBoxBehaviorMode
        {
            get { return _mode; }
            set { _mode = value; CheckBoxes = value != CheckBoxBehaviorMode.None; }
        }

        private TreeViewFolderBrowserDataProvider Provider => DataSource ?? _default;

        // Tree roots: the RootFolder (when it exists) and the file system roots; then opens 'folder'.
        public void Populate(Environment.SpecialFolder folder)
        {
            BeginUpdate();
            try
            {
                Nodes.Clear();
                var roots = new List<string>();
                string root = Environment.GetFolderPath(RootFolder);
                if (!string.IsNullOrEmpty(root) && Directory.Exists(root)) roots.Add(root);
                roots.AddRange(Provider.GetRoots().Where(r => !roots.Contains(r)));
                foreach (string r in roots)
                    Nodes.Add(CreateNode(r, r == root ? Path.GetFileName(root.TrimEnd(Path.DirectorySeparatorChar)) : r));
            }
            finally { EndUpdate(); }
            string path = Environment.GetFolderPath(folder);
            if (!string.IsNullOrEmpty(path)) ShowFolder(path);
        }

        // Expands the tree down to 'path' and selects its node.
        public void ShowFolder(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            TreeNodePath node = Nodes.OfType<TreeNodePath>()
                .Where(n => IsUnder(path, n.Path)).OrderByDescending(n => n.Path.Length).FirstOrDefault();
            while (node != null)
            {
                if (string.Equals(node.Path.TrimEnd(Path.DirectorySeparatorChar), path, StringComparison.OrdinalIgnoreCase)) break;
                Load(node);
                node.Expand();
                TreeNodePath next = node.Nodes.OfType<TreeNodePath>().FirstOrDefault(n => IsUnder(path, n.Path));
                if (next == null) break;
                node = next;
            }
            if (node != null) { SelectedNode = node; node.EnsureVisible(); }
        }

        private static bool IsUnder(string path, string folder)
        {
            string f = folder.TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(path, f, StringComparison.OrdinalIgnoreCase) || f.Length == 0
                || path.StartsWith(f + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private TreeNodePath CreateNode(string path, string text)
        {
            var node = new TreeNodePath(string.IsNullOrEmpty(text) ? path : text, path);
            if (SelectedDirectories != null && SelectedDirectories.Contains(path)) node.Checked = true;
            node.Nodes.Add(new TreeNode()); // placeholder until expanded
            return node;
        }

        private void Load(TreeNodePath node)
        {
            if (node.Loaded) return;
            node.Loaded = true;
            BeginUpdate();
            try
            {
                node.Nodes.Clear();
                foreach (string dir in Provider.GetFolders(node.Path))
                    node.Nodes.Add(CreateNode(dir, Path.GetFileName(dir)));
            }
            finally { EndUpdate(); }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (e.Node is TreeNodePath node) Load(node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!(e.Node is TreeNodePath node) || SelectedDirectories == null) return;
            bool changed = node.Checked ? !SelectedDirectories.Contains(node.Path) : SelectedDirectories.Contains(node.Path);
            if (node.Checked && changed) SelectedDirectories.Add(node.Path);
            else if (changed) SelectedDirectories.Remove(node.Path);
            if (changed) SelectedDirectoriesChanged?.Invoke(this, new SelectedDirectoriesChangedEventArgs(node.Path, node.Checked ? CheckState.Checked : CheckState.Unchecked));
            if (_mode == CheckBoxBehaviorMode.RecursiveChecked)
                foreach (TreeNode child in node.Nodes) if (child is TreeNodePath) child.Checked = node.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { DataSource?.Dispose(); _default.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
