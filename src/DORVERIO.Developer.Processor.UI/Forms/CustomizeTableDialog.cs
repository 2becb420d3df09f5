/*
 * A modal dialog for editing table style settings: inline values, line and background colors,
 * alternating row colors, and the header, cell and totals-cell fonts with their colors. The
 * constructor copies an existing ITableTemplateSettings into the editors. The dialog itself
 * implements ITableTemplateSettings, so the caller reads the edited values back from its
 * properties. The custom color arrays of all six color editors go to an IColorHandler, which also
 * receives each editor's Closed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Data.Services;

namespace DORVERIO.Developer.Processor.UI.Forms
{
	public class CustomizeTableDialog : XtraForm, ITableTemplateSettings
	{
		private CheckEdit checkEditValuesinline;
		private GroupBox groupBoxColors;
		private LabelControl labelControl20;
		private LabelControl labelControl24;
		private LabelControl labelControl3;
		private ColorEdit colorEditAltBackgroundColor;
		private CheckEdit checkEditAlternatingColors;
		private ColorEdit colorEditBackgroundColor;
		private ColorEdit colorEditLineColor;
		private GroupBox groupBoxFonts;
		private SimpleButton simpleButtonOk;
		private SimpleButton simpleButtonCancel;
		private FontEditControl fontEditControlCell;
		private FontEditControl fontEditControlHeader;
		private FontEditControl fontEditControlTotalsCell;

		/// <summary>
		/// Stays AttachToTable unless the apply popup opened by OK is confirmed, so a cancelled
		/// dialog still reports this default.
		/// </summary>
		private EApplyStyle _applyStyle = EApplyStyle.AttachToTable;
		/// <summary>
		/// Filled in a fixed order: line, background, alternate background, header font, cell font,
		/// totals-cell font.
		/// </summary>
		private readonly List<Color[]> _colors = new List<Color[]>();
		private IContainer components = null;

		public CustomizeTableDialog(ITableTemplateSettings settings, IColorHandler handler)
		{
			if (settings == null) throw new ArgumentNullException("settings");
			if (handler == null) throw new ArgumentNullException("handler");

			InitializeComponent();

			// Each group box is passed separately because its child controls sit in the box's own
			// Controls collection, not in the form's.
			ResourceService.ResourceHelper.SetLabels(this.Controls);
			ResourceService.ResourceHelper.SetLabels(this.groupBoxColors.Controls);
			ResourceService.ResourceHelper.SetLabels(this.groupBoxFonts.Controls);

			this.checkEditValuesinline.Checked = settings.IsInline;

			this.colorEditLineColor.Color = settings.BorderColor;
			this.colorEditBackgroundColor.Color = settings.BackgroundColor;
			this.colorEditAltBackgroundColor.Color = settings.AlternateBackgroundColor;
			this.checkEditAlternatingColors.Checked = settings.IsAlternating;

			fontEditControlCell.Initialize(ResourceService.GetLabelText(ETextResource.TableCellFont), settings.TableCellFont, settings.TableCellFontColor);
			fontEditControlHeader.Initialize(ResourceService.GetLabelText(ETextResource.TableHeaderFont), settings.TableHeaderFont, settings.TableHeaderFontColor);
			fontEditControlTotalsCell.Initialize(ResourceService.GetLabelText(ETextResource.TableTotalsCellFont), settings.TableTotalsCellFont, settings.TableTotalsCellFontColor);

			this.Text = ResourceService.GetLabelText(ETextResource.CustomizeTableSettings);

			// Built only after InitializeComponent and the font Initialize calls, so every editor
			// and its CustomColors already exists.
			_colors.Add(this.colorEditLineColor.Properties.CustomColors);
			_colors.Add(this.colorEditBackgroundColor.Properties.CustomColors);
			_colors.Add(this.colorEditAltBackgroundColor.Properties.CustomColors);
			_colors.Add(this.fontEditControlHeader.CustomColors);
			_colors.Add(this.fontEditControlCell.CustomColors);
			_colors.Add(this.fontEditControlTotalsCell.CustomColors);

			handler.Initialize(_colors);

			this.colorEditLineColor.Closed += handler.ColorEditClosed;
			this.colorEditBackgroundColor.Closed += handler.ColorEditClosed;
			this.colorEditAltBackgroundColor.Closed += handler.ColorEditClosed;

			this.fontEditControlHeader.SetClosedEventHandler(handler.ColorEditClosed);
			this.fontEditControlCell.SetClosedEventHandler(handler.ColorEditClosed);
			this.fontEditControlTotalsCell.SetClosedEventHandler(handler.ColorEditClosed);
		}

		/// <summary>
		/// Each getter reads the editor's value at call time and ignores DialogResult, so after
		/// Cancel they return whatever the user left in the editors.
		/// </summary>
		public bool IsInline { get { return this.checkEditValuesinline.Checked; } }

		public Color BorderColor { get { return this.colorEditLineColor.Color; } }

		public Color BackgroundColor { get { return this.colorEditBackgroundColor.Color; } }

		public Color AlternateBackgroundColor { get { return this.colorEditAltBackgroundColor.Color; } }

		public bool IsAlternating { get { return this.checkEditAlternatingColors.Checked; } }

		public Font TableHeaderFont { get { return fontEditControlHeader.CurrentFont; } }

		public Color TableHeaderFontColor { get { return fontEditControlHeader.FontColor; } }

		public Font TableCellFont { get { return fontEditControlCell.CurrentFont; } }

		public Color TableCellFontColor { get { return fontEditControlCell.FontColor; } }

		public Font TableTotalsCellFont { get { return fontEditControlTotalsCell.CurrentFont; } }

		public Color TableTotalsCellFontColor { get { return fontEditControlTotalsCell.FontColor; } }

		public EApplyStyle ApplyStyle { get { return _applyStyle; } }

		/// <summary>
		/// If the user cancels the apply popup, nothing is stored and this dialog stays open.
		/// Cancel does not pass through here; it closes through its own DialogResult.
		/// </summary>
		private void simpleButtonOk_Click(object sender, EventArgs e)
		{
			using (ApplyResultSettingsPopup f = new ApplyResultSettingsPopup())
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					_applyStyle = f.ApplyStyle;
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout built by the designer. The OK button has no DialogResult, so pressing it or Enter
		/// (AcceptButton) closes the form only through simpleButtonOk_Click. Escape maps to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkEditValuesinline = new DevExpress.XtraEditors.CheckEdit();
			this.groupBoxColors = new System.Windows.Forms.GroupBox();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.colorEditAltBackgroundColor = new DevExpress.XtraEditors.ColorEdit();
			this.checkEditAlternatingColors = new DevExpress.XtraEditors.CheckEdit();
			this.colorEditBackgroundColor = new DevExpress.XtraEditors.ColorEdit();
			this.colorEditLineColor = new DevExpress.XtraEditors.ColorEdit();
			this.groupBoxFonts = new System.Windows.Forms.GroupBox();
			this.fontEditControlTotalsCell = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
			this.fontEditControlCell = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
			this.fontEditControlHeader = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
			this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.checkEditValuesinline.Properties)).BeginInit();
			this.groupBoxColors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorEditAltBackgroundColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAlternatingColors.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEditBackgroundColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).BeginInit();
			this.groupBoxFonts.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkEditValuesinline
			// 
			this.checkEditValuesinline.Location = new System.Drawing.Point(15, 10);
			this.checkEditValuesinline.Name = "checkEditValuesinline";
			this.checkEditValuesinline.Properties.Caption = "Values Inline";
			this.checkEditValuesinline.Size = new System.Drawing.Size(156, 19);
			this.checkEditValuesinline.TabIndex = 2;
			this.checkEditValuesinline.Tag = "ETextResource.ValuesInline";
			// 
			// groupBoxColors
			// 
			this.groupBoxColors.Controls.Add(this.labelControl20);
			this.groupBoxColors.Controls.Add(this.labelControl24);
			this.groupBoxColors.Controls.Add(this.labelControl3);
			this.groupBoxColors.Controls.Add(this.colorEditAltBackgroundColor);
			this.groupBoxColors.Controls.Add(this.checkEditAlternatingColors);
			this.groupBoxColors.Controls.Add(this.colorEditBackgroundColor);
			this.groupBoxColors.Controls.Add(this.colorEditLineColor);
			this.groupBoxColors.Location = new System.Drawing.Point(14, 35);
			this.groupBoxColors.Name = "groupBoxColors";
			this.groupBoxColors.Size = new System.Drawing.Size(539, 101);
			this.groupBoxColors.TabIndex = 3;
			this.groupBoxColors.TabStop = false;
			this.groupBoxColors.Tag = "ETextResource.Colors";
			this.groupBoxColors.Text = "Colors";
			// 
			// labelControl20
			// 
			this.labelControl20.Location = new System.Drawing.Point(9, 20);
			this.labelControl20.Name = "labelControl20";
			this.labelControl20.Size = new System.Drawing.Size(47, 13);
			this.labelControl20.TabIndex = 22;
			this.labelControl20.Tag = "ETextResource.LineColor";
			this.labelControl20.Text = "Line Color";
			// 
			// labelControl24
			// 
			this.labelControl24.Location = new System.Drawing.Point(9, 47);
			this.labelControl24.Name = "labelControl24";
			this.labelControl24.Size = new System.Drawing.Size(84, 13);
			this.labelControl24.TabIndex = 20;
			this.labelControl24.Tag = "ETextResource.BackgroundColor";
			this.labelControl24.Text = "Background Color";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(9, 73);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(140, 13);
			this.labelControl3.TabIndex = 20;
			this.labelControl3.Tag = "ETextResource.AlternatingBackgroundColor";
			this.labelControl3.Text = "Alternating Background Color";
			// 
			// colorEditAltBackgroundColor
			// 
			this.colorEditAltBackgroundColor.EditValue = System.Drawing.Color.Empty;
			this.colorEditAltBackgroundColor.Location = new System.Drawing.Point(177, 70);
			this.colorEditAltBackgroundColor.Name = "colorEditAltBackgroundColor";
			this.colorEditAltBackgroundColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorEditAltBackgroundColor.Size = new System.Drawing.Size(47, 20);
			this.colorEditAltBackgroundColor.TabIndex = 2;
			// 
			// checkEditAlternatingColors
			// 
			this.checkEditAlternatingColors.Location = new System.Drawing.Point(249, 71);
			this.checkEditAlternatingColors.Name = "checkEditAlternatingColors";
			this.checkEditAlternatingColors.Properties.Caption = "Alternating Colors";
			this.checkEditAlternatingColors.Size = new System.Drawing.Size(156, 19);
			this.checkEditAlternatingColors.TabIndex = 3;
			this.checkEditAlternatingColors.Tag = "ETextResource.AlternatingColors";
			// 
			// colorEditBackgroundColor
			// 
			this.colorEditBackgroundColor.EditValue = System.Drawing.Color.Empty;
			this.colorEditBackgroundColor.Location = new System.Drawing.Point(177, 44);
			this.colorEditBackgroundColor.Name = "colorEditBackgroundColor";
			this.colorEditBackgroundColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorEditBackgroundColor.Size = new System.Drawing.Size(47, 20);
			this.colorEditBackgroundColor.TabIndex = 1;
			// 
			// colorEditLineColor
			// 
			this.colorEditLineColor.EditValue = System.Drawing.Color.Empty;
			this.colorEditLineColor.Location = new System.Drawing.Point(177, 18);
			this.colorEditLineColor.Name = "colorEditLineColor";
			this.colorEditLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorEditLineColor.Size = new System.Drawing.Size(47, 20);
			this.colorEditLineColor.TabIndex = 0;
			// 
			// groupBoxFonts
			// 
			this.groupBoxFonts.Controls.Add(this.fontEditControlTotalsCell);
			this.groupBoxFonts.Controls.Add(this.fontEditControlCell);
			this.groupBoxFonts.Controls.Add(this.fontEditControlHeader);
			this.groupBoxFonts.Location = new System.Drawing.Point(14, 142);
			this.groupBoxFonts.Name = "groupBoxFonts";
			this.groupBoxFonts.Size = new System.Drawing.Size(539, 102);
			this.groupBoxFonts.TabIndex = 4;
			this.groupBoxFonts.TabStop = false;
			this.groupBoxFonts.Tag = "ETextResource.Fonts";
			this.groupBoxFonts.Text = "Fonts";
			// 
			// fontEditControlTotalsCell
			// 
			this.fontEditControlTotalsCell.Location = new System.Drawing.Point(3, 67);
			this.fontEditControlTotalsCell.Name = "fontEditControlTotalsCell";
			this.fontEditControlTotalsCell.Size = new System.Drawing.Size(533, 25);
			this.fontEditControlTotalsCell.TabIndex = 2;
			// 
			// fontEditControlCell
			// 
			this.fontEditControlCell.Location = new System.Drawing.Point(3, 41);
			this.fontEditControlCell.Name = "fontEditControlCell";
			this.fontEditControlCell.Size = new System.Drawing.Size(533, 25);
			this.fontEditControlCell.TabIndex = 1;
			// 
			// fontEditControlHeader
			// 
			this.fontEditControlHeader.Location = new System.Drawing.Point(3, 15);
			this.fontEditControlHeader.Name = "fontEditControlHeader";
			this.fontEditControlHeader.Size = new System.Drawing.Size(533, 25);
			this.fontEditControlHeader.TabIndex = 0;
			// 
			// simpleButtonOk
			// 
			this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonOk.Location = new System.Drawing.Point(349, 252);
			this.simpleButtonOk.Name = "simpleButtonOk";
			this.simpleButtonOk.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonOk.TabIndex = 0;
			this.simpleButtonOk.Tag = "ETextResource.OK";
			this.simpleButtonOk.Text = "Ok";
			this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Location = new System.Drawing.Point(455, 252);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonCancel.TabIndex = 1;
			this.simpleButtonCancel.Tag = "ETextResource.Cancel";
			this.simpleButtonCancel.Text = "Cancel";
			// 
			// CustomizeTableDialog
			// 
			this.AcceptButton = this.simpleButtonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(552, 272);
			this.ControlBox = false;
			this.Controls.Add(this.simpleButtonOk);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.groupBoxFonts);
			this.Controls.Add(this.groupBoxColors);
			this.Controls.Add(this.checkEditValuesinline);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CustomizeTableDialog";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "ETextResource.CustomizeTableSettings";
			((System.ComponentModel.ISupportInitialize)(this.checkEditValuesinline.Properties)).EndInit();
			this.groupBoxColors.ResumeLayout(false);
			this.groupBoxColors.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorEditAltBackgroundColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAlternatingColors.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEditBackgroundColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).EndInit();
			this.groupBoxFonts.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
