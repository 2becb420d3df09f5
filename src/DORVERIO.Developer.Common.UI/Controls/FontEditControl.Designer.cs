using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
    partial class FontEditControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Windows Forms

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFontStyle;
        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.FontEdit fontEditFont;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFontSize;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ColorEdit colorEditFontColor;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxEditFontStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.fontEditFont = new DevExpress.XtraEditors.FontEdit();
            this.comboBoxEditFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditFontColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFontStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFontColor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditFontStyle
            // 
            this.comboBoxEditFontStyle.Location = new System.Drawing.Point(366, 3);
            this.comboBoxEditFontStyle.Name = "comboBoxEditFontStyle";
            this.comboBoxEditFontStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFontStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditFontStyle.Size = new System.Drawing.Size(65, 20);
            this.comboBoxEditFontStyle.TabIndex = 34;
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Location = new System.Drawing.Point(7, 6);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.Size = new System.Drawing.Size(61, 13);
            this.labelControlTitle.TabIndex = 32;
            this.labelControlTitle.Text = "<Font Title>";
            // 
            // fontEditFont
            // 
            this.fontEditFont.Location = new System.Drawing.Point(131, 3);
            this.fontEditFont.Name = "fontEditFont";
            this.fontEditFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontEditFont.Size = new System.Drawing.Size(125, 20);
            this.fontEditFont.TabIndex = 33;
            // 
            // comboBoxEditFontSize
            // 
            this.comboBoxEditFontSize.Location = new System.Drawing.Point(287, 3);
            this.comboBoxEditFontSize.Name = "comboBoxEditFontSize";
            this.comboBoxEditFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFontSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.comboBoxEditFontSize.Size = new System.Drawing.Size(43, 20);
            this.comboBoxEditFontSize.TabIndex = 30;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(262, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(19, 13);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Tag = "ETextResource.Size";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(336, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 13);
            this.labelControl3.TabIndex = 31;
            this.labelControl3.Tag = "ETextResource.Style";
            // 
            // colorEditFontColor
            // 
            this.colorEditFontColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditFontColor.Location = new System.Drawing.Point(474, 3);
            this.colorEditFontColor.Name = "colorEditFontColor";
            this.colorEditFontColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditFontColor.Size = new System.Drawing.Size(47, 20);
            this.colorEditFontColor.TabIndex = 35;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(437, 6);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(31, 13);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Tag = "ETextResource.Color";
            // 
            // FontEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorEditFontColor);
            this.Controls.Add(this.comboBoxEditFontStyle);
            this.Controls.Add(this.labelControlTitle);
            this.Controls.Add(this.fontEditFont);
            this.Controls.Add(this.comboBoxEditFontSize);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "FontEditControl";
            this.Size = new System.Drawing.Size(529, 25);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFontStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFontColor.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
