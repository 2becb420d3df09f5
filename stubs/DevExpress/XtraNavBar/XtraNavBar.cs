// Stand-in for DevExpress (XtraNavBar): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, ControlContainer }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : Component
    {
        string caption;
        internal NavBarControl navBar;
        NavBarGroupControlContainer container;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// GroupStyle is never read here: a container is made whenever ControlContainer is read,
        /// whatever the style, while DevExpress uses the container only for ControlContainer
        /// groups.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public string Caption { get { return caption; } set { caption = value; navBar?.Invalidate(); } }

        public NavBarGroupControlContainer ControlContainer
        {
            get
            {
                if (container == null)
                {
                    container = new NavBarGroupControlContainer { Visible = false };
                    navBar?.GroupsChanged();
                }
                return container;
            }
        }

        internal NavBarGroupControlContainer ContainerIfAny { get { return container; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) container?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class NavGroupCollection : IEnumerable<NavBarGroup>
    {
        readonly NavBarControl owner;
        readonly List<NavBarGroup> list = new List<NavBarGroup>();
        internal NavGroupCollection(NavBarControl owner) { this.owner = owner; }
        /// <summary>
        /// Count and the int indexer are internal here, where the DevExpress collection exposes
        /// them publicly.
        /// </summary>
        internal int Count { get { return list.Count; } }
        internal NavBarGroup this[int index] { get { return list[index]; } }
        public NavBarGroup this[string name] { get { return list.FirstOrDefault(g => g.Name == name); } }

        public void Add(NavBarGroup group)
        {
            if (list.Contains(group)) return;
            list.Add(group);
            group.navBar = owner;
            owner.GroupsChanged();
        }

        public void Remove(NavBarGroup group)
        {
            if (!list.Remove(group)) return;
            group.navBar = null;
            if (group.ContainerIfAny != null) owner.Controls.Remove(group.ContainerIfAny);
            owner.GroupsChanged();
        }

        public IEnumerator<NavBarGroup> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class OptionsNavPane
    {
        internal OptionsNavPane(NavBarControl navBar) { NavBar = navBar; }
        public NavBarControl NavBar { get; }
    }

    // Group headers stacked top to bottom; the active group's container fills the space below its header.
    public class NavBarControl : Panel, ISupportInitialize
    {
        const int HeaderHeight = 24;
        NavBarGroup activeGroup, hotGroup, pressedGroup;
        bool hideGroupCaptions;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            OptionsNavPane = new OptionsNavPane(this);
            DoubleBuffered = true;
        }

        public NavGroupCollection Groups { get; }
        public OptionsNavPane OptionsNavPane { get; }
        /// <summary>
        /// PaintStyleName and ContentButtonHint are stored but ignored, and headers are always
        /// drawn in one plain style, while DevExpress picks its view from PaintStyleName.
        /// </summary>
        public string PaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }
        public bool HideGroupCaptions { get { return hideGroupCaptions; } set { hideGroupCaptions = value; PerformLayout(); Invalidate(); } }
        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event CustomDrawNavBarElementEventHandler CustomDrawGroupCaption;

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                PerformLayout();
                Invalidate();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal void GroupsChanged()
        {
            if (activeGroup != null && activeGroup.navBar != this) activeGroup = null;
            if (activeGroup == null && Groups.Count > 0) activeGroup = Groups[0];
            foreach (var g in Groups) if (g.ContainerIfAny != null && g.ContainerIfAny.Parent != this) Controls.Add(g.ContainerIfAny);
            PerformLayout();
            Invalidate();
        }

        int ContentHeight { get { return Math.Max(0, ClientSize.Height - Groups.Count * HeaderHeight); } }

        Rectangle HeaderRect(int index)
        {
            int top = 0;
            for (int i = 0; i < index; i++) top += HeaderHeight + (Groups[i] == activeGroup ? ContentHeight : 0);
            return new Rectangle(0, top, ClientSize.Width, HeaderHeight);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            for (int i = 0; i < Groups.Count; i++)
            {
                var c = Groups[i].ContainerIfAny;
                if (c == null) continue;
                c.Visible = Groups[i] == activeGroup;
                if (c.Visible)
                    c.Bounds = hideGroupCaptions ? ClientRectangle : new Rectangle(0, HeaderRect(i).Bottom, ClientSize.Width, ContentHeight);
            }
        }

        NavBarGroup GroupAt(Point p)
        {
            if (hideGroupCaptions) return null;
            for (int i = 0; i < Groups.Count; i++) if (HeaderRect(i).Contains(p)) return Groups[i];
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); var g = GroupAt(e.Location); if (g != hotGroup) { hotGroup = g; Invalidate(); } }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hotGroup = null; Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); pressedGroup = GroupAt(e.Location); Invalidate(); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var g = GroupAt(e.Location);
            if (g != null && g == pressedGroup) ActiveGroup = g;
            pressedGroup = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (hideGroupCaptions) return;
            for (int i = 0; i < Groups.Count; i++)
            {
                var g = Groups[i];
                var r = HeaderRect(i);
                var state = g == pressedGroup ? ObjectState.Pressed : g == hotGroup ? ObjectState.Hot : ObjectState.Normal;
                var args = new CustomDrawNavBarElementEventArgs(e.Graphics, r, g.Caption ?? "", new AppearanceObject { Font = Font }, new ObjectInfoArgs { State = state });
                CustomDrawGroupCaption?.Invoke(this, args);
                if (args.Handled) continue;
                e.Graphics.FillRectangle(state == ObjectState.Normal ? SystemBrushes.ControlLight : SystemBrushes.ControlDark, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(e.Graphics, args.Caption, args.Appearance.Font, r, SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        public CustomDrawNavBarElementEventArgs(Graphics graphics, Rectangle realBounds, string caption, AppearanceObject appearance, ObjectInfoArgs objectInfo)
        {
            Graphics = graphics; RealBounds = realBounds; Caption = caption; Appearance = appearance; ObjectInfo = objectInfo;
        }

        public Graphics Graphics { get; }
        public Rectangle RealBounds { get; }
        public string Caption { get; }
        public AppearanceObject Appearance { get; }
        public ObjectInfoArgs ObjectInfo { get; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);
}
