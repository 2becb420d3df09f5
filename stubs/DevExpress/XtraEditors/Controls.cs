// Stand-in for DevExpress (XtraEditors.Controls, XtraEditors.Mask): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Combo, Delete, Ellipsis, DropDown, OK, Plus, Minus }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum StringId
    {
        ColorEditorButtonOk, ColorEditorButtonCancel, ColorEditorTabCustom, ColorEditorTabWeb, ColorEditorTabSystem,
        ColorEditorTabRgbDescription, ColorEditorTabCmykDescription
    }

    public class Localizer
    {
        static readonly Dictionary<StringId, string> texts = new Dictionary<StringId, string>
        {
            { StringId.ColorEditorButtonOk, "OK" }, { StringId.ColorEditorButtonCancel, "Cancel" },
            { StringId.ColorEditorTabCustom, "Custom" }, { StringId.ColorEditorTabWeb, "Web" },
            { StringId.ColorEditorTabSystem, "System" }, { StringId.ColorEditorTabRgbDescription, "RGB" },
            { StringId.ColorEditorTabCmykDescription, "CMYK" },
        };
        public static Localizer Active { get; set; } = new Localizer();
        public virtual string GetLocalizedString(StringId id) { string s; return texts.TryGetValue(id, out s) ? s : id.ToString(); }
    }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageAlignment = imageAlignment; Image = image;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public HorzAlignment ImageAlignment { get; set; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }

    // Items of a combo box; the list is the one its control shows.
    public class ComboBoxItemCollection : IEnumerable
    {
        readonly IList list;
        public ComboBoxItemCollection(IList list) { this.list = list; }
        public int Count => list.Count;
        public object this[int index] => list[index];
        public int Add(object item) => list.Add(item);
        public void AddRange(IEnumerable items) { foreach (var i in items) list.Add(i); }
        public void Clear() { list.Clear(); }
        public bool Contains(object item) => list.Contains(item);
        public object GetStringTagMatch(object tag)
        {
            foreach (var i in list) if (Equals(i?.GetType().GetProperty("Tag")?.GetValue(i), tag)) return i;
            return null;
        }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        public event EventHandler Changed;
        public new void Add(RadioGroupItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value) { Value = value; }
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Value?.ToString() ?? "";
    }

    // Items of an image list box, kept in its ListBox's own item list.
    public class ImageListBoxItemCollection : IEnumerable
    {
        readonly System.Windows.Forms.ListBox.ObjectCollection list;
        public ImageListBoxItemCollection(System.Windows.Forms.ListBox.ObjectCollection list) { this.list = list; }
        static ImageListBoxItem Wrap(object o) => o as ImageListBoxItem ?? new ImageListBoxItem(o);
        public int Count => list.Count;
        public ImageListBoxItem this[int index] => (ImageListBoxItem)list[index];
        public int Add(object item) => list.Add(Wrap(item));
        public void Insert(int index, object item) { list.Insert(index, Wrap(item)); }
        public void Remove(ImageListBoxItem item) { list.Remove(item); }
        public void RemoveAt(int index) { list.RemoveAt(index); }
        public void Clear() { list.Clear(); }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }
    public enum PopupCloseMode { Normal, Cancel, Immediate }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DXPopupMenu menu) { Menu = menu; }
        public DXPopupMenu Menu { get; }
    }
    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";

        public bool Accepts(string text)
        {
            // Only RegEx and Numeric masks are checked in this stub. Empty text or an empty mask
            // always passes, and DateTime, Regular, Simple and Custom masks accept any text,
            // whereas DevExpress editors restrict input for those mask types too.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(EditMask)) return true;
            if (MaskType == MaskType.RegEx) return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
            if (MaskType == MaskType.Numeric) return decimal.TryParse(text, out _);
            return true;
        }
    }
}
