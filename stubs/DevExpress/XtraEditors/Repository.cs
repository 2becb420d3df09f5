// Stand-in for DevExpress (XtraEditors.Repository): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor; the editor control that owns it reads them and applies them.
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem() { Appearance = new AppearanceObject(a => Changed()); }
        public Control OwnerEdit { get; internal set; }
        public AppearanceObject Appearance { get; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        bool readOnly;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed(); } }
        public event EventHandler Enter, Leave;
        internal void RaiseEnter(object editor) { Enter?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseLeave(object editor) { Leave?.Invoke(editor, EventArgs.Empty); }
        /// <summary>
        /// BeginInit does nothing here, so every setter applies at once. In DevExpress, BeginInit
        /// holds back changes until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { Changed(); }
        protected internal virtual void Changed() { if (OwnerEdit != null) Appearance.ApplyTo(OwnerEdit); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool HideSelection { get; set; } = true;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Changed(); } }
        protected internal override void Changed()
        {
            base.Changed();
            var t = OwnerEdit as TextBoxBase;
            if (t != null) t.ReadOnly = ReadOnly;
            var tb = OwnerEdit as TextBox;
            if (tb != null && !tb.Multiline) tb.PasswordChar = passwordChar;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; Changed(); } }
        protected internal override void Changed()
        {
            base.Changed();
            var c = OwnerEdit as ComboBox;
            if (c != null) c.DropDownStyle = textEditStyle == TextEditStyles.Standard && !ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(new ArrayList()); }
        internal RepositoryItemComboBox(ComboBox owner) { OwnerEdit = owner; Items = new ComboBoxItemCollection(owner.Items); }
        public ComboBoxItemCollection Items { get; }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        internal RepositoryItemFontEdit(ComboBox owner) : base(owner) { }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        PopupContainerControl popupControl;
        public PopupContainerControl PopupControl
        {
            get { return popupControl; }
            set { popupControl = value; if (value != null) { value.Visible = false; value.PopupContainerProperties = this; } }
        }
        public bool ShowPopupCloseButton { get; set; } = true;
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public Color[] CustomColors { get; } = new Color[16];
    }

    public class RepositoryItemColorPickEdit : RepositoryItemColorEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max;
        bool isFloat = true;
        public decimal MinValue { get { return min; } set { min = value; Changed(); } }
        public decimal MaxValue { get { return max; } set { max = value; Changed(); } }
        public bool IsFloatValue { get { return isFloat; } set { isFloat = value; Changed(); } }
        protected internal override void Changed()
        {
            base.Changed();
            var n = OwnerEdit as NumericUpDown;
            if (n == null) return;
            n.ReadOnly = ReadOnly;
            n.DecimalPlaces = isFloat ? 2 : 0;
            if (min == 0 && max == 0) { n.Minimum = decimal.MinValue; n.Maximum = decimal.MaxValue; }
            else { n.Minimum = min; n.Maximum = Math.Max(min, max); }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public event BeforeShowMenuEventHandler BeforeShowMenu;
        internal void RaiseBeforeShowMenu(object editor, BeforeShowMenuEventArgs e) { BeforeShowMenu?.Invoke(editor, e); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        public string Caption { get { return caption; } set { caption = value; if (OwnerEdit != null) OwnerEdit.Text = value; } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        BorderStyles borderStyle;
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        /// <summary>
        /// Setting Columns or BorderStyle here only re-applies the appearance. DevExpress lays the
        /// items out in that many columns and draws that border.
        /// </summary>
        public int Columns { get { return columns; } set { columns = value; Changed(); } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Changed(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem { }
}
