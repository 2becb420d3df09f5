// Stand-in for DevExpress (XtraTab): own code written from this program's callers; not the vendor's library.
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    [Flags] public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4 }
    public enum TabButtonShowMode { Default, Always }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>
    /// This carries nothing here, while the DevExpress version gives the previous page and the
    /// newly selected page.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs { }

    public class XtraTabPage : TabPage
    {
        public PageAppearance Appearance { get; } = new PageAppearance();
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
    }

    // A TabControl whose header side, visibility and close glyph follow the DevExpress-style properties.
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        const int CloseSize = 12;
        TabHeaderLocation headerLocation;
        DefaultBoolean showTabHeader = DefaultBoolean.Default, multiLine = DefaultBoolean.Default;
        TabButtons headerButtons = TabButtons.Prev | TabButtons.Next;
        Size normalItemSize;

        public XtraTabControl()
        {
            ShowToolTips = true;
            AppearancePage = new PageAppearance();
            Appearance = new AppearanceObject();
        }

        public new AppearanceObject Appearance { get; }
        public PageAppearance AppearancePage { get; }
        /// <summary>
        /// HeaderAutoFill is stored but not applied here, whereas in DevExpress True stretches the
        /// headers across the whole header row.
        /// </summary>
        public DefaultBoolean HeaderAutoFill { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public int TabPageWidth { get; set; }
        public event EventHandler CloseButtonClick;
        public event EventHandler<TabPageChangedEventArgs> SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                // Mono keeps showing the selected page when another is inserted before it: select that page once more so it is hidden.
                var shown = value == SelectedTab ? TabPages.Cast<TabPage>().FirstOrDefault(page => page != value && page.Visible) : null;
                if (shown != null)
                {
                    passingThrough = true;
                    SelectedTab = shown;
                    passingThrough = false;
                }
                SelectedTab = value;
            }
        }
        bool passingThrough;
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
                    : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
                if (value == TabHeaderLocation.Left || value == TabHeaderLocation.Right) Multiline = true;
            }
        }

        public DefaultBoolean MultiLine
        {
            get { return multiLine; }
            set { multiLine = value; Multiline = value == DefaultBoolean.True; }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                if (value == showTabHeader) return;
                bool hide = value == DefaultBoolean.False;
                if (hide && showTabHeader != DefaultBoolean.False) { normalItemSize = ItemSize; SizeMode = TabSizeMode.Fixed; ItemSize = new Size(0, 1); }
                else if (!hide && showTabHeader == DefaultBoolean.False) { SizeMode = TabSizeMode.Normal; ItemSize = normalItemSize; }
                showTabHeader = value;
            }
        }

        /// <summary>
        /// Close puts a close glyph on every tab header here, and a click on it selects that tab
        /// before raising CloseButtonClick. In DevExpress it adds one close button beside the
        /// header buttons, and Prev and Next, which are ignored here, add scroll buttons.
        /// </summary>
        public TabButtons HeaderButtons
        {
            get { return headerButtons; }
            set
            {
                headerButtons = value;
                bool close = (value & TabButtons.Close) != 0;
                DrawMode = close ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                Padding = close ? new Point(CloseSize + 6, 3) : new Point(6, 3);
            }
        }

        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(true); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// This reports only PageHeader or None and never the page, while the DevExpress hit info
        /// also names the page and other regions, such as the page client area.
        /// </summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            var info = new XtraTabHitInfo();
            if (showTabHeader != DefaultBoolean.False)
                for (int i = 0; i < TabCount; i++)
                    if (GetTabRect(i).Contains(point)) info.HitTest = XtraTabHitTest.PageHeader;
            return info;
        }

        Rectangle CloseRect(int index)
        {
            var r = GetTabRect(index);
            return new Rectangle(r.Right - CloseSize - 4, r.Top + (r.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabCount) return;
            var page = TabPages[e.Index];
            var font = AppearancePage.Header.Options.UseFont ? AppearancePage.Header.Font : Font;
            var text = new Rectangle(e.Bounds.X + 4, e.Bounds.Y, e.Bounds.Width - CloseSize - 8, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, page.Text, font, text, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            var c = CloseRect(e.Index);
            using (var pen = new Pen(SystemColors.ControlDarkDark, 1.5f))
            {
                e.Graphics.DrawLine(pen, c.Left + 3, c.Top + 3, c.Right - 3, c.Bottom - 3);
                e.Graphics.DrawLine(pen, c.Right - 3, c.Top + 3, c.Left + 3, c.Bottom - 3);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && (headerButtons & TabButtons.Close) != 0)
                for (int i = 0; i < TabCount; i++)
                    if (CloseRect(i).Contains(e.Location))
                    {
                        SelectedIndex = i;
                        CloseButtonClick?.Invoke(this, EventArgs.Empty);
                        return;
                    }
            base.OnMouseUp(e);
        }

        // Mono, activating a form again, clears the active control of nested containers, and the one around the tabs falls back on this
        // control (the editor lost the keyboard after every dialog): the focus goes on into the selected page's innermost first control,
        // once this focus change has ended (moved within it, the page's Enter and Leave events came out of step).
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            BeginInvoke((Action)(() =>
            {
                Control c = SelectedTab;
                while (c != null && c.Controls.Count > 0) c = c.Controls[0];
                if (Focused && c != null) c.Focus();
            }));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!passingThrough) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }

        protected override Control.ControlCollection CreateControlsInstance() { return new PageCollection(this); }

        // Mono leaves the page that takes the place of a removed selected page hidden although selected: it shows.
        class PageCollection : ControlCollection
        {
            public PageCollection(TabControl owner) : base(owner) { }

            public override void Remove(Control value)
            {
                base.Remove(value);
                var selected = ((TabControl)Owner).SelectedTab;
                if (selected != null && !selected.Visible) ((Control)selected).Visible = true;
            }
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader }

    public class XtraTabHitInfo
    {
        public XtraTabHitTest HitTest { get; set; }
    }
}
