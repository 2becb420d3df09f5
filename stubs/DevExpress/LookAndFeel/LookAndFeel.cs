// Stand-in for DevExpress (LookAndFeel): own code written from this program's callers; not the vendor's library.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    // Keeps the skin and style it is given so the program reads back what it set.
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel { SkinName = "DevExpress Style" };
        string skinName;
        public string SkinName { get { return skinName ?? Default.skinName; } set { skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        public string ActiveSkinName => UseDefaultLookAndFeel && this != Default ? Default.SkinName : SkinName;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName)
        {
            Style = LookAndFeelStyle.Skin;
            SkinName = skinName;
        }
    }
}
