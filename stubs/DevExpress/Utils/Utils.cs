// Stand-in for DevExpress (Utils): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }

    // Holds style values; when bound to a control it passes fonts and colours on to it.
    public class AppearanceObject
    {
        public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;
        readonly Action<AppearanceObject> changed;
        Font font; Color backColor, backColor2, foreColor; FontStyle delta;
        public AppearanceObject() { }
        public AppearanceObject(Action<AppearanceObject> changed) { this.changed = changed; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get { return font ?? DefaultFont; } set { font = value; Options.UseFont = value != null; changed?.Invoke(this); } }
        public Color BackColor { get { return backColor; } set { backColor = value; changed?.Invoke(this); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; changed?.Invoke(this); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; changed?.Invoke(this); } }
        public FontStyle FontStyleDelta { get { return delta; } set { delta = value; changed?.Invoke(this); } }

        public void ApplyTo(System.Windows.Forms.Control c)
        {
            if (font != null) c.Font = font;
            if (delta != FontStyle.Regular) c.Font = new Font(c.Font, c.Font.Style | delta);
            if (!backColor.IsEmpty && (backColor.A == 255 || c is System.Windows.Forms.Label)) c.BackColor = backColor; // other controls take no transparent colour: they keep their own
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
        }
    }

    public class Images : List<Image>
    {
        internal Size size;
        public new int Add(Image image)
        {
            base.Add(size.IsEmpty || image.Size == size ? image : new Bitmap(image, size));
            return Count - 1;
        }
    }

    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container.Add(this); }
        public Images Images { get; } = new Images();
        public Size ImageSize { get { return Images.size; } set { Images.size = value; } }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : List<ToolTipItem> { }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public string Title => Items.OfType<ToolTipTitleItem>().Select(i => i.Text).FirstOrDefault() ?? "";
        public string Body => string.Join(Environment.NewLine, Items.Where(i => !(i is ToolTipTitleItem)).Select(i => i.Text));
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    public class ObjectInfoArgs
    {
        public ObjectState State { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    using System.Windows.Forms;

    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click = click; }
        public string Caption { get; set; }
        public EventHandler Click { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        public ContextMenuStrip ToContextMenuStrip()
        {
            var m = new ContextMenuStrip();
            foreach (var i in Items)
            {
                if (i.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator());
                var item = new ToolStripMenuItem(i.Caption) { Enabled = i.Enabled };
                var h = i.Click;
                if (h != null) item.Click += (s, e) => h(i, e);
                m.Items.Add(item);
            }
            return m;
        }
    }
}
