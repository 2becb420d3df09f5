/*
 * Shows a dialog for editing a chart palette of up to twelve colors. The constructor copies the
 * first twelve entries of the given Palette into twelve color editors, showing empty colors as
 * white. Pressing OK refills that same Palette from every non-transparent editor color, in editor
 * order. The dialog closes only if at least one such color exists. Transparent marks an unused
 * slot, so editors left or reset to transparent add no entry.
 */
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DORVERIO.Developer.Processor.UI.Forms
{
    // ReSharper disable LocalizableElement

    public class CustomizePalette : XtraForm
    {
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;
        private GroupBox groupBoxColors;
        private LabelControl labelControl20;
        private ColorEdit colorEdit3;
        private ColorEdit colorEdit2;
        private ColorEdit colorEdit1;
        private LabelControl labelControl24;
        private LabelControl labelControl3;
        private ColorEdit colorEdit6;
        private ColorEdit colorEdit5;
        private ColorEdit colorEdit4;
        private LabelControl labelControl4;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private ColorEdit colorEdit9;
        private ColorEdit colorEdit8;
        private ColorEdit colorEdit7;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private ColorEdit colorEdit12;
        private ColorEdit colorEdit11;
        private ColorEdit colorEdit10;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        /// <summary>
        /// Holds the CustomColors array of each of the twelve editors, in editor order; filled once
        /// in the constructor and returned by CustomColors.
        /// </summary>
        private readonly List<Color[]> _colors = new List<Color[]>();

        public IList<Color[]> CustomColors
        {
            get
            {
                return _colors;
            }
        }

        public Palette CustomPalette
        {
            get
            {
                return _palPalette;
            }
        }

        /// <summary>
        /// The palette passed to the constructor; SetupPalette clears and refills this same object,
        /// so the caller's instance carries the edits after OK.
        /// </summary>
        private readonly Palette _palPalette = null;
        
        private IContainer components = null;

        public CustomizePalette(Palette pal)
        {
            // Must run before AddPalette, which writes into the editors created here.
            InitializeComponent();
            _palPalette = pal;
            AddPalette();
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            _colors.Add(colorEdit1.Properties.CustomColors);
            _colors.Add(colorEdit2.Properties.CustomColors);
            _colors.Add(colorEdit3.Properties.CustomColors);
            _colors.Add(colorEdit4.Properties.CustomColors);
            _colors.Add(colorEdit5.Properties.CustomColors);
            _colors.Add(colorEdit6.Properties.CustomColors);
            _colors.Add(colorEdit7.Properties.CustomColors);
            _colors.Add(colorEdit8.Properties.CustomColors);
            _colors.Add(colorEdit9.Properties.CustomColors);
            _colors.Add(colorEdit10.Properties.CustomColors);
            _colors.Add(colorEdit11.Properties.CustomColors);
            _colors.Add(colorEdit12.Properties.CustomColors);
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // On false, SetupPalette has left the palette unchanged, and the dialog stays open
            // behind the warning.
            if (SetupPalette())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                string caption = ResourceService.GetMessageText(ETextResource.Warning);
                PopupService.Instance.PopupWarningOk("Please select at least one custom color if you want to use a custom palette.", caption);
            }
        }

        /// <summary>
        /// Shared ColorChanged handler for all twelve editors: a transparent color gets a
        /// transparent back color, any other color a white one.
        /// </summary>
        private void colorEdit_ColorChanged(object sender, EventArgs e)
        {
            ColorEdit colorEdit = sender as ColorEdit;
            if (colorEdit != null)
            {
                if (colorEdit.Color == Color.Transparent)
                {
                    colorEdit.BackColor = Color.Transparent;
                }
                else
                {
                    colorEdit.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Attaches one handler to the Closed event of all twelve editors; each call adds another
        /// subscription.
        /// </summary>
        public void SetClosedEventHandler(ClosedEventHandler closedEventHandler)
        {
            colorEdit1.Closed += closedEventHandler;
            colorEdit2.Closed += closedEventHandler;
            colorEdit3.Closed += closedEventHandler;
            colorEdit4.Closed += closedEventHandler;
            colorEdit5.Closed += closedEventHandler;
            colorEdit6.Closed += closedEventHandler;
            colorEdit7.Closed += closedEventHandler;
            colorEdit8.Closed += closedEventHandler;
            colorEdit9.Closed += closedEventHandler;
            colorEdit10.Closed += closedEventHandler;
            colorEdit11.Closed += closedEventHandler;
            colorEdit12.Closed += closedEventHandler;
        }

        /// <summary>
        /// Skips transparent colors, so an empty slot leaves no gap in the palette; Color and
        /// Color2 get the same value, giving a single-color entry.
        /// </summary>
        private static void AddPaletteEntry(Color color, Palette palette)
        {
            if (IsNotTransparent(color))
            {
                PaletteEntry pel = new PaletteEntry();
                pel.Color = color;
                pel.Color2 = color;
                palette.Add(pel);
            }
        }

        public bool SetupPalette()
        {
            bool valid;
            // Builds a throwaway palette first, so that with every editor transparent the real
            // palette is not cleared. Example: only editors 3 and 7 set gives temp.Count 2, so the
            // palette is cleared and refilled with those two colors, in that order.
            Palette temp = new Palette("tempPalette");
            LoadPalette(temp);
            if (temp.Count > 0)
            {
                _palPalette.Clear();
                LoadPalette(_palPalette);
                valid = true;
            }
            else
            {
                valid = false;
            }
            return valid;
        }

        private void LoadPalette(Palette palette)
        {
            AddPaletteEntry(colorEdit1.Color, palette);
            AddPaletteEntry(colorEdit2.Color, palette);
            AddPaletteEntry(colorEdit3.Color, palette);
            AddPaletteEntry(colorEdit4.Color, palette);
            AddPaletteEntry(colorEdit5.Color, palette);
            AddPaletteEntry(colorEdit6.Color, palette);
            AddPaletteEntry(colorEdit7.Color, palette);
            AddPaletteEntry(colorEdit8.Color, palette);
            AddPaletteEntry(colorEdit9.Color, palette);
            AddPaletteEntry(colorEdit10.Color, palette);
            AddPaletteEntry(colorEdit11.Color, palette);
            AddPaletteEntry(colorEdit12.Color, palette);
        }

        /// <summary>
        /// Color equality also compares named-color identity, so only the named Transparent value
        /// counts as an unused slot.
        /// </summary>
        private static bool IsNotTransparent(Color color)
        {
            bool valid = true;
            if (color == Color.Transparent)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Takes at most twelve entries: the break fires once the list reaches 12. Editors past the
        /// palette's count keep their designer default of Transparent. Example: a five-entry
        /// palette fills editors 1 to 5 and leaves 6 to 12 transparent.
        /// </summary>
        public void AddPalette()
        {
            List<Color> list = new List<Color>();
            list.Clear();
            foreach (PaletteEntry pel in _palPalette)
            {
                list.Add(GetActualColor(pel.Color));
                if (list.Count > 11)
                {
                    break;
                }
            }
            List<ColorEdit> colorEdits = new List<ColorEdit>();
            colorEdits.AddRange(new ColorEdit[] { colorEdit1, colorEdit2, colorEdit3, colorEdit4, colorEdit5, colorEdit6, colorEdit7, colorEdit8, colorEdit9, colorEdit10, colorEdit11, colorEdit12 });
            // Bounded by list.Count, which never exceeds the twelve editors, so the index stays in
            // range.
            for (int i = 0; i < list.Count; i++)
            {
                colorEdits[i].Color = list[i];
            }
        }

        /// <summary>
        /// Maps Color.Empty to white, so the editor shows a visible color and the slot is not read
        /// back as unused; any other color passes through.
        /// </summary>
        private static Color GetActualColor(Color color)
        {
            Color outColor = Color.White;
            if (!color.IsEmpty)
            {
                outColor = color;
            }
            return outColor;
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each editor starts as Transparent, refuses null input, has a delete button and is wired
        /// to the shared ColorChanged handler. The Cancel button is the form's CancelButton, so Esc
        /// closes the dialog with Cancel and leaves the palette untouched.
        /// </summary>
        private void InitializeComponent()
        {
            simpleButtonOk = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            groupBoxColors = new GroupBox();
            labelControl5 = new LabelControl();
            labelControl6 = new LabelControl();
            labelControl7 = new LabelControl();
            colorEdit12 = new ColorEdit();
            colorEdit11 = new ColorEdit();
            colorEdit10 = new ColorEdit();
            labelControl8 = new LabelControl();
            labelControl9 = new LabelControl();
            labelControl10 = new LabelControl();
            colorEdit9 = new ColorEdit();
            colorEdit8 = new ColorEdit();
            colorEdit7 = new ColorEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            labelControl4 = new LabelControl();
            colorEdit6 = new ColorEdit();
            colorEdit5 = new ColorEdit();
            colorEdit4 = new ColorEdit();
            labelControl20 = new LabelControl();
            labelControl24 = new LabelControl();
            labelControl3 = new LabelControl();
            colorEdit3 = new ColorEdit();
            colorEdit2 = new ColorEdit();
            colorEdit1 = new ColorEdit();
            groupBoxColors.SuspendLayout();
            ((ISupportInitialize)colorEdit12.Properties).BeginInit();
            ((ISupportInitialize)colorEdit11.Properties).BeginInit();
            ((ISupportInitialize)colorEdit10.Properties).BeginInit();
            ((ISupportInitialize)colorEdit9.Properties).BeginInit();
            ((ISupportInitialize)colorEdit8.Properties).BeginInit();
            ((ISupportInitialize)colorEdit7.Properties).BeginInit();
            ((ISupportInitialize)colorEdit6.Properties).BeginInit();
            ((ISupportInitialize)colorEdit5.Properties).BeginInit();
            ((ISupportInitialize)colorEdit4.Properties).BeginInit();
            ((ISupportInitialize)colorEdit3.Properties).BeginInit();
            ((ISupportInitialize)colorEdit2.Properties).BeginInit();
            ((ISupportInitialize)colorEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // simpleButtonOk
            // 
            simpleButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonOk.Location = new Point(166, 201);
            simpleButtonOk.Name = "simpleButtonOk";
            simpleButtonOk.Size = new Size(100, 23);
            simpleButtonOk.TabIndex = 2;
            simpleButtonOk.Tag = "ETextResource.OK";
            simpleButtonOk.Text = "Ok";
            simpleButtonOk.Click += simpleButtonOk_Click;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.Location = new Point(272, 201);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new Size(100, 23);
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Tag = "ETextResource.Cancel";
            simpleButtonCancel.Text = "Cancel";
            // 
            // groupBoxColors
            // 
            groupBoxColors.Controls.Add(labelControl5);
            groupBoxColors.Controls.Add(labelControl6);
            groupBoxColors.Controls.Add(labelControl7);
            groupBoxColors.Controls.Add(colorEdit12);
            groupBoxColors.Controls.Add(colorEdit11);
            groupBoxColors.Controls.Add(colorEdit10);
            groupBoxColors.Controls.Add(labelControl8);
            groupBoxColors.Controls.Add(labelControl9);
            groupBoxColors.Controls.Add(labelControl10);
            groupBoxColors.Controls.Add(colorEdit9);
            groupBoxColors.Controls.Add(colorEdit8);
            groupBoxColors.Controls.Add(colorEdit7);
            groupBoxColors.Controls.Add(labelControl1);
            groupBoxColors.Controls.Add(labelControl2);
            groupBoxColors.Controls.Add(labelControl4);
            groupBoxColors.Controls.Add(colorEdit6);
            groupBoxColors.Controls.Add(colorEdit5);
            groupBoxColors.Controls.Add(colorEdit4);
            groupBoxColors.Controls.Add(labelControl20);
            groupBoxColors.Controls.Add(labelControl24);
            groupBoxColors.Controls.Add(labelControl3);
            groupBoxColors.Controls.Add(colorEdit3);
            groupBoxColors.Controls.Add(colorEdit2);
            groupBoxColors.Controls.Add(colorEdit1);
            groupBoxColors.Location = new Point(21, 12);
            groupBoxColors.Name = "groupBoxColors";
            groupBoxColors.Size = new Size(352, 179);
            groupBoxColors.TabIndex = 4;
            groupBoxColors.TabStop = false;
            groupBoxColors.Tag = "ETextResource.Colors";
            groupBoxColors.Text = "Colors";
            // 
            // labelControl5
            // 
            labelControl5.Location = new Point(197, 98);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(50, 13);
            labelControl5.TabIndex = 40;
            labelControl5.Tag = "ETextResource.LineColor";
            labelControl5.Text = "Color 10:";
            // 
            // labelControl6
            // 
            labelControl6.Location = new Point(197, 125);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(50, 13);
            labelControl6.TabIndex = 38;
            labelControl6.Tag = "ETextResource.BackgroundColor";
            labelControl6.Text = "Color 11:";
            // 
            // labelControl7
            // 
            labelControl7.Location = new Point(197, 151);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(50, 13);
            labelControl7.TabIndex = 39;
            labelControl7.Tag = "ETextResource.AlternatingBackgroundColor";
            labelControl7.Text = "Color 12:";
            // 
            // colorEdit12
            // 
            colorEdit12.EditValue = Color.Transparent;
            colorEdit12.Location = new Point(286, 148);
            colorEdit12.Name = "colorEdit12";
            colorEdit12.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit12.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit12.Properties.Appearance.Options.UseBackColor = true;
            colorEdit12.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit12.Size = new Size(47, 20);
            colorEdit12.TabIndex = 37;
            colorEdit12.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit11
            // 
            colorEdit11.EditValue = Color.Transparent;
            colorEdit11.Location = new Point(286, 122);
            colorEdit11.Name = "colorEdit11";
            colorEdit11.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit11.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit11.Properties.Appearance.Options.UseBackColor = true;
            colorEdit11.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit11.Size = new Size(47, 20);
            colorEdit11.TabIndex = 36;
            colorEdit11.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit10
            // 
            colorEdit10.EditValue = Color.Transparent;
            colorEdit10.Location = new Point(286, 96);
            colorEdit10.Name = "colorEdit10";
            colorEdit10.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit10.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit10.Properties.Appearance.Options.UseBackColor = true;
            colorEdit10.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit10.Size = new Size(47, 20);
            colorEdit10.TabIndex = 35;
            colorEdit10.ColorChanged += colorEdit_ColorChanged;
            // 
            // labelControl8
            // 
            labelControl8.Location = new Point(197, 20);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(44, 13);
            labelControl8.TabIndex = 34;
            labelControl8.Tag = "ETextResource.LineColor";
            labelControl8.Text = "Color 7:";
            // 
            // labelControl9
            // 
            labelControl9.Location = new Point(197, 47);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(44, 13);
            labelControl9.TabIndex = 32;
            labelControl9.Tag = "ETextResource.BackgroundColor";
            labelControl9.Text = "Color 8:";
            // 
            // labelControl10
            // 
            labelControl10.Location = new Point(197, 73);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new Size(44, 13);
            labelControl10.TabIndex = 33;
            labelControl10.Tag = "ETextResource.AlternatingBackgroundColor";
            labelControl10.Text = "Color 9:";
            // 
            // colorEdit9
            // 
            colorEdit9.EditValue = Color.Transparent;
            colorEdit9.Location = new Point(286, 70);
            colorEdit9.Name = "colorEdit9";
            colorEdit9.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit9.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit9.Properties.Appearance.Options.UseBackColor = true;
            colorEdit9.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit9.Size = new Size(47, 20);
            colorEdit9.TabIndex = 31;
            colorEdit9.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit8
            // 
            colorEdit8.EditValue = Color.Transparent;
            colorEdit8.Location = new Point(286, 44);
            colorEdit8.Name = "colorEdit8";
            colorEdit8.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit8.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit8.Properties.Appearance.Options.UseBackColor = true;
            colorEdit8.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit8.Size = new Size(47, 20);
            colorEdit8.TabIndex = 30;
            colorEdit8.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit7
            // 
            colorEdit7.EditValue = Color.Transparent;
            colorEdit7.Location = new Point(286, 18);
            colorEdit7.Name = "colorEdit7";
            colorEdit7.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit7.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit7.Properties.Appearance.Options.UseBackColor = true;
            colorEdit7.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit7.Size = new Size(47, 20);
            colorEdit7.TabIndex = 29;
            colorEdit7.ColorChanged += colorEdit_ColorChanged;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(9, 98);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(44, 13);
            labelControl1.TabIndex = 28;
            labelControl1.Tag = "ETextResource.LineColor";
            labelControl1.Text = "Color 4:";
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(9, 125);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(44, 13);
            labelControl2.TabIndex = 26;
            labelControl2.Tag = "ETextResource.BackgroundColor";
            labelControl2.Text = "Color 5:";
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(9, 151);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(44, 13);
            labelControl4.TabIndex = 27;
            labelControl4.Tag = "ETextResource.AlternatingBackgroundColor";
            labelControl4.Text = "Color 6:";
            // 
            // colorEdit6
            // 
            colorEdit6.EditValue = Color.Transparent;
            colorEdit6.Location = new Point(101, 148);
            colorEdit6.Name = "colorEdit6";
            colorEdit6.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit6.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit6.Properties.Appearance.Options.UseBackColor = true;
            colorEdit6.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit6.Size = new Size(47, 20);
            colorEdit6.TabIndex = 25;
            colorEdit6.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit5
            // 
            colorEdit5.EditValue = Color.Transparent;
            colorEdit5.Location = new Point(101, 122);
            colorEdit5.Name = "colorEdit5";
            colorEdit5.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit5.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit5.Properties.Appearance.Options.UseBackColor = true;
            colorEdit5.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit5.Size = new Size(47, 20);
            colorEdit5.TabIndex = 24;
            colorEdit5.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit4
            // 
            colorEdit4.EditValue = Color.Transparent;
            colorEdit4.Location = new Point(101, 96);
            colorEdit4.Name = "colorEdit4";
            colorEdit4.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit4.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit4.Properties.Appearance.Options.UseBackColor = true;
            colorEdit4.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit4.Size = new Size(47, 20);
            colorEdit4.TabIndex = 23;
            colorEdit4.ColorChanged += colorEdit_ColorChanged;
            // 
            // labelControl20
            // 
            labelControl20.Location = new Point(9, 20);
            labelControl20.Name = "labelControl20";
            labelControl20.Size = new Size(44, 13);
            labelControl20.TabIndex = 22;
            labelControl20.Tag = "ETextResource.LineColor";
            labelControl20.Text = "Color 1:";
            // 
            // labelControl24
            // 
            labelControl24.Location = new Point(9, 47);
            labelControl24.Name = "labelControl24";
            labelControl24.Size = new Size(44, 13);
            labelControl24.TabIndex = 20;
            labelControl24.Tag = "ETextResource.BackgroundColor";
            labelControl24.Text = "Color 2:";
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(9, 73);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(44, 13);
            labelControl3.TabIndex = 20;
            labelControl3.Tag = "ETextResource.AlternatingBackgroundColor";
            labelControl3.Text = "Color 3:";
            // 
            // colorEdit3
            // 
            colorEdit3.EditValue = Color.Transparent;
            colorEdit3.Location = new Point(101, 70);
            colorEdit3.Name = "colorEdit3";
            colorEdit3.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit3.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit3.Properties.Appearance.Options.UseBackColor = true;
            colorEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit3.Size = new Size(47, 20);
            colorEdit3.TabIndex = 2;
            colorEdit3.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit2
            // 
            colorEdit2.EditValue = Color.Transparent;
            colorEdit2.Location = new Point(101, 44);
            colorEdit2.Name = "colorEdit2";
            colorEdit2.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit2.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit2.Properties.Appearance.Options.UseBackColor = true;
            colorEdit2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit2.Size = new Size(47, 20);
            colorEdit2.TabIndex = 1;
            colorEdit2.ColorChanged += colorEdit_ColorChanged;
            // 
            // colorEdit1
            // 
            colorEdit1.EditValue = Color.Transparent;
            colorEdit1.Location = new Point(101, 18);
            colorEdit1.Name = "colorEdit1";
            colorEdit1.Properties.AllowNullInput = DefaultBoolean.False;
            colorEdit1.Properties.Appearance.BackColor = Color.Transparent;
            colorEdit1.Properties.Appearance.Options.UseBackColor = true;
            colorEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            colorEdit1.Size = new Size(47, 20);
            colorEdit1.TabIndex = 0;
            colorEdit1.ColorChanged += colorEdit_ColorChanged;
            // 
            // CustomizePalette
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(397, 233);
            ControlBox = false;
            Controls.Add(groupBoxColors);
            Controls.Add(simpleButtonOk);
            Controls.Add(simpleButtonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomizePalette";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Custom Palette";
            groupBoxColors.ResumeLayout(false);
            groupBoxColors.PerformLayout();
            ((ISupportInitialize)colorEdit12.Properties).EndInit();
            ((ISupportInitialize)colorEdit11.Properties).EndInit();
            ((ISupportInitialize)colorEdit10.Properties).EndInit();
            ((ISupportInitialize)colorEdit9.Properties).EndInit();
            ((ISupportInitialize)colorEdit8.Properties).EndInit();
            ((ISupportInitialize)colorEdit7.Properties).EndInit();
            ((ISupportInitialize)colorEdit6.Properties).EndInit();
            ((ISupportInitialize)colorEdit5.Properties).EndInit();
            ((ISupportInitialize)colorEdit4.Properties).EndInit();
            ((ISupportInitialize)colorEdit3.Properties).EndInit();
            ((ISupportInitialize)colorEdit2.Properties).EndInit();
            ((ISupportInitialize)colorEdit1.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }

    // ReSharper restore LocalizableElement
}
