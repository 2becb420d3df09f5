namespace DORVERIO.Developer.Processor.UI.Forms
{
    partial class EditTemplateDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveAs;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageTable;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageChart;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDefaultDisplayType;
        private System.Windows.Forms.GroupBox groupBoxTitle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTitlePlacement;
        private DevExpress.XtraEditors.LabelControl labelControlTitlePlacement;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlDefaultDisplayType;
        private System.Windows.Forms.GroupBox groupBoxFooter;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFooterPlacement;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlFooter;
        private DevExpress.XtraEditors.LabelControl labelControlFooterPlacement;
        private DevExpress.XtraEditors.CheckEdit checkEditValuesinline;
        private System.Windows.Forms.GroupBox groupBoxFonts;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlTotalsCell;
        private System.Windows.Forms.GroupBox groupBoxColors;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ColorEdit colorEditAltBackgroundColor;
        private DevExpress.XtraEditors.CheckEdit checkEditAlternatingColors;
        private DevExpress.XtraEditors.ColorEdit colorEditBackgroundColor;
        private DevExpress.XtraEditors.ColorEdit colorEditLineColor;
        private DevExpress.XtraEditors.LabelControl labelControlLegendPlacement;
        private DevExpress.XtraEditors.LabelControl labelControlChartType;
        private DevExpress.XtraEditors.CheckEdit checkEditStacked;
        private System.Windows.Forms.GroupBox groupBoxRangeColors;
        private DevExpress.XtraEditors.ColorEdit colorEditChartAreaColor;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPalette;
        private DevExpress.XtraEditors.LabelControl labelControlChartAreaColor;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPalette;
        private DevExpress.XtraEditors.LabelControl labelControlPalette;
        private System.Windows.Forms.GroupBox groupBoxPieChartSettings;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPieShowSeriesValues;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPieSeriesValuesDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlSeriesValuesDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlSeriesValueDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlValueRange;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditChartType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLegendPlacement;
        private DevExpress.XtraEditors.CheckEdit checkEditShowSeriesValues;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSeriesValuesDisplay;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditValueType;
        private System.Windows.Forms.GroupBox groupBoxAxis;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlAxisTitle;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlAxisLabel;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditXAxisTilt;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGridlines;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditYAxisTilt;
        private DevExpress.XtraEditors.LabelControl labelControlXAxisTilt;
        private DevExpress.XtraEditors.LabelControl labelControlGridlines;
        private DevExpress.XtraEditors.LabelControl labelControlYAxisTilt;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAxisTicks;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private System.Windows.Forms.Panel buttonsPanel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdateDisplay;
        private System.Windows.Forms.Panel demoPanel;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlHeader;
        private DORVERIO.Developer.Common.UI.Controls.FontEditControl fontEditControlCell;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonSaveAs = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageTable = new DevExpress.XtraTab.XtraTabPage();
            this.checkEditValuesinline = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFonts = new System.Windows.Forms.GroupBox();
            this.fontEditControlTotalsCell = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.fontEditControlCell = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.fontEditControlHeader = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.groupBoxColors = new System.Windows.Forms.GroupBox();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditAltBackgroundColor = new DevExpress.XtraEditors.ColorEdit();
            this.checkEditAlternatingColors = new DevExpress.XtraEditors.CheckEdit();
            this.colorEditBackgroundColor = new DevExpress.XtraEditors.ColorEdit();
            this.colorEditLineColor = new DevExpress.XtraEditors.ColorEdit();
            this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.comboBoxEditDefaultDisplayType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBoxTitle = new System.Windows.Forms.GroupBox();
            this.comboBoxEditTitlePlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlTitlePlacement = new DevExpress.XtraEditors.LabelControl();
            this.fontEditControlTitle = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.labelControlDefaultDisplayType = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxFooter = new System.Windows.Forms.GroupBox();
            this.comboBoxEditFooterPlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fontEditControlFooter = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.labelControlFooterPlacement = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageChart = new DevExpress.XtraTab.XtraTabPage();
            this.labelControlLegendPlacement = new DevExpress.XtraEditors.LabelControl();
            this.labelControlChartType = new DevExpress.XtraEditors.LabelControl();
            this.checkEditStacked = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxRangeColors = new System.Windows.Forms.GroupBox();
            this.colorEditChartAreaColor = new DevExpress.XtraEditors.ColorEdit();
            this.comboBoxEditPalette = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlChartAreaColor = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonPalette = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlPalette = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxPieChartSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxEditPieShowSeriesValues = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditPieSeriesValuesDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlSeriesValuesDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelControlValueRange = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditLegendPlacement = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditShowSeriesValues = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBoxAxis = new System.Windows.Forms.GroupBox();
            this.fontEditControlAxisTitle = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.fontEditControlAxisLabel = new DORVERIO.Developer.Common.UI.Controls.FontEditControl();
            this.comboBoxEditXAxisTilt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditGridlines = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditYAxisTilt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlXAxisTilt = new DevExpress.XtraEditors.LabelControl();
            this.labelControlGridlines = new DevExpress.XtraEditors.LabelControl();
            this.labelControlYAxisTilt = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowAxisTicks = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlSeriesValueDisplay = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSeriesValuesDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.simpleButtonUpdateDisplay = new DevExpress.XtraEditors.SimpleButton();
            this.demoPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValuesinline.Properties)).BeginInit();
            this.groupBoxFonts.SuspendLayout();
            this.groupBoxColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditAltBackgroundColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAlternatingColors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBackgroundColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).BeginInit();
            this.xtraTabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultDisplayType.Properties)).BeginInit();
            this.groupBoxTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitlePlacement.Properties)).BeginInit();
            this.groupBoxFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFooterPlacement.Properties)).BeginInit();
            this.xtraTabPageChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStacked.Properties)).BeginInit();
            this.groupBoxRangeColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditChartAreaColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPalette.Properties)).BeginInit();
            this.groupBoxPieChartSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieShowSeriesValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieSeriesValuesDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditChartType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLegendPlacement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSeriesValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueType.Properties)).BeginInit();
            this.groupBoxAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditXAxisTilt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGridlines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxisTilt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAxisTicks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSeriesValuesDisplay.Properties)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonSaveAs
            // 
            this.simpleButtonSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSaveAs.Location = new System.Drawing.Point(486, 6);
            this.simpleButtonSaveAs.Name = "simpleButtonSaveAs";
            this.simpleButtonSaveAs.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonSaveAs.TabIndex = 19;
            this.simpleButtonSaveAs.Text = "Save As...";
            this.simpleButtonSaveAs.Click += new System.EventHandler(this.simpleButtonSaveAs_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(592, 6);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCancel.TabIndex = 18;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControl.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.xtraTabControl.Appearance.Options.UseBackColor = true;
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.HeaderButtons = ((DevExpress.XtraTab.TabButtons)(DevExpress.XtraTab.TabButtons.None));
            this.xtraTabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
            this.xtraTabControl.Location = new System.Drawing.Point(5, 5);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageTable;
            this.xtraTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.Size = new System.Drawing.Size(706, 330);
            this.xtraTabControl.TabIndex = 37;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral,
            this.xtraTabPageTable,
            this.xtraTabPageChart});
            this.xtraTabControl.TabPageWidth = 100;
            // 
            // xtraTabPageTable
            // 
            this.xtraTabPageTable.Appearance.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabPageTable.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPageTable.Controls.Add(this.checkEditValuesinline);
            this.xtraTabPageTable.Controls.Add(this.groupBoxFonts);
            this.xtraTabPageTable.Controls.Add(this.groupBoxColors);
            this.xtraTabPageTable.Name = "xtraTabPageTable";
            this.xtraTabPageTable.Size = new System.Drawing.Size(700, 302);
            this.xtraTabPageTable.Text = "Table Settings";
            // 
            // checkEditValuesinline
            // 
            this.checkEditValuesinline.Location = new System.Drawing.Point(12, 12);
            this.checkEditValuesinline.Name = "checkEditValuesinline";
            this.checkEditValuesinline.Properties.Caption = "Values Inline";
            this.checkEditValuesinline.Size = new System.Drawing.Size(156, 19);
            this.checkEditValuesinline.TabIndex = 5;
            this.checkEditValuesinline.Tag = "ETextResource.ValuesInline";
            // 
            // groupBoxFonts
            // 
            this.groupBoxFonts.Controls.Add(this.fontEditControlTotalsCell);
            this.groupBoxFonts.Controls.Add(this.fontEditControlCell);
            this.groupBoxFonts.Controls.Add(this.fontEditControlHeader);
            this.groupBoxFonts.Location = new System.Drawing.Point(10, 144);
            this.groupBoxFonts.Name = "groupBoxFonts";
            this.groupBoxFonts.Size = new System.Drawing.Size(659, 102);
            this.groupBoxFonts.TabIndex = 7;
            this.groupBoxFonts.TabStop = false;
            this.groupBoxFonts.Tag = "ETextResource.Fonts";
            this.groupBoxFonts.Text = "Fonts";
            // 
            // fontEditControlTotalsCell
            // 
            this.fontEditControlTotalsCell.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlTotalsCell.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlTotalsCell.Appearance.Options.UseBackColor = true;
            this.fontEditControlTotalsCell.Location = new System.Drawing.Point(3, 67);
            this.fontEditControlTotalsCell.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlTotalsCell.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlTotalsCell.Name = "fontEditControlTotalsCell";
            this.fontEditControlTotalsCell.Size = new System.Drawing.Size(552, 25);
            this.fontEditControlTotalsCell.TabIndex = 2;
            // 
            // fontEditControlCell
            // 
            this.fontEditControlCell.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlCell.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlCell.Appearance.Options.UseBackColor = true;
            this.fontEditControlCell.Location = new System.Drawing.Point(3, 41);
            this.fontEditControlCell.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlCell.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlCell.Name = "fontEditControlCell";
            this.fontEditControlCell.Size = new System.Drawing.Size(552, 25);
            this.fontEditControlCell.TabIndex = 1;
            // 
            // fontEditControlHeader
            // 
            this.fontEditControlHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlHeader.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlHeader.Appearance.Options.UseBackColor = true;
            this.fontEditControlHeader.Location = new System.Drawing.Point(3, 15);
            this.fontEditControlHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlHeader.Name = "fontEditControlHeader";
            this.fontEditControlHeader.Size = new System.Drawing.Size(552, 25);
            this.fontEditControlHeader.TabIndex = 0;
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
            this.groupBoxColors.Location = new System.Drawing.Point(10, 37);
            this.groupBoxColors.Name = "groupBoxColors";
            this.groupBoxColors.Size = new System.Drawing.Size(659, 101);
            this.groupBoxColors.TabIndex = 6;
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
            // xtraTabPageGeneral
            // 
            this.xtraTabPageGeneral.Controls.Add(this.comboBoxEditDefaultDisplayType);
            this.xtraTabPageGeneral.Controls.Add(this.groupBoxTitle);
            this.xtraTabPageGeneral.Controls.Add(this.labelControlDefaultDisplayType);
            this.xtraTabPageGeneral.Controls.Add(this.groupBoxFooter);
            this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
            this.xtraTabPageGeneral.Size = new System.Drawing.Size(694, 302);
            this.xtraTabPageGeneral.Text = "General Settings";
            // 
            // comboBoxEditDefaultDisplayType
            // 
            this.comboBoxEditDefaultDisplayType.EditValue = "";
            this.comboBoxEditDefaultDisplayType.Location = new System.Drawing.Point(144, 12);
            this.comboBoxEditDefaultDisplayType.Name = "comboBoxEditDefaultDisplayType";
            this.comboBoxEditDefaultDisplayType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDefaultDisplayType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDefaultDisplayType.Size = new System.Drawing.Size(160, 20);
            this.comboBoxEditDefaultDisplayType.TabIndex = 60;
            // 
            // groupBoxTitle
            // 
            this.groupBoxTitle.Controls.Add(this.comboBoxEditTitlePlacement);
            this.groupBoxTitle.Controls.Add(this.labelControlTitlePlacement);
            this.groupBoxTitle.Controls.Add(this.fontEditControlTitle);
            this.groupBoxTitle.Location = new System.Drawing.Point(10, 38);
            this.groupBoxTitle.Name = "groupBoxTitle";
            this.groupBoxTitle.Size = new System.Drawing.Size(659, 76);
            this.groupBoxTitle.TabIndex = 61;
            this.groupBoxTitle.TabStop = false;
            this.groupBoxTitle.Tag = "ETextResource.Title";
            this.groupBoxTitle.Text = "Title";
            // 
            // comboBoxEditTitlePlacement
            // 
            this.comboBoxEditTitlePlacement.EditValue = "";
            this.comboBoxEditTitlePlacement.Location = new System.Drawing.Point(134, 18);
            this.comboBoxEditTitlePlacement.Name = "comboBoxEditTitlePlacement";
            this.comboBoxEditTitlePlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditTitlePlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTitlePlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditTitlePlacement.TabIndex = 29;
            // 
            // labelControlTitlePlacement
            // 
            this.labelControlTitlePlacement.Location = new System.Drawing.Point(9, 21);
            this.labelControlTitlePlacement.Name = "labelControlTitlePlacement";
            this.labelControlTitlePlacement.Size = new System.Drawing.Size(76, 13);
            this.labelControlTitlePlacement.TabIndex = 23;
            this.labelControlTitlePlacement.Tag = "ETextResource.TitlePlacement_colon";
            this.labelControlTitlePlacement.Text = "Title Placement:";
            // 
            // fontEditControlTitle
            // 
            this.fontEditControlTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlTitle.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlTitle.Appearance.Options.UseBackColor = true;
            this.fontEditControlTitle.Location = new System.Drawing.Point(3, 42);
            this.fontEditControlTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlTitle.Name = "fontEditControlTitle";
            this.fontEditControlTitle.Size = new System.Drawing.Size(533, 25);
            this.fontEditControlTitle.TabIndex = 0;
            // 
            // labelControlDefaultDisplayType
            // 
            this.labelControlDefaultDisplayType.Location = new System.Drawing.Point(12, 15);
            this.labelControlDefaultDisplayType.Name = "labelControlDefaultDisplayType";
            this.labelControlDefaultDisplayType.Size = new System.Drawing.Size(103, 13);
            this.labelControlDefaultDisplayType.TabIndex = 59;
            this.labelControlDefaultDisplayType.Tag = "ETextResource.DefaultDisplayType_colon";
            this.labelControlDefaultDisplayType.Text = "Default Display Type:";
            // 
            // groupBoxFooter
            // 
            this.groupBoxFooter.Controls.Add(this.comboBoxEditFooterPlacement);
            this.groupBoxFooter.Controls.Add(this.fontEditControlFooter);
            this.groupBoxFooter.Controls.Add(this.labelControlFooterPlacement);
            this.groupBoxFooter.Location = new System.Drawing.Point(10, 120);
            this.groupBoxFooter.Name = "groupBoxFooter";
            this.groupBoxFooter.Size = new System.Drawing.Size(659, 76);
            this.groupBoxFooter.TabIndex = 62;
            this.groupBoxFooter.TabStop = false;
            this.groupBoxFooter.Tag = "ETextResource.Footer";
            this.groupBoxFooter.Text = "Footer";
            // 
            // comboBoxEditFooterPlacement
            // 
            this.comboBoxEditFooterPlacement.EditValue = "";
            this.comboBoxEditFooterPlacement.Location = new System.Drawing.Point(134, 18);
            this.comboBoxEditFooterPlacement.Name = "comboBoxEditFooterPlacement";
            this.comboBoxEditFooterPlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFooterPlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditFooterPlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditFooterPlacement.TabIndex = 29;
            // 
            // fontEditControlFooter
            // 
            this.fontEditControlFooter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlFooter.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlFooter.Appearance.Options.UseBackColor = true;
            this.fontEditControlFooter.Location = new System.Drawing.Point(3, 42);
            this.fontEditControlFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlFooter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlFooter.Name = "fontEditControlFooter";
            this.fontEditControlFooter.Size = new System.Drawing.Size(533, 25);
            this.fontEditControlFooter.TabIndex = 1;
            // 
            // labelControlFooterPlacement
            // 
            this.labelControlFooterPlacement.Location = new System.Drawing.Point(9, 21);
            this.labelControlFooterPlacement.Name = "labelControlFooterPlacement";
            this.labelControlFooterPlacement.Size = new System.Drawing.Size(88, 13);
            this.labelControlFooterPlacement.TabIndex = 23;
            this.labelControlFooterPlacement.Tag = "ETextResource.FooterPlacement_colon";
            this.labelControlFooterPlacement.Text = "Footer Placement:";
            // 
            // xtraTabPageChart
            // 
            this.xtraTabPageChart.Appearance.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabPageChart.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPageChart.Controls.Add(this.labelControlLegendPlacement);
            this.xtraTabPageChart.Controls.Add(this.labelControlChartType);
            this.xtraTabPageChart.Controls.Add(this.checkEditStacked);
            this.xtraTabPageChart.Controls.Add(this.groupBoxRangeColors);
            this.xtraTabPageChart.Controls.Add(this.groupBoxPieChartSettings);
            this.xtraTabPageChart.Controls.Add(this.labelControlValueRange);
            this.xtraTabPageChart.Controls.Add(this.comboBoxEditChartType);
            this.xtraTabPageChart.Controls.Add(this.comboBoxEditLegendPlacement);
            this.xtraTabPageChart.Controls.Add(this.checkEditShowSeriesValues);
            this.xtraTabPageChart.Controls.Add(this.comboBoxEditValueType);
            this.xtraTabPageChart.Controls.Add(this.groupBoxAxis);
            this.xtraTabPageChart.Controls.Add(this.labelControlSeriesValueDisplay);
            this.xtraTabPageChart.Controls.Add(this.comboBoxEditSeriesValuesDisplay);
            this.xtraTabPageChart.Name = "xtraTabPageChart";
            this.xtraTabPageChart.Size = new System.Drawing.Size(694, 302);
            this.xtraTabPageChart.Text = "Chart Settings";
            // 
            // labelControlLegendPlacement
            // 
            this.labelControlLegendPlacement.Location = new System.Drawing.Point(12, 66);
            this.labelControlLegendPlacement.Name = "labelControlLegendPlacement";
            this.labelControlLegendPlacement.Size = new System.Drawing.Size(91, 13);
            this.labelControlLegendPlacement.TabIndex = 50;
            this.labelControlLegendPlacement.Tag = "ETextResource.LegendPlacement_colon";
            this.labelControlLegendPlacement.Text = "Legend Placement:";
            // 
            // labelControlChartType
            // 
            this.labelControlChartType.Location = new System.Drawing.Point(12, 15);
            this.labelControlChartType.Name = "labelControlChartType";
            this.labelControlChartType.Size = new System.Drawing.Size(58, 13);
            this.labelControlChartType.TabIndex = 51;
            this.labelControlChartType.Tag = "ETextResource.ChartType_colon";
            this.labelControlChartType.Text = "Chart Type:";
            // 
            // checkEditStacked
            // 
            this.checkEditStacked.Location = new System.Drawing.Point(143, 38);
            this.checkEditStacked.Name = "checkEditStacked";
            this.checkEditStacked.Properties.Caption = "Stacked";
            this.checkEditStacked.Size = new System.Drawing.Size(84, 19);
            this.checkEditStacked.TabIndex = 41;
            this.checkEditStacked.Tag = "ETextResource.Stacked";
            // 
            // groupBoxRangeColors
            // 
            this.groupBoxRangeColors.Controls.Add(this.colorEditChartAreaColor);
            this.groupBoxRangeColors.Controls.Add(this.comboBoxEditPalette);
            this.groupBoxRangeColors.Controls.Add(this.labelControlChartAreaColor);
            this.groupBoxRangeColors.Controls.Add(this.simpleButtonPalette);
            this.groupBoxRangeColors.Controls.Add(this.labelControlPalette);
            this.groupBoxRangeColors.Location = new System.Drawing.Point(325, 90);
            this.groupBoxRangeColors.Name = "groupBoxRangeColors";
            this.groupBoxRangeColors.Size = new System.Drawing.Size(344, 74);
            this.groupBoxRangeColors.TabIndex = 48;
            this.groupBoxRangeColors.TabStop = false;
            this.groupBoxRangeColors.Tag = "ETextResource.Colors";
            this.groupBoxRangeColors.Text = "Colors";
            // 
            // colorEditChartAreaColor
            // 
            this.colorEditChartAreaColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditChartAreaColor.Location = new System.Drawing.Point(135, 46);
            this.colorEditChartAreaColor.Name = "colorEditChartAreaColor";
            this.colorEditChartAreaColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditChartAreaColor.Size = new System.Drawing.Size(47, 20);
            this.colorEditChartAreaColor.TabIndex = 2;
            // 
            // comboBoxEditPalette
            // 
            this.comboBoxEditPalette.EditValue = "";
            this.comboBoxEditPalette.Location = new System.Drawing.Point(135, 19);
            this.comboBoxEditPalette.Name = "comboBoxEditPalette";
            this.comboBoxEditPalette.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPalette.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPalette.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPalette.TabIndex = 0;
            // 
            // labelControlChartAreaColor
            // 
            this.labelControlChartAreaColor.Location = new System.Drawing.Point(8, 48);
            this.labelControlChartAreaColor.Name = "labelControlChartAreaColor";
            this.labelControlChartAreaColor.Size = new System.Drawing.Size(85, 13);
            this.labelControlChartAreaColor.TabIndex = 23;
            this.labelControlChartAreaColor.Tag = "ETextResource.ChartAreaColor_colon";
            this.labelControlChartAreaColor.Text = "Chart Area Color:";
            // 
            // simpleButtonPalette
            // 
            this.simpleButtonPalette.Location = new System.Drawing.Point(302, 20);
            this.simpleButtonPalette.Name = "simpleButtonPalette";
            this.simpleButtonPalette.Size = new System.Drawing.Size(27, 20);
            this.simpleButtonPalette.TabIndex = 1;
            this.simpleButtonPalette.Text = "...";
            this.simpleButtonPalette.Click += new System.EventHandler(this.simpleButtonPalette_Click);
            // 
            // labelControlPalette
            // 
            this.labelControlPalette.Location = new System.Drawing.Point(8, 23);
            this.labelControlPalette.Name = "labelControlPalette";
            this.labelControlPalette.Size = new System.Drawing.Size(38, 13);
            this.labelControlPalette.TabIndex = 23;
            this.labelControlPalette.Tag = "ETextResource.Palette_colon";
            this.labelControlPalette.Text = "Palette:";
            // 
            // groupBoxPieChartSettings
            // 
            this.groupBoxPieChartSettings.Controls.Add(this.comboBoxEditPieShowSeriesValues);
            this.groupBoxPieChartSettings.Controls.Add(this.labelControl1);
            this.groupBoxPieChartSettings.Controls.Add(this.comboBoxEditPieSeriesValuesDisplay);
            this.groupBoxPieChartSettings.Controls.Add(this.labelControlSeriesValuesDisplay);
            this.groupBoxPieChartSettings.Location = new System.Drawing.Point(325, 7);
            this.groupBoxPieChartSettings.Name = "groupBoxPieChartSettings";
            this.groupBoxPieChartSettings.Size = new System.Drawing.Size(344, 77);
            this.groupBoxPieChartSettings.TabIndex = 47;
            this.groupBoxPieChartSettings.TabStop = false;
            this.groupBoxPieChartSettings.Tag = "ETextResource.PieChartSpecific";
            this.groupBoxPieChartSettings.Text = "Pie Chart Specific";
            // 
            // comboBoxEditPieShowSeriesValues
            // 
            this.comboBoxEditPieShowSeriesValues.EditValue = "";
            this.comboBoxEditPieShowSeriesValues.Location = new System.Drawing.Point(135, 46);
            this.comboBoxEditPieShowSeriesValues.Name = "comboBoxEditPieShowSeriesValues";
            this.comboBoxEditPieShowSeriesValues.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPieShowSeriesValues.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPieShowSeriesValues.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPieShowSeriesValues.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 13);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Tag = "";
            this.labelControl1.Text = "Show Series Values:";
            // 
            // comboBoxEditPieSeriesValuesDisplay
            // 
            this.comboBoxEditPieSeriesValuesDisplay.EditValue = "";
            this.comboBoxEditPieSeriesValuesDisplay.Location = new System.Drawing.Point(135, 20);
            this.comboBoxEditPieSeriesValuesDisplay.Name = "comboBoxEditPieSeriesValuesDisplay";
            this.comboBoxEditPieSeriesValuesDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPieSeriesValuesDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPieSeriesValuesDisplay.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditPieSeriesValuesDisplay.TabIndex = 0;
            // 
            // labelControlSeriesValuesDisplay
            // 
            this.labelControlSeriesValuesDisplay.Location = new System.Drawing.Point(8, 23);
            this.labelControlSeriesValuesDisplay.Name = "labelControlSeriesValuesDisplay";
            this.labelControlSeriesValuesDisplay.Size = new System.Drawing.Size(104, 13);
            this.labelControlSeriesValuesDisplay.TabIndex = 23;
            this.labelControlSeriesValuesDisplay.Tag = "ETextResource.SeriesValuesDisplay_colon";
            this.labelControlSeriesValuesDisplay.Text = "Series Values Display:";
            // 
            // labelControlValueRange
            // 
            this.labelControlValueRange.Location = new System.Drawing.Point(12, 118);
            this.labelControlValueRange.Name = "labelControlValueRange";
            this.labelControlValueRange.Size = new System.Drawing.Size(57, 13);
            this.labelControlValueRange.TabIndex = 52;
            this.labelControlValueRange.Tag = "ETextResource.ValueType_colon";
            this.labelControlValueRange.Text = "Value Type:";
            // 
            // comboBoxEditChartType
            // 
            this.comboBoxEditChartType.EditValue = "Vertical Bar";
            this.comboBoxEditChartType.Location = new System.Drawing.Point(145, 12);
            this.comboBoxEditChartType.Name = "comboBoxEditChartType";
            this.comboBoxEditChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditChartType.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditChartType.TabIndex = 40;
            // 
            // comboBoxEditLegendPlacement
            // 
            this.comboBoxEditLegendPlacement.EditValue = "Top";
            this.comboBoxEditLegendPlacement.Location = new System.Drawing.Point(145, 63);
            this.comboBoxEditLegendPlacement.Name = "comboBoxEditLegendPlacement";
            this.comboBoxEditLegendPlacement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLegendPlacement.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLegendPlacement.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditLegendPlacement.TabIndex = 42;
            // 
            // checkEditShowSeriesValues
            // 
            this.checkEditShowSeriesValues.Location = new System.Drawing.Point(143, 141);
            this.checkEditShowSeriesValues.Name = "checkEditShowSeriesValues";
            this.checkEditShowSeriesValues.Properties.Caption = "Show Series Values";
            this.checkEditShowSeriesValues.Size = new System.Drawing.Size(171, 19);
            this.checkEditShowSeriesValues.TabIndex = 45;
            this.checkEditShowSeriesValues.Tag = "ETextResource.ShowSeriesValues";
            // 
            // comboBoxEditValueType
            // 
            this.comboBoxEditValueType.EditValue = "Absolute";
            this.comboBoxEditValueType.Location = new System.Drawing.Point(145, 115);
            this.comboBoxEditValueType.Name = "comboBoxEditValueType";
            this.comboBoxEditValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditValueType.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditValueType.TabIndex = 43;
            // 
            // groupBoxAxis
            // 
            this.groupBoxAxis.Controls.Add(this.fontEditControlAxisTitle);
            this.groupBoxAxis.Controls.Add(this.fontEditControlAxisLabel);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditXAxisTilt);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditGridlines);
            this.groupBoxAxis.Controls.Add(this.comboBoxEditYAxisTilt);
            this.groupBoxAxis.Controls.Add(this.labelControlXAxisTilt);
            this.groupBoxAxis.Controls.Add(this.labelControlGridlines);
            this.groupBoxAxis.Controls.Add(this.labelControlYAxisTilt);
            this.groupBoxAxis.Controls.Add(this.checkEditShowAxisTicks);
            this.groupBoxAxis.Location = new System.Drawing.Point(10, 167);
            this.groupBoxAxis.Name = "groupBoxAxis";
            this.groupBoxAxis.Size = new System.Drawing.Size(659, 126);
            this.groupBoxAxis.TabIndex = 46;
            this.groupBoxAxis.TabStop = false;
            this.groupBoxAxis.Tag = "ETextResource.Axis";
            this.groupBoxAxis.Text = "Axis";
            // 
            // fontEditControlAxisTitle
            // 
            this.fontEditControlAxisTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlAxisTitle.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlAxisTitle.Appearance.Options.UseBackColor = true;
            this.fontEditControlAxisTitle.Location = new System.Drawing.Point(4, 95);
            this.fontEditControlAxisTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlAxisTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlAxisTitle.Name = "fontEditControlAxisTitle";
            this.fontEditControlAxisTitle.Size = new System.Drawing.Size(529, 25);
            this.fontEditControlAxisTitle.TabIndex = 5;
            // 
            // fontEditControlAxisLabel
            // 
            this.fontEditControlAxisLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fontEditControlAxisLabel.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.fontEditControlAxisLabel.Appearance.Options.UseBackColor = true;
            this.fontEditControlAxisLabel.Location = new System.Drawing.Point(4, 67);
            this.fontEditControlAxisLabel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.fontEditControlAxisLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fontEditControlAxisLabel.Name = "fontEditControlAxisLabel";
            this.fontEditControlAxisLabel.Size = new System.Drawing.Size(529, 25);
            this.fontEditControlAxisLabel.TabIndex = 4;
            // 
            // comboBoxEditXAxisTilt
            // 
            this.comboBoxEditXAxisTilt.EditValue = "0°";
            this.comboBoxEditXAxisTilt.Location = new System.Drawing.Point(135, 17);
            this.comboBoxEditXAxisTilt.Name = "comboBoxEditXAxisTilt";
            this.comboBoxEditXAxisTilt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditXAxisTilt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditXAxisTilt.Size = new System.Drawing.Size(47, 20);
            this.comboBoxEditXAxisTilt.TabIndex = 0;
            // 
            // comboBoxEditGridlines
            // 
            this.comboBoxEditGridlines.EditValue = "";
            this.comboBoxEditGridlines.Location = new System.Drawing.Point(135, 43);
            this.comboBoxEditGridlines.Name = "comboBoxEditGridlines";
            this.comboBoxEditGridlines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditGridlines.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGridlines.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditGridlines.TabIndex = 3;
            // 
            // comboBoxEditYAxisTilt
            // 
            this.comboBoxEditYAxisTilt.EditValue = "0°";
            this.comboBoxEditYAxisTilt.Location = new System.Drawing.Point(291, 17);
            this.comboBoxEditYAxisTilt.Name = "comboBoxEditYAxisTilt";
            this.comboBoxEditYAxisTilt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditYAxisTilt.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditYAxisTilt.Size = new System.Drawing.Size(47, 20);
            this.comboBoxEditYAxisTilt.TabIndex = 1;
            // 
            // labelControlXAxisTilt
            // 
            this.labelControlXAxisTilt.Location = new System.Drawing.Point(11, 20);
            this.labelControlXAxisTilt.Name = "labelControlXAxisTilt";
            this.labelControlXAxisTilt.Size = new System.Drawing.Size(51, 13);
            this.labelControlXAxisTilt.TabIndex = 23;
            this.labelControlXAxisTilt.Tag = "ETextResource.XAxisTilt_colon";
            this.labelControlXAxisTilt.Text = "X-Axis Tilt:";
            // 
            // labelControlGridlines
            // 
            this.labelControlGridlines.Location = new System.Drawing.Point(11, 46);
            this.labelControlGridlines.Name = "labelControlGridlines";
            this.labelControlGridlines.Size = new System.Drawing.Size(44, 13);
            this.labelControlGridlines.TabIndex = 23;
            this.labelControlGridlines.Tag = "ETextResource.Gridlines_colon";
            this.labelControlGridlines.Text = "Gridlines:";
            // 
            // labelControlYAxisTilt
            // 
            this.labelControlYAxisTilt.Location = new System.Drawing.Point(215, 19);
            this.labelControlYAxisTilt.Name = "labelControlYAxisTilt";
            this.labelControlYAxisTilt.Size = new System.Drawing.Size(51, 13);
            this.labelControlYAxisTilt.TabIndex = 23;
            this.labelControlYAxisTilt.Tag = "ETextResource.YAxisTilt_colon";
            this.labelControlYAxisTilt.Text = "Y-Axis Tilt:";
            // 
            // checkEditShowAxisTicks
            // 
            this.checkEditShowAxisTicks.Location = new System.Drawing.Point(366, 17);
            this.checkEditShowAxisTicks.Name = "checkEditShowAxisTicks";
            this.checkEditShowAxisTicks.Properties.Caption = "Show Axis Ticks";
            this.checkEditShowAxisTicks.Size = new System.Drawing.Size(156, 19);
            this.checkEditShowAxisTicks.TabIndex = 2;
            this.checkEditShowAxisTicks.Tag = "ETextResource.ShowAxisTicks";
            // 
            // labelControlSeriesValueDisplay
            // 
            this.labelControlSeriesValueDisplay.Location = new System.Drawing.Point(12, 92);
            this.labelControlSeriesValueDisplay.Name = "labelControlSeriesValueDisplay";
            this.labelControlSeriesValueDisplay.Size = new System.Drawing.Size(79, 13);
            this.labelControlSeriesValueDisplay.TabIndex = 49;
            this.labelControlSeriesValueDisplay.Tag = "";
            this.labelControlSeriesValueDisplay.Text = "Legend Position:";
            // 
            // comboBoxEditSeriesValuesDisplay
            // 
            this.comboBoxEditSeriesValuesDisplay.EditValue = "";
            this.comboBoxEditSeriesValuesDisplay.Location = new System.Drawing.Point(145, 89);
            this.comboBoxEditSeriesValuesDisplay.Name = "comboBoxEditSeriesValuesDisplay";
            this.comboBoxEditSeriesValuesDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSeriesValuesDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditSeriesValuesDisplay.Size = new System.Drawing.Size(161, 20);
            this.comboBoxEditSeriesValuesDisplay.TabIndex = 44;
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSave.Location = new System.Drawing.Point(380, 6);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonSave.TabIndex = 20;
            this.simpleButtonSave.Text = "Save";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.simpleButtonCancel);
            this.buttonsPanel.Controls.Add(this.simpleButtonSaveAs);
            this.buttonsPanel.Controls.Add(this.simpleButtonUpdateDisplay);
            this.buttonsPanel.Controls.Add(this.simpleButtonSave);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(5, 669);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(706, 34);
            this.buttonsPanel.TabIndex = 38;
            // 
            // simpleButtonUpdateDisplay
            // 
            this.simpleButtonUpdateDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonUpdateDisplay.Location = new System.Drawing.Point(7, 6);
            this.simpleButtonUpdateDisplay.Name = "simpleButtonUpdateDisplay";
            this.simpleButtonUpdateDisplay.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonUpdateDisplay.TabIndex = 20;
            this.simpleButtonUpdateDisplay.Text = "Update Display";
            this.simpleButtonUpdateDisplay.Click += new System.EventHandler(this.simpleButtonUpdateDisplay_Click);
            // 
            // demoPanel
            // 
            this.demoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.demoPanel.Location = new System.Drawing.Point(5, 335);
            this.demoPanel.Name = "demoPanel";
            this.demoPanel.Size = new System.Drawing.Size(706, 334);
            this.demoPanel.TabIndex = 39;
            // 
            // EditTemplateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(716, 708);
            this.ControlBox = false;
            this.Controls.Add(this.demoPanel);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.xtraTabControl);
            this.MaximumSize = new System.Drawing.Size(900, 800);
            this.MinimumSize = new System.Drawing.Size(700, 450);
            this.Name = "EditTemplateDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Template";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValuesinline.Properties)).EndInit();
            this.groupBoxFonts.ResumeLayout(false);
            this.groupBoxColors.ResumeLayout(false);
            this.groupBoxColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditAltBackgroundColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAlternatingColors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBackgroundColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).EndInit();
            this.xtraTabPageGeneral.ResumeLayout(false);
            this.xtraTabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDefaultDisplayType.Properties)).EndInit();
            this.groupBoxTitle.ResumeLayout(false);
            this.groupBoxTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTitlePlacement.Properties)).EndInit();
            this.groupBoxFooter.ResumeLayout(false);
            this.groupBoxFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFooterPlacement.Properties)).EndInit();
            this.xtraTabPageChart.ResumeLayout(false);
            this.xtraTabPageChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStacked.Properties)).EndInit();
            this.groupBoxRangeColors.ResumeLayout(false);
            this.groupBoxRangeColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditChartAreaColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPalette.Properties)).EndInit();
            this.groupBoxPieChartSettings.ResumeLayout(false);
            this.groupBoxPieChartSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieShowSeriesValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPieSeriesValuesDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditChartType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLegendPlacement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowSeriesValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueType.Properties)).EndInit();
            this.groupBoxAxis.ResumeLayout(false);
            this.groupBoxAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditXAxisTilt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGridlines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxisTilt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAxisTicks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSeriesValuesDisplay.Properties)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
