// Stand-in for DevExpress (XtraLayout): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutType { Horizontal, Vertical }

    public class Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        internal int Left, Right, Top, Bottom;
    }
}

namespace DevExpress.XtraLayout.Customization
{
    // Named by `using` in the program; nothing from it is used.
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component
    {
        internal LayoutGroup parent;
        internal LayoutControl owner;
        internal bool hidden;
        internal bool beside; // added while its group's DefaultLayoutType was Horizontal: placed to the right of the item before it
        internal Label caption;
        string text;
        bool textVisible = true;

        public LayoutControl Owner { get { return owner ?? parent?.Owner; } }
        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        /// <summary>
        /// Placement here neither reads nor updates Location and Size (only LayoutGroup.Width reads
        /// Size), while DevExpress keeps them as each item's position and size within the control.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Text { get { return text; } set { text = value; Changed(); } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; Changed(); } }

        internal void Changed() { Owner?.Relayout(); }

        internal Label Caption(Control host)
        {
            if (caption == null) caption = new Label { AutoSize = false, AutoEllipsis = true };
            if (caption.Parent != host) host.Controls.Add(caption);
            caption.Text = text ?? "";
            caption.Visible = true;
            return caption;
        }

        internal virtual void HideControls() { if (caption != null) caption.Visible = false; }
        internal abstract int Place(LayoutControl host, Rectangle r);
        internal virtual int MinWidth(LayoutControl host) { return 0; }

        /// <summary>
        /// This only hides the item and lays the rest out again, whereas DevExpress also lists it
        /// among the hidden items of the customization form.
        /// </summary>
        public void HideToCustomization() { hidden = true; HideControls(); Changed(); }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl owner, Control control) { this.owner = owner; Control = control; }

        public Locations TextLocation { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public Control Control { get { return control; } set { control = value; Changed(); } }

        internal override void HideControls() { base.HideControls(); if (control != null) control.Visible = false; }

        internal override int Place(LayoutControl host, Rectangle r)
        {
            bool showText = TextVisible && !string.IsNullOrEmpty(Text);
            if (control == null && !showText) return 0;
            Label label = null;
            int labelHeight = 0, labelWidth = 0;
            if (showText)
            {
                label = Caption(host);
                label.Font = host.Font;
                AppearanceItemCaption.ApplyTo(label);
                labelHeight = label.PreferredHeight;
                labelWidth = Math.Min(label.PreferredWidth + 6, Math.Max(r.Width / 2, r.Width - ControlMinWidth));
            }
            else if (caption != null) caption.Visible = false;
            if (control == null) { label.Bounds = new Rectangle(r.X, r.Y, r.Width, labelHeight); return labelHeight; }
            if (control.Parent != host) host.Controls.Add(control);
            control.Visible = true;
            int h = control is XtraEditors.RadioGroup ? control.PreferredSize.Height : control.Height; // all its buttons shown
            if (label == null) control.Bounds = new Rectangle(r.X, r.Y, r.Width, h);
            else if (TextLocation == Locations.Top)
            {
                label.Bounds = new Rectangle(r.X, r.Y, r.Width, labelHeight);
                control.Bounds = new Rectangle(r.X, r.Y + labelHeight, r.Width, h);
                return labelHeight + h;
            }
            else if (TextLocation == Locations.Right)
            {
                control.Bounds = new Rectangle(r.X, r.Y, r.Width - labelWidth, h);
                label.Bounds = new Rectangle(r.Right - labelWidth, r.Y, labelWidth, Math.Max(h, labelHeight));
            }
            else
            {
                label.Bounds = new Rectangle(r.X, r.Y, labelWidth, Math.Max(h, labelHeight));
                control.Bounds = new Rectangle(r.X + labelWidth, r.Y, r.Width - labelWidth, h);
            }
            return Math.Max(h, labelHeight);
        }

        int ControlMinWidth => control == null ? 0 : control.MinimumSize.Width > 0 ? control.MinimumSize.Width : control is ButtonBase && control.AutoSize ? control.PreferredSize.Width : 80;

        internal override int MinWidth(LayoutControl host)
        {
            int text = TextVisible && !string.IsNullOrEmpty(Text) ? TextRenderer.MeasureText(Text, host.Font).Width + 6 : 0;
            return TextLocation == Locations.Top ? Math.Max(text, ControlMinWidth) : text + ControlMinWidth;
        }
    }

    public class EmptySpaceItem : LayoutControlItem
    {
        /// <summary>
        /// With no Text and no Control, Place returns 0, so this item takes no room here, while a
        /// DevExpress empty space item fills the area it is given.
        /// </summary>
        public EmptySpaceItem(LayoutControlGroup parent) { this.parent = parent; }
    }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        readonly LayoutGroup group;
        internal readonly List<BaseLayoutItem> list = new List<BaseLayoutItem>();
        internal LayoutGroupItemCollection(LayoutGroup group) { this.group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) group.AddItem(i); }
        public IEnumerator<BaseLayoutItem> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A captioned group whose items are placed below (Vertical) or beside (Horizontal) the item before, as DefaultLayoutType was when each was added.
    public abstract class LayoutGroup : BaseLayoutItem
    {
        const int Gap = 4, Indent = 8;
        bool collapsed;

        protected LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            AppearanceGroup = new AppearanceObject(a => Changed());
        }

        public LayoutGroupItemCollection Items { get; }
        public AppearanceObject AppearanceGroup { get; }
        public LayoutType DefaultLayoutType { get; set; } = LayoutType.Vertical;
        public bool GroupBordersVisible { get; set; } = true;
        /// <summary>
        /// ExpandButtonVisible and ExpandButtonLocation are stored but never read here, so no
        /// expand button is drawn, unlike DevExpress, which shows one on the group caption when
        /// ExpandButtonVisible is true.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Image CaptionImage { get; set; }
        public int Width { get { return Size.Width; } }

        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            item.parent?.Items.list.Remove(item);
            item.parent = this;
            item.hidden = false;
            item.beside = DefaultLayoutType == LayoutType.Horizontal;
            Items.list.Add(item);
            Changed();
            return item;
        }

        public LayoutControlItem AddItem() { return (LayoutControlItem)AddItem(new LayoutControlItem()); }
        public LayoutControlItem AddItem(string text) { return AddItem(text, null); }
        public LayoutControlItem AddItem(string text, Control control) { return (LayoutControlItem)AddItem(new LayoutControlItem { Text = text, Control = control }); }

        public LayoutControlGroup AddGroup(string text) { return (LayoutControlGroup)AddItem(new LayoutControlGroup { Text = text }); }

        public void Remove(BaseLayoutItem item)
        {
            if (!Items.list.Remove(item)) return;
            item.HideControls();
            item.parent = null;
            Changed();
        }

        public void RestoreFromCustomization(LayoutControlGroup target) { target.AddItem(this); }

        internal override void HideControls() { base.HideControls(); foreach (var i in Items) i.HideControls(); }

        bool ShowsCaption { get { return TextVisible && GroupBordersVisible && !string.IsNullOrEmpty(Text); } }

        internal override int Place(LayoutControl host, Rectangle r)
        {
            int y = r.Y;
            var inner = r;
            if (ShowsCaption)
            {
                var label = Caption(host);
                label.Font = AppearanceGroup.Options.UseFont ? AppearanceGroup.Font : new Font(host.Font, FontStyle.Bold);
                label.Image = CaptionImage;
                label.ImageAlign = ContentAlignment.MiddleRight;
                label.BorderStyle = BorderStyle.None;
                label.BackColor = SystemColors.ControlLight;
                label.Tag = this;
                label.DoubleClick -= CaptionDoubleClick;
                label.DoubleClick += CaptionDoubleClick;
                label.Bounds = new Rectangle(r.X, y, r.Width, label.PreferredHeight + 4);
                y = label.Bottom + Gap;
                inner = new Rectangle(r.X + Indent, y, Math.Max(0, r.Width - 2 * Indent), 0);
            }
            else if (caption != null) caption.Visible = false;
            var shown = Items.Where(i => !i.hidden).ToList();
            if (collapsed) { foreach (var i in shown) i.HideControls(); return y - r.Y; }
            // In rows: an item added beside the one before shares its row; each gets its least width and an equal share of the rest.
            for (int k = 0, n; k < shown.Count; k += n)
            {
                for (n = 1; k + n < shown.Count && shown[k + n].beside; n++) { }
                var row = shown.GetRange(k, n);
                int spare = n == 1 ? 0 : Math.Max(0, inner.Width - row.Sum(i => i.MinWidth(host)) - (n - 1) * Gap) / n;
                int x = inner.X, h = 0;
                foreach (var i in row)
                {
                    int w = n == 1 ? inner.Width : i.MinWidth(host) + spare;
                    h = Math.Max(h, i.Place(host, new Rectangle(x, y, w, 0)));
                    x += w + Gap;
                }
                y += h + Gap;
            }
            return y - r.Y;
        }

        void CaptionDoubleClick(object sender, EventArgs e)
        {
            if (!ExpandOnDoubleClick) return;
            collapsed = !collapsed;
            Changed();
        }
    }

    public class LayoutControlGroup : LayoutGroup, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    // A scrolling panel that places the controls of its Root group's items with their captions.
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        int updating;

        public LayoutControl() { AutoScroll = true; }

        /// <summary>
        /// This value is stored only and no customization menu is offered, whereas DevExpress shows
        /// that menu on right-click when it is true.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }

        public LayoutControlGroup Root
        {
            get { return root; }
            set { if (root != null) root.owner = null; root = value; if (root != null) root.owner = this; Relayout(); }
        }

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (--updating <= 0) { updating = 0; Relayout(); } }
        public void BeginInit() { updating++; }
        public void EndInit() { EndUpdate(); }

        internal void Relayout()
        {
            if (updating > 0 || root == null || IsDisposed) return;
            SuspendLayout();
            var origin = AutoScrollPosition;
            root.Place(this, new Rectangle(origin.X + 4, origin.Y + 4, ClientSize.Width - 8, 0));
            ResumeLayout(true);
        }

        protected override void OnResize(EventArgs eventargs) { base.OnResize(eventargs); Relayout(); }
    }
}
