// Stand-in for DevExpress (XtraEditors): own code written from this program's callers; not the vendor's library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }

    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum HighlightStyle { Default, Standard, Skinned }
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnHotTrackEx, SelectItemOnClick }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows Forms message box, not the skinned DevExpress message dialog.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(a => a.ApplyTo(this)); }
        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class BaseStyleControl : Control
    {
        public BaseStyleControl() { Appearance = new AppearanceObject(a => a.ApplyTo(this)); }
        public AppearanceObject Appearance { get; }
    }

    public class ControlNavigator : Control { }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(a => a.ApplyTo(this)); base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public AppearanceObject Appearance { get; }
        BorderStyles borderStyle;
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            // Every style other than NoBorder gives the same single-line border in this stub,
            // where DevExpress draws Flat, Style3D, Office2003 and the other styles each in their
            // own way.
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        string caption = "";
        bool showCaption = true;
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; base.Text = value ? caption : ""; } }
        public override string Text { get { return caption; } set { caption = value ?? ""; base.Text = showCaption ? caption : ""; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitterControl : Splitter { }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public int SplitterPosition { get { return SplitterDistance; } set { if (value > 0 && value < Math.Max(Width, Height)) SplitterDistance = value; } }
        public new void BeginInit() { }
        public new void EndInit() { }
    }

    public class SimpleButtonImageOptions
    {
        readonly SimpleButton owner;
        internal SimpleButtonImageOptions(SimpleButton owner) { this.owner = owner; }
        public Image Image { get { return owner.Image; } set { owner.Image = value; } }
        public ImageLocation Location { get { return owner.ImageLocation; } set { owner.ImageLocation = value; } }
        public ImageAlignToText ImageToTextAlignment
        {
            get { return align; }
            set
            {
                align = value;
                var n = value.ToString();
                owner.TextImageRelation = value == ImageAlignToText.None ? TextImageRelation.Overlay : n.StartsWith("Left") ? TextImageRelation.ImageBeforeText
                    : n.StartsWith("Right") ? TextImageRelation.TextBeforeImage : n.StartsWith("Top") ? TextImageRelation.ImageAboveText : TextImageRelation.TextAboveImage;
            }
        }
        ImageAlignToText align;
    }

    public class SimpleButton : Button
    {
        ImageLocation imageLocation;
        SuperToolTip superTip;
        ToolTip toolTip;
        bool allowFocus = true;
        BorderStyles buttonStyle;

        public SimpleButton()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
            ImageOptions = new SimpleButtonImageOptions(this);
            UseVisualStyleBackColor = true;
        }
        public AppearanceObject Appearance { get; }
        public SimpleButtonImageOptions ImageOptions { get; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        /// <summary>HTML captions (AllowHtmlDraw): &lt;br&gt; breaks the line, other tags are dropped.</summary>
        public override string Text
        {
            get { return base.Text; }
            // Tags are stripped only when Text is assigned, so text set before AllowHtmlDraw
            // becomes True keeps its tags here. DevExpress applies the setting when it draws the
            // caption, so the order of the two assignments does not matter there.
            set { base.Text = AllowHtmlDraw == DefaultBoolean.True && value != null ? System.Text.RegularExpressions.Regex.Replace(value.Replace("<br>", "\n"), "<[^>]+>", "") : value; }
        }
        public bool AllowFocus { get { return allowFocus; } set { allowFocus = value; SetStyle(ControlStyles.Selectable, value); if (!value) TabStop = false; } }
        public BorderStyles ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; FlatStyle = value == BorderStyles.UltraFlat || value == BorderStyles.Flat || value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard; } }
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ContentAlignment a;
                ImageAlign = Enum.TryParse(value.ToString(), out a) ? a : ContentAlignment.MiddleCenter;
                TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.Overlay;
            }
        }
        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                if (toolTip == null) toolTip = new ToolTip();
                toolTip.ToolTipTitle = value?.Title ?? "";
                toolTip.SetToolTip(this, value?.Body ?? "");
            }
        }
        protected override void Dispose(bool disposing) { if (disposing) toolTip?.Dispose(); base.Dispose(disposing); }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;
        public LabelControl()
        {
            Appearance = new AppearanceObject(a => ApplyAppearance());
            AutoSize = true;
        }
        public AppearanceObject Appearance { get; }
        bool allowHtml;
        public bool AllowHtmlString { get { return allowHtml; } set { allowHtml = value; Text = Text; } }
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = AllowHtmlString && value != null ? System.Text.RegularExpressions.Regex.Replace(value, "<[^>]+>", "") : value; FitHeight(); }
        }
        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            var t = Appearance.TextOptions;
            int h = t.HAlignment == HorzAlignment.Center ? 1 : t.HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = t.VAlignment == VertAlignment.Center ? 1 : t.VAlignment == VertAlignment.Bottom ? 2 : 0;
            TextAlign = (ContentAlignment)(1 << (v * 4 + h));
            FitHeight();
        }
        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            var s = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            Height = Math.Max(MinimumSize.Height, s.Height + Padding.Vertical);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
    }

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public int Position { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
    }
}
