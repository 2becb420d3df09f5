// Stand-in for DevExpress (XtraBars): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// These enums hold fewer values than DevExpress defines. For example, BarItemVisibility there
    /// also has OnlyInCustomizing and OnlyInRuntime, BarDockStyle also has Bottom, Left, Right,
    /// None and Standalone, and BarButtonStyle also has DropDown and CheckDropDown.
    /// </summary>
    public enum BarItemVisibility { Always, Never }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }
    public enum BarDockStyle { Top }
    public enum BarCanDockStyle { Top }
    public enum BarButtonStyle { Default, Check }
    public enum BarItemCaptionAlignment { Default, Bottom }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        internal Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarItem item, int index) { Item = item; Index = index; }
        public BarItem Item { get; }
        public int Index { get; }
    }

    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarItemLink
    {
        bool beginGroup;
        internal readonly BarItem item;
        internal readonly BarItemLinkCollection owner;
        internal readonly List<ToolStripItem> strips = new List<ToolStripItem>();
        internal BarItemLink(BarItem item, BarItemLinkCollection owner) { this.item = item; this.owner = owner; }
        public string Caption { get { return item.Caption; } }
        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; owner.Changed(); } }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        readonly List<BarItemLink> list = new List<BarItemLink>();
        readonly Action changed;
        internal BarItemLinkCollection(Action changed) { this.changed = changed; }
        internal void Changed() { changed(); }
        public int Count { get { return list.Count; } }
        public BarItemLink this[int index] { get { return list[index]; } }

        public BarItemLink Add(BarItem item)
        {
            var link = new BarItemLink(item, this);
            list.Add(link);
            item.links.Add(link);
            changed();
            return link;
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        // Builds tool strip items for the links, in menus as menu items, on tool bars as buttons.
        internal static void Fill(ToolStripItemCollection target, BarItemLinkCollection links, bool menu)
        {
            foreach (var link in links)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                link.strips.Clear();
                link.item.CreateStrips(link, target, menu);
            }
        }
    }

    public class LinkPersistInfo
    {
        internal readonly BarItem item;
        internal readonly bool beginGroup;
        public LinkPersistInfo(BarItem item, bool beginGroup) { this.item = item; this.beginGroup = beginGroup; }
    }

    public class LinksInfo
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void Add(LinkPersistInfo info) { links.Add(info.item).BeginGroup = info.beginGroup; }
    }

    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        Image glyph;
        BarItemPaintStyle paintStyle;
        BarItemVisibility visibility;
        BarShortcut shortcut;
        internal readonly List<BarItemLink> links = new List<BarItemLink>();

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public IReadOnlyList<BarItemLink> Links { get { return links; } }
        public string Caption { get { return caption; } set { caption = value; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Refresh(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; Refresh(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Refresh(); } }
        public BarShortcut ItemShortcut { get { return shortcut; } set { shortcut = value; Refresh(); } }
        public event ItemClickEventHandler ItemClick;

        internal virtual bool IsChecked { get { return false; } }
        internal virtual BarItemCaptionAlignment Alignment { get { return BarItemCaptionAlignment.Default; } }

        internal virtual void OnClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        internal void Refresh() { foreach (var l in links) foreach (var s in l.strips) Apply(s); }

        internal virtual void CreateStrips(BarItemLink link, ToolStripItemCollection target, bool menu)
        {
            var s = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            s.Click += (o, e) => OnClick();
            Add(link, target, s);
        }

        internal void Add(BarItemLink link, ToolStripItemCollection target, ToolStripItem s)
        {
            link.strips.Add(s);
            Apply(s);
            target.Add(s);
        }

        internal virtual void Apply(ToolStripItem s)
        {
            string keys = shortcut == null ? null : new KeysConverter().ConvertToString(shortcut.Key);
            s.Text = caption;
            s.Image = glyph;
            s.Enabled = enabled;
            s.Visible = visibility == BarItemVisibility.Always;
            s.ToolTipText = (Hint ?? caption) + (keys == null ? "" : " (" + keys + ")");
            s.DisplayStyle = s is ToolStripMenuItem || paintStyle == BarItemPaintStyle.CaptionGlyph || glyph == null
                ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            s.TextImageRelation = Alignment == BarItemCaptionAlignment.Bottom ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            var mi = s as ToolStripMenuItem;
            if (mi != null) { mi.Checked = IsChecked; mi.ShortcutKeyDisplayString = keys; }
            var b = s as ToolStripButton;
            if (b != null) b.Checked = IsChecked;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get { return down; } set { down = value; Refresh(); } }
        internal override bool IsChecked { get { return down; } }
        internal override void OnClick() { if (ButtonStyle == BarButtonStyle.Check) Down = !Down; base.OnClick(); }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        public BarItemCaptionAlignment CaptionAlignment { get; set; }
        internal override BarItemCaptionAlignment Alignment { get { return CaptionAlignment; } }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public bool Checked { get { return isChecked; } set { isChecked = value; Refresh(); } }
        internal override bool IsChecked { get { return isChecked; } }
        internal override void OnClick() { Checked = !Checked; base.OnClick(); }
    }

    // A menu (or tool bar drop-down button) holding its own links.
    public class BarSubItem : BarItem
    {
        readonly BarItemLinkCollection itemLinks;

        public BarSubItem()
        {
            itemLinks = new BarItemLinkCollection(Rebuild);
            LinksPersistInfo = new LinksInfo(itemLinks);
        }

        public LinksInfo LinksPersistInfo { get; }

        void Rebuild()
        {
            foreach (var l in links)
                foreach (var s in l.strips.OfType<ToolStripDropDownItem>())
                {
                    s.DropDownItems.Clear();
                    BarItemLinkCollection.Fill(s.DropDownItems, itemLinks, true);
                }
        }

        internal override void CreateStrips(BarItemLink link, ToolStripItemCollection target, bool menu)
        {
            var s = menu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            s.Click += (o, e) => OnClick();
            Add(link, target, s);
            BarItemLinkCollection.Fill(s.DropDownItems, itemLinks, true);
        }
    }

    // Shows its links in place, in whatever holds it.
    public class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem() { ItemLinks = new BarItemLinkCollection(() => { foreach (var l in links) l.owner.Changed(); }); }

        public BarItemLinkCollection ItemLinks { get; }

        internal override void CreateStrips(BarItemLink link, ToolStripItemCollection target, bool menu)
        {
            int first = target.Count;
            BarItemLinkCollection.Fill(target, ItemLinks, menu);
            for (int i = first; i < target.Count; i++) link.strips.Add(target[i]);
        }

        internal override void Apply(ToolStripItem s) { }
    }

    public class BarListStrings : Collection<string>
    {
        readonly Action changed;
        internal BarListStrings(Action changed) { this.changed = changed; }
        protected override void InsertItem(int index, string item) { base.InsertItem(index, item); changed(); }
        protected override void SetItem(int index, string item) { base.SetItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    // Shows its strings in place as items; clicking one raises ListItemClick with its index.
    public class BarListItem : BarItem
    {
        public BarListItem() { Strings = new BarListStrings(Changed); }

        public BarListStrings Strings { get; }
        public bool ShowNumbers { get; set; }
        /// <summary>
        /// This stub only stores MaxSubItemTextWidth and never applies it, so long strings show in
        /// full. DevExpress uses it to limit the width of each string's text.
        /// </summary>
        public int MaxSubItemTextWidth { get; set; }
        public event ListItemClickEventHandler ListItemClick;

        internal override void CreateStrips(BarItemLink link, ToolStripItemCollection target, bool menu)
        {
            foreach (var s in Make(link, menu)) target.Add(s);
        }

        IEnumerable<ToolStripItem> Make(BarItemLink link, bool menu)
        {
            for (int i = 0; i < Strings.Count; i++)
            {
                int index = i;
                var text = ShowNumbers ? "&" + (i + 1) + " " + Strings[i] : Strings[i];
                var s = menu ? new ToolStripMenuItem(text) : (ToolStripItem)new ToolStripButton(text);
                s.Enabled = Enabled;
                s.Click += (o, e) => ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, index));
                link.strips.Add(s);
                yield return s;
            }
        }

        // The strings' changes show once the program is idle, as this item's own strips where they stand
        // (the menu around them is rebuilt only where the list shows none).
        void Changed()
        {
            Application.Idle -= ApplyStrings;
            Application.Idle += ApplyStrings;
        }

        void ApplyStrings(object sender, EventArgs e)
        {
            Application.Idle -= ApplyStrings;
            foreach (var l in links)
            {
                var first = l.strips.FirstOrDefault();
                var target = first?.Owner?.Items;
                if (target == null) { l.owner.Changed(); continue; }
                int at = target.IndexOf(first);
                foreach (var s in l.strips) target.Remove(s);
                l.strips.Clear();
                foreach (var s in Make(l, first is ToolStripMenuItem)) target.Insert(at++, s);
            }
        }

        internal override void Apply(ToolStripItem s) { s.Enabled = Enabled; s.Visible = Visibility == BarItemVisibility.Always; }
    }

    /// <summary>
    /// This stub only stores these options and never reads them. In DevExpress they change how the
    /// bar is drawn and laid out.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    // A tool bar (or the main menu) of the manager's form; its place is kept as DockRow/DockCol/Offset.
    public class Bar : Component
    {
        bool visible = true;
        int dockRow, dockCol, offset;
        internal BarManager manager;
        internal ToolStrip strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(Rebuild);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// This stub ignores DockStyle and CanDockStyle: every bar goes into the one panel at the
        /// top of the form. In DevExpress they decide which edge the bar docks to.
        /// </summary>
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockRow { get { return dockRow; } set { dockRow = value; manager?.Place(this); } }
        public int DockCol { get { return dockCol; } set { dockCol = value; manager?.Place(this); } }
        public int Offset { get { return offset; } set { offset = value; manager?.Place(this); } }
        public bool Visible { get { return visible; } set { visible = value; if (strip != null) strip.Visible = value; } }
        public event EventHandler DockChanged;

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void ApplyDockRowCol() { manager?.Place(this); }

        internal void Rebuild()
        {
            if (strip == null) return;
            strip.SuspendLayout();
            strip.Items.Clear();
            BarItemLinkCollection.Fill(strip.Items, ItemLinks, strip is MenuStrip);
            strip.ResumeLayout();
        }

        internal void Moved(int row, int col, int left)
        {
            dockRow = row; dockCol = col; offset = left;
            DockChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BarsCollection : IEnumerable<Bar>
    {
        readonly BarManager manager;
        readonly List<Bar> list = new List<Bar>();
        internal BarsCollection(BarManager manager) { this.manager = manager; }
        public Bar this[int index] { get { return list[index]; } }
        public void Add(Bar bar) { list.Add(bar); bar.manager = manager; manager.Build(bar); }
        public IEnumerator<Bar> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class BarManagerItemsCollection
    {
        internal readonly List<BarItem> list = new List<BarItem>();
        public void Add(BarItem item) { if (!list.Contains(item)) list.Add(item); }
    }

    // Puts its bars as tool strips in a panel at the top of Form and runs the items' shortcuts while Form is active.
    public class BarManager : Component, ISupportInitialize, IMessageFilter
    {
        Control form;
        Bar mainMenu;
        ToolStripPanel panel;
        int init;
        bool placing, filtering;

        public BarManager() { Bars = new BarsCollection(this); }

        public BarsCollection Bars { get; }
        public BarManagerItemsCollection Items { get; } = new BarManagerItemsCollection();
        /// <summary>
        /// This stub stores these flags and never reads them, so it offers no customization and no
        /// screen tips beyond the plain tool tip. DevExpress uses them to turn those features on.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; }

        public Bar MainMenu
        {
            get { return mainMenu; }
            set
            {
                mainMenu = value;
                if (value?.strip != null && !(value.strip is MenuStrip)) { value.strip.Dispose(); value.strip = null; }
                if (value != null) Build(value);
            }
        }

        public Control Form
        {
            get { return form; }
            set
            {
                if (form != null) form.ControlAdded -= FormControlAdded;
                form = value;
                if (form == null) return;
                form.ControlAdded += FormControlAdded;
                if (!filtering) { Application.AddMessageFilter(this); filtering = true; }
                foreach (var bar in Bars) Build(bar);
            }
        }

        public void BeginInit() { init++; }
        public void EndInit() { if (init > 0) init--; ForceLinkCreate(); }
        public void BeginUpdate() { panel?.SuspendLayout(); }
        public void EndUpdate() { panel?.ResumeLayout(); }
        public void ForceLinkCreate() { foreach (var bar in Bars) Build(bar); }

        internal void Build(Bar bar)
        {
            if (form == null || init > 0) return;
            if (panel == null)
            {
                panel = new ToolStripPanel { Dock = DockStyle.Top, AutoSize = false };
                form.Controls.Add(panel);
            }
            if (bar.strip == null)
            {
                bar.strip = bar == mainMenu ? new MenuStrip() : new ToolStrip();
                bar.strip.Text = bar.Text;
                bar.strip.Visible = bar.Visible;
                bar.strip.LocationChanged += (s, e) => StripMoved(bar);
                if (bar == mainMenu && form is Form) ((Form)form).MainMenuStrip = (MenuStrip)bar.strip;
                bar.Rebuild();
                Place(bar);
            }
            else bar.Rebuild();
        }

        internal void Place(Bar bar)
        {
            // Only DockRow decides where the bar goes: the strip joins that row, with a negative
            // row counting as 0. DockCol and Offset are only recorded. DevExpress also puts the
            // bar at that column and offset.
            if (panel == null || bar.strip == null || placing || RowOf(bar.strip) == Math.Max(0, bar.DockRow)) return;
            placing = true;
            try
            {
                panel.Join(bar.strip, Math.Max(0, bar.DockRow));
                FormControlAdded(null, null);
            }
            finally { placing = false; }
        }

        void FitPanel()
        {
            int h = panel.Rows.Select(r => r.Bounds.Bottom).DefaultIfEmpty(0).Max();
            if (h > 0 && panel.Height != h) panel.Height = h;
        }

        int RowOf(ToolStrip strip) { return Array.FindIndex(panel.Rows, r => r.Controls.Contains(strip)); }

        void StripMoved(Bar bar)
        {
            if (panel == null) return;
            FitPanel();
            if (placing) return;
            int row = RowOf(bar.strip);
            if (row < 0) return;
            // Mono's X11 window can report the strip's first position (0,0) after the row has placed it: the row's strips are put back side by side.
            var r = panel.Rows[row];
            if (bar.strip.Top != r.Bounds.Top) { panel.BeginInvoke((Action)(() => { int x = 0; foreach (Control c in r.Controls) { c.Location = new System.Drawing.Point(x, r.Bounds.Top); x = c.Right; } })); return; }
            int col = Array.IndexOf(panel.Rows[row].Controls, bar.strip);
            if (row != bar.DockRow || col != bar.DockCol || bar.strip.Left != bar.Offset) bar.Moved(row, col, bar.strip.Left);
        }

        // The bar panel must stay last in the form's z-order so that it docks at the very top.
        void FormControlAdded(object sender, ControlEventArgs e)
        {
            if (panel != null && panel.Parent == form && form.Controls.IndexOf(panel) != form.Controls.Count - 1) panel.SendToBack();
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // The key goes to the focused control; its form, not Form.ActiveForm (which Mono reads from the window manager, none under Xvfb), tells that no dialog is in front.
            if ((m.Msg != 0x100 && m.Msg != 0x104) || form == null || form.IsDisposed || Control.FromChildHandle(m.HWnd)?.FindForm() != form.FindForm()) return false;
            var keys = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
            var item = Items.list.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keys && i.Enabled && i.Visibility == BarItemVisibility.Always);
            if (item == null) return false;
            // As a menu click in a window procedure: what the click throws goes to Application.ThreadException (out of a message filter it ends the program).
            try { item.OnClick(); }
            catch (Exception e) { Application.OnThreadException(e); }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && filtering) { Application.RemoveMessageFilter(this); filtering = false; }
            base.Dispose(disposing);
        }
    }
}
