namespace DORVERIO.Developer.Common.UI.Forms
{
    partial class ExportDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
            this._radiogrpOutputItems = new DevExpress.XtraEditors.RadioGroup();
            this._txtTemplate = new DevExpress.XtraEditors.TextEdit();
            this._chkIndex = new DevExpress.XtraEditors.CheckEdit();
            this.lblPowerPointTemplate = new DevExpress.XtraEditors.LabelControl();
            this._btnOpenTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.grpRendering = new DevExpress.XtraEditors.GroupControl();
            this.lblOutputItems = new DevExpress.XtraEditors.LabelControl();
            this.lblSource = new DevExpress.XtraEditors.LabelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.lblExport = new DevExpress.XtraEditors.LabelControl();
            this.btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            this._radiogrpExcelChart = new DevExpress.XtraEditors.RadioGroup();
            this.lblImageWidth = new DevExpress.XtraEditors.LabelControl();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this._btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lblExcelChartAs = new DevExpress.XtraEditors.LabelControl();
            this.lblImageHeight = new DevExpress.XtraEditors.LabelControl();
            this._txtImageHeight = new DevExpress.XtraEditors.TextEdit();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.grpCharts = new DevExpress.XtraEditors.GroupControl();
            this._txtImageWidth = new DevExpress.XtraEditors.TextEdit();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTables = new DevExpress.XtraEditors.PanelControl();
            this._grpExcel = new DevExpress.XtraEditors.GroupControl();
            this._chkSigETA = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._radiogrpExcelSheet = new DevExpress.XtraEditors.RadioGroup();
            this._comboSigtype = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._grpPowerPoint = new DevExpress.XtraEditors.GroupControl();
            this.lblMaxRows = new DevExpress.XtraEditors.LabelControl();
            this.lblMaxColumns = new DevExpress.XtraEditors.LabelControl();
            this._txtMaxPowerPointColumns = new DevExpress.XtraEditors.TextEdit();
            this._txtMaxPowerPointRows = new DevExpress.XtraEditors.TextEdit();
            this._imgListOutputTables = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._imgLstSourceTables = new DevExpress.XtraEditors.ImageListBoxControl();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpOutputItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRendering)).BeginInit();
            this.grpRendering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpExcelChart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtImageHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCharts)).BeginInit();
            this.grpCharts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtImageWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTables)).BeginInit();
            this.pnlTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpExcel)).BeginInit();
            this._grpExcel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkSigETA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpExcelSheet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSigtype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpPowerPoint)).BeginInit();
            this._grpPowerPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtMaxPowerPointColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtMaxPowerPointRows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgListOutputTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgLstSourceTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // _radiogrpOutputItems
            // 
            resources.ApplyResources(this._radiogrpOutputItems, "_radiogrpOutputItems");
            this._radiogrpOutputItems.Name = "_radiogrpOutputItems";
            this._radiogrpOutputItems.Properties.Columns = 2;
            this._radiogrpOutputItems.SelectedIndexChanged += new System.EventHandler(this._radiogrpOutputItems_SelectedIndexChanged);
            // 
            // _txtTemplate
            // 
            resources.ApplyResources(this._txtTemplate, "_txtTemplate");
            this._txtTemplate.Name = "_txtTemplate";
            this._txtTemplate.Validating += new System.ComponentModel.CancelEventHandler(this._txtTemplate_Validating);
            // 
            // _chkIndex
            // 
            resources.ApplyResources(this._chkIndex, "_chkIndex");
            this._chkIndex.Name = "_chkIndex";
            this._chkIndex.Properties.Caption = resources.GetString("_chkIndex.Properties.Caption");
            // 
            // lblPowerPointTemplate
            // 
            resources.ApplyResources(this.lblPowerPointTemplate, "lblPowerPointTemplate");
            this.lblPowerPointTemplate.Name = "lblPowerPointTemplate";
            // 
            // _btnOpenTemplate
            // 
            this._btnOpenTemplate.CausesValidation = false;
            resources.ApplyResources(this._btnOpenTemplate, "_btnOpenTemplate");
            this._btnOpenTemplate.Name = "_btnOpenTemplate";
            this._btnOpenTemplate.Click += new System.EventHandler(this._btnOpenTemplate_Click);
            // 
            // grpRendering
            // 
            this.grpRendering.Controls.Add(this.lblOutputItems);
            this.grpRendering.Controls.Add(this._radiogrpOutputItems);
            this.grpRendering.Controls.Add(this._chkIndex);
            resources.ApplyResources(this.grpRendering, "grpRendering");
            this.grpRendering.Name = "grpRendering";
            // 
            // lblOutputItems
            // 
            resources.ApplyResources(this.lblOutputItems, "lblOutputItems");
            this.lblOutputItems.Name = "lblOutputItems";
            // 
            // lblSource
            // 
            resources.ApplyResources(this.lblSource, "lblSource");
            this.lblSource.Name = "lblSource";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblExport
            // 
            resources.ApplyResources(this.lblExport, "lblExport");
            this.lblExport.Name = "lblExport";
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.ImageOptions.Image = global::DORVERIO.Developer.Common.UI.Properties.Resources.arrow_blue_down_16_h;
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.ImageOptions.Image = global::DORVERIO.Developer.Common.UI.Properties.Resources.arrow_blue_up_16_h;
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // _radiogrpExcelChart
            // 
            resources.ApplyResources(this._radiogrpExcelChart, "_radiogrpExcelChart");
            this._radiogrpExcelChart.Name = "_radiogrpExcelChart";
            // 
            // lblImageWidth
            // 
            resources.ApplyResources(this.lblImageWidth, "lblImageWidth");
            this.lblImageWidth.Name = "lblImageWidth";
            // 
            // _btnCancel
            // 
            this._btnCancel.CausesValidation = false;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.Name = "_btnOK";
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // lblExcelChartAs
            // 
            resources.ApplyResources(this.lblExcelChartAs, "lblExcelChartAs");
            this.lblExcelChartAs.Name = "lblExcelChartAs";
            // 
            // lblImageHeight
            // 
            resources.ApplyResources(this.lblImageHeight, "lblImageHeight");
            this.lblImageHeight.Name = "lblImageHeight";
            // 
            // _txtImageHeight
            // 
            resources.ApplyResources(this._txtImageHeight, "_txtImageHeight");
            this._txtImageHeight.Name = "_txtImageHeight";
            this._txtImageHeight.Properties.Mask.EditMask = resources.GetString("_txtImageHeight.Properties.Mask.EditMask");
            this._txtImageHeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_txtImageHeight.Properties.Mask.MaskType")));
            this._txtImageHeight.Validating += new System.ComponentModel.CancelEventHandler(this._txtImageHeight_Validating);
            // 
            // btnAddAll
            // 
            resources.ApplyResources(this.btnAddAll, "btnAddAll");
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // grpCharts
            // 
            this.grpCharts.Controls.Add(this.lblImageWidth);
            this.grpCharts.Controls.Add(this.lblExcelChartAs);
            this.grpCharts.Controls.Add(this.lblImageHeight);
            this.grpCharts.Controls.Add(this._txtImageHeight);
            this.grpCharts.Controls.Add(this._txtImageWidth);
            this.grpCharts.Controls.Add(this._radiogrpExcelChart);
            resources.ApplyResources(this.grpCharts, "grpCharts");
            this.grpCharts.Name = "grpCharts";
            // 
            // _txtImageWidth
            // 
            this._txtImageWidth.AllowDrop = true;
            resources.ApplyResources(this._txtImageWidth, "_txtImageWidth");
            this._txtImageWidth.Name = "_txtImageWidth";
            this._txtImageWidth.Properties.Mask.EditMask = resources.GetString("_txtImageWidth.Properties.Mask.EditMask");
            this._txtImageWidth.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("_txtImageWidth.Properties.Mask.MaskType")));
            this._txtImageWidth.Validating += new System.ComponentModel.CancelEventHandler(this._txtImageWidth_Validating);
            // 
            // btnRemoveAll
            // 
            resources.ApplyResources(this.btnRemoveAll, "btnRemoveAll");
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // pnlTables
            // 
            this.pnlTables.Controls.Add(this._grpExcel);
            this.pnlTables.Controls.Add(this._grpPowerPoint);
            this.pnlTables.Controls.Add(this._imgListOutputTables);
            this.pnlTables.Controls.Add(this._imgLstSourceTables);
            this.pnlTables.Controls.Add(this.grpCharts);
            this.pnlTables.Controls.Add(this.grpRendering);
            this.pnlTables.Controls.Add(this.btnMoveDown);
            this.pnlTables.Controls.Add(this.btnMoveUp);
            this.pnlTables.Controls.Add(this.lblExport);
            this.pnlTables.Controls.Add(this.lblSource);
            this.pnlTables.Controls.Add(this.btnRemoveAll);
            this.pnlTables.Controls.Add(this.btnAdd);
            this.pnlTables.Controls.Add(this.btnAddAll);
            this.pnlTables.Controls.Add(this.btnRemove);
            resources.ApplyResources(this.pnlTables, "pnlTables");
            this.pnlTables.Name = "pnlTables";
            // 
            // _grpExcel
            // 
            this._grpExcel.Controls.Add(this._chkSigETA);
            this._grpExcel.Controls.Add(this.labelControl1);
            this._grpExcel.Controls.Add(this._radiogrpExcelSheet);
            this._grpExcel.Controls.Add(this._comboSigtype);
            this._grpExcel.Controls.Add(this.labelControl3);
            resources.ApplyResources(this._grpExcel, "_grpExcel");
            this._grpExcel.Name = "_grpExcel";
            // 
            // _chkSigETA
            // 
            resources.ApplyResources(this._chkSigETA, "_chkSigETA");
            this._chkSigETA.Name = "_chkSigETA";
            this._chkSigETA.Properties.Caption = resources.GetString("_chkSigETA.Properties.Caption");
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // _radiogrpExcelSheet
            // 
            resources.ApplyResources(this._radiogrpExcelSheet, "_radiogrpExcelSheet");
            this._radiogrpExcelSheet.Name = "_radiogrpExcelSheet";
            this._radiogrpExcelSheet.Properties.Columns = 2;
            this._radiogrpExcelSheet.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("_radiogrpExcelSheet.Properties.Items"), resources.GetString("_radiogrpExcelSheet.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("_radiogrpExcelSheet.Properties.Items2"), resources.GetString("_radiogrpExcelSheet.Properties.Items3"))});
            // 
            // _comboSigtype
            // 
            resources.ApplyResources(this._comboSigtype, "_comboSigtype");
            this._comboSigtype.Name = "_comboSigtype";
            this._comboSigtype.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this._comboSigtype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_comboSigtype.Properties.Buttons"))))});
            this._comboSigtype.Properties.Items.AddRange(new object[] {
            resources.GetString("_comboSigtype.Properties.Items"),
            resources.GetString("_comboSigtype.Properties.Items1"),
            resources.GetString("_comboSigtype.Properties.Items2"),
            resources.GetString("_comboSigtype.Properties.Items3")});
            this._comboSigtype.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // _grpPowerPoint
            // 
            this._grpPowerPoint.Controls.Add(this._btnOpenTemplate);
            this._grpPowerPoint.Controls.Add(this.lblMaxRows);
            this._grpPowerPoint.Controls.Add(this.lblMaxColumns);
            this._grpPowerPoint.Controls.Add(this.lblPowerPointTemplate);
            this._grpPowerPoint.Controls.Add(this._txtMaxPowerPointColumns);
            this._grpPowerPoint.Controls.Add(this._txtMaxPowerPointRows);
            this._grpPowerPoint.Controls.Add(this._txtTemplate);
            resources.ApplyResources(this._grpPowerPoint, "_grpPowerPoint");
            this._grpPowerPoint.Name = "_grpPowerPoint";
            // 
            // lblMaxRows
            // 
            resources.ApplyResources(this.lblMaxRows, "lblMaxRows");
            this.lblMaxRows.Name = "lblMaxRows";
            // 
            // lblMaxColumns
            // 
            resources.ApplyResources(this.lblMaxColumns, "lblMaxColumns");
            this.lblMaxColumns.Name = "lblMaxColumns";
            // 
            // _txtMaxPowerPointColumns
            // 
            resources.ApplyResources(this._txtMaxPowerPointColumns, "_txtMaxPowerPointColumns");
            this._txtMaxPowerPointColumns.Name = "_txtMaxPowerPointColumns";
            this._txtMaxPowerPointColumns.Validating += new System.ComponentModel.CancelEventHandler(this._txtMaxPowerPointColumns_Validating);
            // 
            // _txtMaxPowerPointRows
            // 
            this._txtMaxPowerPointRows.AllowDrop = true;
            resources.ApplyResources(this._txtMaxPowerPointRows, "_txtMaxPowerPointRows");
            this._txtMaxPowerPointRows.Name = "_txtMaxPowerPointRows";
            this._txtMaxPowerPointRows.Validating += new System.ComponentModel.CancelEventHandler(this._txtMaxPowerPointRows_Validating);
            // 
            // _imgListOutputTables
            // 
            this._imgListOutputTables.ImageList = this.imageList1;
            resources.ApplyResources(this._imgListOutputTables, "_imgListOutputTables");
            this._imgListOutputTables.Name = "_imgListOutputTables";
            this._imgListOutputTables.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._imgListOutputTables.DoubleClick += new System.EventHandler(this._imgListOutputTables_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _imgLstSourceTables
            // 
            this._imgLstSourceTables.ImageList = this.imageList1;
            resources.ApplyResources(this._imgLstSourceTables, "_imgLstSourceTables");
            this._imgLstSourceTables.Name = "_imgLstSourceTables";
            this._imgLstSourceTables.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this._imgLstSourceTables.DoubleClick += new System.EventHandler(this._imgLstSourceTables_DoubleClick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ExportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this.pnlTables);
            this.Name = "ExportDialog";
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpOutputItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRendering)).EndInit();
            this.grpRendering.ResumeLayout(false);
            this.grpRendering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpExcelChart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtImageHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCharts)).EndInit();
            this.grpCharts.ResumeLayout(false);
            this.grpCharts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtImageWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTables)).EndInit();
            this.pnlTables.ResumeLayout(false);
            this.pnlTables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpExcel)).EndInit();
            this._grpExcel.ResumeLayout(false);
            this._grpExcel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkSigETA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radiogrpExcelSheet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSigtype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpPowerPoint)).EndInit();
            this._grpPowerPoint.ResumeLayout(false);
            this._grpPowerPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtMaxPowerPointColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtMaxPowerPointRows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgListOutputTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgLstSourceTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.RadioGroup _radiogrpOutputItems;
        private DevExpress.XtraEditors.TextEdit _txtTemplate;
        private DevExpress.XtraEditors.CheckEdit _chkIndex;
        private DevExpress.XtraEditors.LabelControl lblPowerPointTemplate;
        private DevExpress.XtraEditors.SimpleButton _btnOpenTemplate;
        private DevExpress.XtraEditors.GroupControl grpRendering;
        private DevExpress.XtraEditors.LabelControl lblOutputItems;
        private DevExpress.XtraEditors.LabelControl lblSource;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.LabelControl lblExport;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.RadioGroup _radiogrpExcelChart;
        private DevExpress.XtraEditors.LabelControl lblImageWidth;
        private DevExpress.XtraEditors.SimpleButton _btnCancel;
        private DevExpress.XtraEditors.SimpleButton _btnOK;
        private DevExpress.XtraEditors.LabelControl lblExcelChartAs;
        private DevExpress.XtraEditors.LabelControl lblImageHeight;
        private DevExpress.XtraEditors.TextEdit _txtImageHeight;
        private DevExpress.XtraEditors.SimpleButton btnAddAll;
        private DevExpress.XtraEditors.GroupControl grpCharts;
        private DevExpress.XtraEditors.TextEdit _txtImageWidth;
        private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
        private DevExpress.XtraEditors.PanelControl pnlTables;
        private DevExpress.XtraEditors.ImageListBoxControl _imgLstSourceTables;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.ImageListBoxControl _imgListOutputTables;
        private DevExpress.XtraEditors.GroupControl _grpPowerPoint;
        private DevExpress.XtraEditors.LabelControl lblMaxRows;
        private DevExpress.XtraEditors.LabelControl lblMaxColumns;
        private DevExpress.XtraEditors.TextEdit _txtMaxPowerPointColumns;
        private DevExpress.XtraEditors.TextEdit _txtMaxPowerPointRows;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private DevExpress.XtraEditors.GroupControl _grpExcel;
        private DevExpress.XtraEditors.ComboBoxEdit _comboSigtype;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup _radiogrpExcelSheet;
        private DevExpress.XtraEditors.CheckEdit _chkSigETA;
    }
}
