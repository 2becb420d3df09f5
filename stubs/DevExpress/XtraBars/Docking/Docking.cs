// Stand-in for DevExpress (XtraBars.Docking): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars.Docking.Helpers;

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum DockMode { Standard, VS2005 }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Bottom, Left, Right, Fill }
    /// <summary>
    /// DevExpress's DockVisibility also has AutoHide, and its DockingStyle also has Top; this stub
    /// has neither, so panels can't auto-hide or dock at the top.
    /// </summary>
    public enum DockVisibility { Visible, Hidden }

    public class VisibilityChangedEventArgs : EventArgs
    {
        public VisibilityChangedEventArgs(DockVisibility visibility) { Visibility = visibility; }
        public DockVisibility Visibility { get; }
    }

    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    public class EndDockingEventArgs : EventArgs { }

    /// <summary>
    /// This stub only stores these options and no code reads them, so they change nothing. In
    /// DevExpress they limit where a panel may dock and which caption buttons it shows.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    // Holds the program's controls inside a dock panel.
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    // A captioned panel docked to a side of the manager's form; child dock panels share its area top to bottom.
    public class DockPanel : Panel
    {
        const int CaptionHeight = 20;
        DockingStyle dock = DockingStyle.Float;
        DockVisibility visibility = DockVisibility.Visible;
        internal Splitter splitter;

        public DockPanel() { Options = new DockPanelOptions(); }

        public DockPanelOptions Options { get; }
        public Guid ID { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public DockManager DockManager { get; internal set; }
        public ControlContainer ControlContainer { get { return Controls.OfType<ControlContainer>().FirstOrDefault(); } }
        public DockPanel RootPanel { get { var p = this; while (p.Parent is DockPanel) p = (DockPanel)p.Parent; return p; } }

        public new DockingStyle Dock
        {
            get { return dock; }
            set { dock = value; ApplyDock(); DockManager?.Arrange(); }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value) return;
                visibility = value;
                base.Visible = value == DockVisibility.Visible;
                ApplyDock();
                VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(value));
            }
        }

        public new bool Visible
        {
            get { return visibility == DockVisibility.Visible; }
            set { Visibility = value ? DockVisibility.Visible : DockVisibility.Hidden; }
        }

        public event VisibilityChangedEventHandler VisibilityChanged;

        internal void ApplyDock()
        {
            // Float leaves the panel undocked inside the form. DevExpress instead puts a floating
            // panel in a window of its own.
            base.Dock = Parent is DockPanel || dock == DockingStyle.Float ? DockStyle.None
                : dock == DockingStyle.Fill ? DockStyle.Fill : dock == DockingStyle.Bottom ? DockStyle.Bottom : dock == DockingStyle.Left ? DockStyle.Left : DockStyle.Right;
            bool side = base.Dock != DockStyle.None && base.Dock != DockStyle.Fill;
            if (splitter == null) return;
            if (side) splitter.Dock = base.Dock;
            splitter.Visible = side && Visible;
        }

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); ApplyDock(); }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Padding = new Padding(0, string.IsNullOrEmpty(Text) ? 0 : CaptionHeight, 0, 0);
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var container = ControlContainer;
            if (container != null && !(e.Control is ControlContainer) && !(e.Control is DockPanel))
                container.Controls.Add(e.Control);
            else if (e.Control is DockPanel) PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var children = Controls.OfType<DockPanel>().Where(p => p.Visible).ToList();
            if (children.Count == 0) return;
            var area = DisplayRectangle;
            // Visible child panels get equal heights, and the last one takes the remainder: with
            // 100 pixels and three children, they get 33, 33 and 34. In DevExpress the user can
            // resize them with splitters.
            int h = area.Height / children.Count;
            for (int i = 0; i < children.Count; i++)
                children[i].Bounds = new Rectangle(area.X, area.Y + i * h, area.Width, i == children.Count - 1 ? area.Height - i * h : h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text)) return;
            var r = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, r);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, r.Width - 4, r.Height), SystemColors.ActiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class RootPanelCollection : IEnumerable<DockPanel>
    {
        readonly List<DockPanel> list = new List<DockPanel>();
        internal void Add(DockPanel panel) { if (!list.Contains(panel)) list.Add(panel); }
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) Add(p); }
        public IEnumerator<DockPanel> GetEnumerator() { return list.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ReadOnlyPanelCollection : IEnumerable<DockPanel>
    {
        readonly Func<IEnumerable<DockPanel>> source;
        internal ReadOnlyPanelCollection(Func<IEnumerable<DockPanel>> source) { this.source = source; }
        public IEnumerator<DockPanel> GetEnumerator() { return source().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Docks its root panels (each with a splitter) to the sides of Form, keeps them at the form's edges and saves their layout.
    public class DockManager : Component, ISupportInitialize
    {
        Control form;
        bool arranging;

        public DockManager() { Panels = new ReadOnlyPanelCollection(AllPanels); }
        public DockManager(IContainer container) : this() { container?.Add(this); }

        public RootPanelCollection RootPanels { get; } = new RootPanelCollection();
        public ReadOnlyPanelCollection Panels { get; }
        public StringCollection TopZIndexControls { get; } = new StringCollection();
        public DockMode DockMode { get; set; }
        /// <summary>
        /// This stub never raises EndDocking, because its panels can't be dragged. DevExpress
        /// raises it when the user finishes docking a panel.
        /// </summary>
        public event EventHandler<EndDockingEventArgs> EndDocking;
        public event EventHandler<DockPanelEventArgs> RegisterDockPanel;

        public Control Form
        {
            get { return form; }
            set
            {
                if (form != null) form.ControlAdded -= FormControlAdded;
                form = value;
                if (form != null) form.ControlAdded += FormControlAdded;
                foreach (var p in RootPanels) Attach(p);
            }
        }

        public void AddPanel(DockingStyle dock, DockPanel panel)
        {
            panel.DockManager = this;
            panel.Dock = dock;
            RootPanels.Add(panel);
            Attach(panel);
            RegisterDockPanel?.Invoke(this, new DockPanelEventArgs(panel));
        }

        public void BeginInit() { }
        public void EndInit() { Arrange(); }

        IEnumerable<DockPanel> AllPanels()
        {
            var all = new List<DockPanel>();
            Action<DockPanel> walk = null;
            walk = p => { all.Add(p); foreach (var c in p.Controls.OfType<DockPanel>()) walk(c); };
            foreach (var p in RootPanels) walk(p);
            return all;
        }

        void Attach(DockPanel panel)
        {
            if (form == null) return;
            if (panel.splitter == null)
            {
                panel.splitter = new Splitter();
                panel.ApplyDock();
                form.Controls.Add(panel.splitter);
            }
            if (panel.Parent != form) form.Controls.Add(panel);
            Arrange();
        }

        void FormControlAdded(object sender, ControlEventArgs e) { Arrange(); }

        // Root panels must come last in the form's z-order so that docking places them before any filling control.
        internal void Arrange()
        {
            if (form == null || arranging) return;
            arranging = true;
            try
            {
                foreach (var p in RootPanels.Reverse())
                {
                    if (p.Parent != form) continue;
                    if (p.splitter != null) p.splitter.SendToBack();
                    p.SendToBack();
                }
            }
            finally { arranging = false; }
        }

        /// <summary>
        /// This stub writes its own small XML, with each panel's name, dock, visibility and size.
        /// DevExpress writes a fuller layout format of its own, so layouts saved by one can't be
        /// assumed to restore in the other.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (var w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
            {
                w.WriteStartElement("DockLayout");
                foreach (var p in AllPanels())
                {
                    w.WriteStartElement("Panel");
                    w.WriteAttributeString("Name", p.Name);
                    w.WriteAttributeString("Dock", p.Dock.ToString());
                    w.WriteAttributeString("Visibility", p.Visibility.ToString());
                    w.WriteAttributeString("Width", p.Width.ToString());
                    w.WriteAttributeString("Height", p.Height.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var text = new StreamReader(stream, Encoding.UTF8).ReadToEnd().TrimEnd('\0');
            var doc = new XmlDocument();
            try { doc.LoadXml(text); } catch (XmlException) { return; }
            var panels = AllPanels().ToList();
            foreach (XmlElement e in doc.SelectNodes("/DockLayout/Panel"))
            {
                var p = panels.FirstOrDefault(x => x.Name == e.GetAttribute("Name"));
                if (p == null) continue;
                DockingStyle dock; DockVisibility vis; int w, h;
                if (Enum.TryParse(e.GetAttribute("Dock"), out dock) && p.Parent == form) p.Dock = dock;
                if (int.TryParse(e.GetAttribute("Width"), out w) && int.TryParse(e.GetAttribute("Height"), out h)) p.Size = new Size(w, h);
                if (Enum.TryParse(e.GetAttribute("Visibility"), out vis)) p.Visibility = vis;
            }
            Arrange();
        }
    }
}
