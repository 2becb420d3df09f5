// Stand-in for DevExpress (Skins): own code written from this program's callers; not the vendor's library.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.Skins
{
    public enum SkinImageStretch { NoResize, Tile, Stretch }

    public class SkinImage
    {
        public Image Image { get; set; }
        public SkinImageStretch Stretch { get; set; }
    }

    public class SkinElement
    {
        public string ElementName { get; set; }
        public SkinImage Image { get; set; }
    }

    public class SkinElementCollection : List<SkinElement> { }

    public class SkinColors
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { { "Control", SystemColors.Control } };
        public Color this[string name]
        {
            get { Color c; return colors.TryGetValue(name, out c) ? c : Color.Empty; }
            set { colors[name] = value; }
        }
    }

    public class Skin
    {
        readonly SkinElementCollection elements = new SkinElementCollection();
        public SkinColors Colors { get; } = new SkinColors();
        public SkinElementCollection GetElements() => elements;
    }

    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
        public Skin CommonSkin { get; } = new Skin();
    }

    public class SkinContainerCollection : List<SkinContainer>
    {
        public SkinContainer this[string name] => this.FirstOrDefault(s => s.SkinName == name) ?? new SkinContainer(name);
    }

    // The skins this stand-in knows by name; none changes how controls are drawn.
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection
        {
            new SkinContainer("DevExpress Style"), new SkinContainer("Office 2013"),
            new SkinContainer("Valleno Silver"), new SkinContainer("DORVERIO Silver"),
        };
    }
}
