/*
 * Shows a dialog where the user picks which explorer nodes to export, orders them and sets export
 * options, then writes those options back to a settings object. The constructor fills the source
 * list with an icon for each node's view type and pre-adds the open node to the output list. It
 * then loads the option controls from the settings and hides the groups that do not apply to the
 * export type. The move and add buttons and the double-click handlers only rearrange the output
 * list, and Validating handlers keep image sizes and PowerPoint limits in range. Only the OK click
 * fills OutputDocuments and saves every option into the settings object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using System.IO;
using System.Globalization;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Dialog that displays listing of tables that will be exported.
    /// </summary>
    public partial class ExportDialog : BaseForm
    {
        /// <summary>
        /// Maps each candidate node to its view type; the constructor replaces this with the
        /// caller's dictionary, and the view type picks the list icon.
        /// </summary>
        private Dictionary<IExplorerNode, EDocumentViewType> _sourceDocuments = new Dictionary<IExplorerNode, EDocumentViewType>();
        /// <summary>
        /// Stays empty until OK is clicked, when it receives the output list's node values in their
        /// on-screen order.
        /// </summary>
        private List<IExplorerNode> _outputDocuments = new List<IExplorerNode>();
        private IResourceManager _resourceManager;
        private EExportType _exportType;
        private IExportableSettings _exportSettings = null;
        private int _imageHeightInPx;
        private int _imageWidthInPx;




        public bool ExportGenerateIndex
        {
            get { return _chkIndex.Checked; }
            set { _chkIndex.Checked = value; }
        }

        /// <summary>
        /// Maps the output-items radio group to the enum. The setter's fixed indices 0, 1 and 2
        /// must match the order in which the constructor added the radio items.
        /// </summary>
        public EExportOutputType ExportOutputItems
        {
            get
            {
                // Reading with nothing selected forces the first item, so even a getter call
                // changes the UI state.
                if (_radiogrpOutputItems.SelectedIndex == -1)
                { _radiogrpOutputItems.SelectedIndex = 0; }
                // Each radio item's Value holds the enum name string set in the constructor, so it
                // is parsed back by name rather than cast from the index.
                return (EExportOutputType)Enum.Parse(typeof(EExportOutputType), (_radiogrpOutputItems.Properties.Items[_radiogrpOutputItems.SelectedIndex].Value).ToString());
            }
            set
            {
                switch (value)
                {
                    case EExportOutputType.TablesAndCharts:
                        _radiogrpOutputItems.SelectedIndex = 0;
                        break;
                    case EExportOutputType.TablesOnly:
                        _radiogrpOutputItems.SelectedIndex = 1;
                        break;
                    case EExportOutputType.ChartsOnly:
                        _radiogrpOutputItems.SelectedIndex = 2;
                        break;
                }
            }

        }

        /// <summary>
        /// Maps the four designer combo items by position: indices 0 to 2 give the three
        /// significance levels and any other index gives SigNone. A value outside the four cases
        /// leaves the selection unchanged.
        /// </summary>
        public EExportSigType ExportSigType
        {
            get
            {
                if (_comboSigtype.SelectedIndex == -1)
                { _comboSigtype.SelectedIndex = 0; }
                switch (_comboSigtype.SelectedIndex)
                {
                    case 0:
                        return EExportSigType.Sig05;
                    case 1:
                        return EExportSigType.Sig10;
                    case 2:
                        return EExportSigType.Sig20;
                    default:
                        return EExportSigType.SigNone;
                }
            }
            set
            {
                switch (value)
                {
                    case EExportSigType.Sig05:
                        _comboSigtype.SelectedIndex = 0;
                        break;
                    case EExportSigType.Sig10:
                        _comboSigtype.SelectedIndex = 1;
                        break;
                    case EExportSigType.Sig20:
                        _comboSigtype.SelectedIndex = 2;
                        break;
                    case EExportSigType.SigNone:
                        _comboSigtype.SelectedIndex = 3;
                        break;
                }
            }

        }

        public bool ExportSigETA
        {
            get { return _chkSigETA.Checked; }
            set { _chkSigETA.Checked = value; }
        }

        /// <summary>
        /// Maps the Excel sheet radio group by index, with any unmatched index read back as
        /// SingleSheet. The designer adds two items to this group, at indices 0 and 1.
        /// </summary>
        public EExportSheetType ExportSheetType
        {
            get
            {
                if (_radiogrpExcelSheet.SelectedIndex == -1)
                { _radiogrpExcelSheet.SelectedIndex = 0; }                
                switch (_radiogrpExcelSheet.SelectedIndex)
                {
                    case 0:
                        return EExportSheetType.SingleSheet;
                    case 1:
                        return EExportSheetType.MultipleSheet;
                    case 2:
                        return EExportSheetType.MultipleSheetByRow;
                    default:
                        return EExportSheetType.SingleSheet;
                }
            }
            set
            {
                switch (value)
                {
                    case EExportSheetType.SingleSheet:
                        _radiogrpExcelSheet.SelectedIndex = 0;
                        break;
                    case EExportSheetType.MultipleSheet:
                        _radiogrpExcelSheet.SelectedIndex = 1;
                        break;
                    case EExportSheetType.MultipleSheetByRow:
                        _radiogrpExcelSheet.SelectedIndex = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// True only when the second item is selected; index 0, and -1 when nothing is selected,
        /// both read as false. The constructor adds the two items in that order.
        /// </summary>
        public bool ExcelEmbeddedChart
        {
            get { return _radiogrpExcelChart.SelectedIndex == 1; }
            set { _radiogrpExcelChart.SelectedIndex = value ? 1 : 0; }
        }

        public string PowerPointOutputTemplate
        {
            get { return this._txtTemplate.Text; }
            set { this._txtTemplate.Text = value; }
        }

        /// <summary>
        /// Text that does not parse, including an empty box, reads as 0, and 0 is shown as an empty
        /// box when loading. A 0 setting therefore round-trips as blank.
        /// </summary>
        public int MaxPowerPointRows
        {
            get
            {
                int result = 0;
                if (!int.TryParse(this._txtMaxPowerPointRows.Text, out result))
                    result = 0;
                return result;
            }
            set { this._txtMaxPowerPointRows.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int MaxPowerPointColumns
        {
            get
            {
                int result = 0;
                if (!int.TryParse(this._txtMaxPowerPointColumns.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                    result = 0;
                return result;
            }
            set { this._txtMaxPowerPointColumns.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Empty unless the dialog was closed with OK; a Cancel close leaves it untouched.
        /// </summary>
        public ICollection<IExplorerNode> OutputDocuments
        {
            get { return _outputDocuments; }
        }

        /// <summary>
        /// Returns true if "source" tables listing contains something.
        /// </summary>
        public bool CanShow
        {
            // Lets the caller skip showing the dialog when there is nothing to export.
            get { return (_sourceDocuments.Count > 0); }
        }

        /// <summary>
        /// Field assignments come before InitializeComponent, but no control may be touched until
        /// it has run. The radio items are added before the option properties are assigned, because
        /// those setters select by index.
        /// </summary>
        public ExportDialog(Dictionary<IExplorerNode, EDocumentViewType> documents, IExportableSettings exportSettings, EExportType exportType, IExplorerNode openDoc, IResourceManager resourceManager)
        {
            _sourceDocuments = documents;
            _exportSettings = exportSettings;
            _exportType = exportType;
            _resourceManager = resourceManager;
            //Let's start by initializing the component
            InitializeComponent();

            //Populate the two listboxes (one for "source" and another for "destination"), and also bring in the current
            //open document to check to the "destination" listbox with all the others.

            int i = 0;

            // Must run before the loop so that image indices 0 to 5 refer to loaded icons.
            CreateImageList();

            // i tracks the index of the item just added, so the image and selection calls address
            // the same row. A view type outside the six cases keeps the list's default image.
            foreach (IExplorerNode doc in _sourceDocuments.Keys)
            {
                //Add the source list
                _imgLstSourceTables.Items.Add(doc);

                //Set the image
                switch (_sourceDocuments[doc])
                {
                    case EDocumentViewType.Callout:
                        _imgLstSourceTables.Items[i].ImageIndex = 0;
                        break;
                    case EDocumentViewType.Statistical:
                        _imgLstSourceTables.Items[i].ImageIndex = 1;
                        break;
                    case EDocumentViewType.BarChart:
                        _imgLstSourceTables.Items[i].ImageIndex = 2;
                        break;
                    case EDocumentViewType.PieChart:
                        _imgLstSourceTables.Items[i].ImageIndex = 3;
                        break;
                    case EDocumentViewType.Report:
                        _imgLstSourceTables.Items[i].ImageIndex = 4;
                        break;
                    case EDocumentViewType.Crosstab:
                        _imgLstSourceTables.Items[i].ImageIndex = 5;
                        break;
                }

                //Move the chart to the output if it's the selected source node
                if (doc == openDoc)
                {
                    // Clears any selection on row 0, marks the open node's row and adds that same
                    // item object to the output list. The open node starts out both selected and
                    // queued for export.
                    _imgLstSourceTables.SetSelected(0, false);
                    _imgLstSourceTables.SetSelected(i, true);
                    _imgListOutputTables.Items.Add(_imgLstSourceTables.Items[i]);
                }

                i++;
            }

            // Enum names that share a value collapse into one group and the first name is kept.
            // That name also has to exist in ETextResource, because it is parsed there for the
            // caption at the next lines.
            foreach (string exportSetting in Enum.GetNames(typeof(EExportOutputType)).GroupBy(name => Enum.Parse(typeof(EExportOutputType), name)).Select(names => names.First())) // one item per output type, not per joined name
            {
                RadioGroupItem item = new RadioGroupItem();
                ETextResource type = ((ETextResource)Enum.Parse(typeof(ETextResource), exportSetting));
                item.Description = ResourceService.GetLabelText(type);
                item.Value = exportSetting;
                _radiogrpOutputItems.Properties.Items.Add(item);
            }

            // The two Excel chart items are added in this order, and ExcelEmbeddedChart relies on
            // it: index 0 means false and index 1 means true.
            RadioGroupItem SigItem;

            SigItem = new RadioGroupItem();
            SigItem.Description = ResourceService.GetLabelText(ETextResource.FinalTables);
            _radiogrpExcelChart.Properties.Items.Add(SigItem);

            SigItem = new RadioGroupItem();
            SigItem.Description = ResourceService.GetLabelText(ETextResource.InitialTables);
            _radiogrpExcelChart.Properties.Items.Add(SigItem);

            ExportGenerateIndex = _exportSettings.ExportGenerateIndex;
            ExportOutputItems = _exportSettings.ExportOutputItems;
            ExportSigType = _exportSettings.ExportSigType;
            ExportSigETA = _exportSettings.ExportSigETA;
            // The sheet type comes from the global flag rather than from the settings object, so a
            // stored ExportSheetType is not reloaded here.
            ExportSheetType = GlobalSettings.Globals.singleSheetExcelExport ? EExportSheetType.SingleSheet : EExportSheetType.MultipleSheet;
            ExcelEmbeddedChart = _exportSettings.ExcelEmbeddedChart;
            PowerPointOutputTemplate = _exportSettings.PowerPointOutputTemplate;


            // A stored 0 is shown as an empty box, which ValidatePowerPointValues accepts and the
            // getter reads back as 0.
            if (_exportSettings.MaxPowerPointColumns == 0)
                this._txtMaxPowerPointColumns.Text = string.Empty;
            else
                MaxPowerPointColumns = _exportSettings.MaxPowerPointColumns;
            
            if (_exportSettings.MaxPowerPointRows == 0)
                this._txtMaxPowerPointRows.Text = string.Empty;
            else
                MaxPowerPointRows = _exportSettings.MaxPowerPointRows;

            this._txtImageWidth.Text = _exportSettings.ChartImageWidth.ToString(CultureInfo.InvariantCulture);
            this._txtImageHeight.Text = _exportSettings.ChartImageHeight.ToString(CultureInfo.InvariantCulture);
            // Runs the height-driven rule once at load, so the width box is recomputed from the
            // stored height. For example, a height of 500 gives 500 × 1.6 = 800. The throwaway
            // CancelEventArgs means a bad stored value only shows an error icon.
            ValidateImageSizes(_txtImageHeight, _txtImageWidth, new System.ComponentModel.CancelEventArgs(), 1.6, true);

            // Runs after the settings are loaded, so the XML case's forced index checkbox
            // overrides the stored value.
            DisableOptionsPerExportType();

            // Applied last, so the captions set here replace those from the designer resources.
            ApplyResources();
        }

        /// <summary>
        /// The order of these Add calls fixes the image indices 0 to 5 that the constructor's
        /// view-type switch assigns.
        /// </summary>
        private void CreateImageList()
        {
            imageList1.Images.Add(_resourceManager.GetIcon("grid_b_16"));
            imageList1.Images.Add(_resourceManager.GetIcon("graph_bar_16_h"));
            imageList1.Images.Add(_resourceManager.GetIcon("graph_line_16_h"));
            imageList1.Images.Add(_resourceManager.GetIcon("graph_pie_16"));
            imageList1.Images.Add(_resourceManager.GetIcon("statistics_16_h"));
            imageList1.Images.Add(_resourceManager.GetIcon("imp_exp_xml_16"));
        }

        private void DisableOptionsPerExportType()
        {
            // Hides the option groups that do not apply to the export type; any other export type
            // leaves all groups visible. Hiding the template box also switches off its Validating
            // check, which tests Visible.
            switch (_exportType)
            {
                case EExportType.Excel:
                    this._txtTemplate.Visible = false;
                    this._btnOpenTemplate.Visible = false;
                    this._grpPowerPoint.Visible = false;
                    break;
                case EExportType.PowerPoint:
                    this._radiogrpExcelChart.Visible = false;
                    this.lblExcelChartAs.Visible = false;
                    this._grpExcel.Visible = false;
                    break;
                case EExportType.XML:
                    this._txtTemplate.Visible = false;
                    this._btnOpenTemplate.Visible = false;
                    this._grpPowerPoint.Visible = false;
                    this._radiogrpExcelChart.Visible = false;
                    this.lblExcelChartAs.Visible = false;
                    // XML export always generates the index, so the box is checked before it is
                    // hidden and the OK click saves true.
                    _chkIndex.Checked = true;
                    this._chkIndex.Visible = false;
                    this._grpExcel.Visible = false;
                    break;
                case EExportType.Word:
                    this.grpCharts.Visible = false;
                    this.grpRendering.Visible = false;
                    this._grpPowerPoint.Visible = false;
                    this._grpExcel.Visible = false;
                    break;
                case EExportType.Text:
                    this._grpPowerPoint.Visible = false;
                    this._radiogrpExcelChart.Visible = false;
                    this.lblExcelChartAs.Visible = false;
                    this._grpExcel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The selection is copied first and items already in the output list are dropped, matched
        /// by Value reference. The remaining items are appended after the existing output entries.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //Move list item from the source selection box to the destination listbox
            List<DevExpress.XtraEditors.Controls.ImageListBoxItem> selected = new List<DevExpress.XtraEditors.Controls.ImageListBoxItem>();
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in _imgLstSourceTables.SelectedItems)
            {
                selected.Add(item);
            }
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in _imgListOutputTables.Items)
            {
                for (int i = 0; i < selected.Count; i++)
                {
                    if (item.Value == selected[i].Value)
                    {
                        selected.Remove(item);
                    }
                }
            }

            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in selected)
            {
                _imgListOutputTables.Items.Add(item);
            }
        }

        /// <summary>
        /// Clearing first avoids duplicates, and the output ends up in the same order as the source
        /// list.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            _imgListOutputTables.Items.Clear();
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in _imgLstSourceTables.Items)
            {
                _imgListOutputTables.Items.Add(item);
            }
        }

        /// <summary>
        /// The selected items are copied first, because removing items while enumerating
        /// SelectedItems would change that collection mid-loop.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            //Remove from the destination box
            List<DevExpress.XtraEditors.Controls.ImageListBoxItem> selected = new List<DevExpress.XtraEditors.Controls.ImageListBoxItem>();
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in _imgListOutputTables.SelectedItems)
            {
                selected.Add(item);
            }
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in selected)
            {
                _imgListOutputTables.Items.Remove(item);
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            _imgListOutputTables.Items.Clear();
        }

        /// <summary>
        /// Snapshots the selected indices and computes where each will land. If any selected row is
        /// already at index 0, nothing moves, so a block keeps its spacing. For example, selected
        /// rows 2 and 3, taken in that order, become 1 and 2 before the selection is restored.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            bool noTopItemsInvolved = true;

            DevExpress.XtraEditors.BaseListBoxControl.SelectedIndexCollection indeces = _imgListOutputTables.SelectedIndices;
            int[] selectedIndices = new int[indeces.Count];

            for (int i = 0; i < indeces.Count; i++)
            {
                selectedIndices[i] = indeces[i];
            }

            int[] newIndices = new int[(selectedIndices.GetLength(0))];


            for (int i = 0; i < selectedIndices.GetLength(0); i++)
            {
                int index = selectedIndices[i];
                if (index == 0)
                {
                    noTopItemsInvolved = false;
                    newIndices[i] = index;
                }
                else
                {
                    newIndices[i] = index - 1;
                }
            }

            if (noTopItemsInvolved)
            {
                //Rebinding list items to move items up one


                for (int i = 0; i < selectedIndices.GetLength(0); i++)
                {
                    int index = selectedIndices[i];
                    if (index > 0 && index < _imgListOutputTables.Items.Count)
                    {
                        MoveUp(index);
                    }

                }
                // Clears the selection before reselecting the moved rows at their new indices; the
                // multi-select list would otherwise keep stale selections.
                _imgListOutputTables.SelectedIndex = -1;
                foreach (int i in newIndices)
                {
                    _imgListOutputTables.SetSelected(i, true);
                }

            }
        }

        /// <summary>
        /// Mirrors the move-up logic, walking the snapshot from last to first so a lower row moves
        /// before the row above it. With 5 rows and rows 1 and 2 selected, row 2 goes to 3 and then
        /// row 1 goes to 2. Nothing moves if any selected row is already last.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            bool noBottomItemsInvolved = true;

            DevExpress.XtraEditors.BaseListBoxControl.SelectedIndexCollection indeces = _imgListOutputTables.SelectedIndices;
            int[] selectedIndices = new int[indeces.Count];

            for (int i = 0; i < indeces.Count; i++)
            {
                selectedIndices[i] = indeces[i];
            }

            int[] newIndices = new int[(selectedIndices.GetLength(0))];


            for (int i = selectedIndices.GetLength(0) - 1; i >= 0; i--)
            {
                int index = selectedIndices[i];
                if (index >= _imgListOutputTables.Items.Count - 1)
                {
                    noBottomItemsInvolved = false;
                    newIndices[i] = index;
                }
                else
                {
                    newIndices[i] = index + 1;
                }
            }

            if (noBottomItemsInvolved)
            {
                for (int i = selectedIndices.GetLength(0) - 1; i >= 0; i--)
                {
                    int index = selectedIndices[i];
                    // Only rows above the last one are moved, because MoveDown reinserts at index
                    // + 1 after removal and that must not exceed the shortened count.
                    if (index >= 0 && index < _imgListOutputTables.Items.Count - 1)
                    {
                        MoveDown(index);
                    }
                }
                _imgListOutputTables.SelectedIndex = -1;
                foreach (int i in newIndices)
                {
                    _imgListOutputTables.SetSelected(i, true);
                }
            }
        }

        /// <summary>
        /// Removes the row and reinserts it one slot higher; the row it passes shifts down by one.
        /// Index 0 and negative indices are ignored.
        /// </summary>
        public void MoveUp(int index)
        {
            if (index < 1)
                return;
            //Save item we are replacing
            DevExpress.XtraEditors.Controls.ImageListBoxItem item = _imgListOutputTables.Items[index];

            //Remove replaced item
            _imgListOutputTables.Items.RemoveAt(index);

            //Insert moved item
            _imgListOutputTables.Items.Insert(index - 1, item);
        }

        /// <summary>
        /// Removes the row and reinserts it one slot lower. The caller must pass an index below
        /// Items.Count - 1, because the insert position is counted after the removal.
        /// </summary>
        public void MoveDown(int index)
        {
            if (index < 0 || index == int.MaxValue)
                return;
            //Save item we are replacing
            DevExpress.XtraEditors.Controls.ImageListBoxItem item = _imgListOutputTables.Items[index];

            //Remove replaced item
            _imgListOutputTables.Items.RemoveAt(index);

            //Insert moved item
            _imgListOutputTables.Items.Insert(index + 1, item);
        }

        /// <summary>
        /// If someone enters a valid widht, then an acceptable height is automatically populated for them on the ratio basis of 0.625.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtImageWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateImageSizes(_txtImageWidth, _txtImageHeight, e, 0.625, false);
        }

        /// <summary>
        /// If someone enters a valid height, then an acceptable width is automatically populated for them on the ration basis of 1.6.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _txtImageHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateImageSizes(_txtImageHeight, _txtImageWidth, e, 1.6, true);
        }

        /// <summary>
        /// Checks that the edited box holds an integer from 1 to 1024. If it does not, validation
        /// is cancelled and an error icon is set. If it does, the other box is recomputed as value
        /// × ratio. In height mode, rounding to 2 decimals and then casting truncates: 301 × 1.6 =
        /// 481.6 becomes 481. In width mode, Math.Round rounds to even: 500 × 0.625 = 312.5 becomes
        /// 312.
        /// </summary>
        private void ValidateImageSizes(DevExpress.XtraEditors.TextEdit validatingTextEdit, DevExpress.XtraEditors.TextEdit comparisonTextEdit, System.ComponentModel.CancelEventArgs e, double ratio, bool useRoundingParameter)
        {
            string errormessage2 = ResourceService.GetMessageText(ETextResource.Invalid_Value) + " 1-1024";
            const int maxImageRange = 1024;
            int imageSize;
            if (!int.TryParse(Convert.ToString(validatingTextEdit.EditValue, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out imageSize) || imageSize > maxImageRange || imageSize < 1)
            {
                e.Cancel = true;
                errorProvider1.SetError(validatingTextEdit, errormessage2);
            }
            else
            {
                // Passing an empty string removes any error icon left by an earlier failed check.
                errorProvider1.SetError(validatingTextEdit, "");
                if (useRoundingParameter) //We are rounding the width value if we are inserting the height value
                {
                    comparisonTextEdit.Text = ((int)Math.Round((int.Parse(validatingTextEdit.Text, CultureInfo.InvariantCulture) * ratio), 2)).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    comparisonTextEdit.Text = ((int)(Math.Round(int.Parse(validatingTextEdit.Text, CultureInfo.InvariantCulture) * ratio))).ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The template path changes only when the user confirms a .pot file that exists. The
        /// button has CausesValidation off, so a bad value in the focused box does not block
        /// opening the picker.
        /// </summary>
        private void _btnOpenTemplate_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "PowerPoint Template (*.pot)|*.pot";
                dlg.Title = "Open File";
                dlg.CheckFileExists = true;

                if ((dlg.ShowDialog() == DialogResult.OK))
                {
                    _txtTemplate.Text = dlg.FileName;
                }
            }
        }

        private void _txtTemplate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Checks only while the template box is visible, which is only for PowerPoint and Text
            // exports, and unless the dialog is being cancelled. An empty or missing path keeps
            // focus in the box.
            if (_txtTemplate.Visible && DialogResult != DialogResult.Cancel && !System.IO.File.Exists(_txtTemplate.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please specify valid PowerPoint template.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// int.Parse throws on text that is not an integer. The image-size Validating handlers are
        /// what reject such text when focus leaves those boxes.
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            // Values are appended in the output list's current order, which is the order the user
            // arranged with the move buttons.
            foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem item in _imgListOutputTables.Items)
            {
                _outputDocuments.Add((IExplorerNode)item.Value);
            }

            _imageWidthInPx = int.Parse(_txtImageWidth.Text, CultureInfo.InvariantCulture);
            _imageHeightInPx = int.Parse(_txtImageHeight.Text, CultureInfo.InvariantCulture);

            // Every option is written back into the caller's settings object only here; Cancel
            // leaves the object as it was.
            _exportSettings.ChartImageHeight = _imageHeightInPx;
            _exportSettings.ChartImageWidth = _imageWidthInPx;
            _exportSettings.ExcelEmbeddedChart = ExcelEmbeddedChart;
            _exportSettings.ExportGenerateIndex = ExportGenerateIndex;
            _exportSettings.ExportOutputItems = ExportOutputItems;
            _exportSettings.ExportSigType = ExportSigType;
            _exportSettings.ExportSigETA = ExportSigETA;
            _exportSettings.ExportSheetType = ExportSheetType;
            _exportSettings.PowerPointOutputTemplate = PowerPointOutputTemplate;
            _exportSettings.MaxPowerPointColumns = MaxPowerPointColumns;
            _exportSettings.MaxPowerPointRows = MaxPowerPointRows;

            this.Close();
        }

        /// <summary>
        /// The Cancel button has CausesValidation off, so the user can close even while a box fails
        /// validation.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Index 1 is the slot the ExportOutputItems setter uses for TablesOnly. For that choice,
        /// the chart options are reset to index 0, so ExcelEmbeddedChart reads false, and then
        /// disabled.
        /// </summary>
        private void _radiogrpOutputItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_radiogrpOutputItems.SelectedIndex != 1)
            {
                _radiogrpExcelChart.Enabled = true;
                _txtImageHeight.Enabled = true;
                _txtImageWidth.Enabled = true;
            }
            else
            {
                _radiogrpExcelChart.SelectedIndex = 0;
                _radiogrpExcelChart.Enabled = false;
                _txtImageHeight.Enabled = false;
                _txtImageWidth.Enabled = false;

            }

        }

        private void _txtMaxPowerPointColumns_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = this.ValidatePowerPointValues(sender as Control, this._txtMaxPowerPointColumns);
        }

        private void _txtMaxPowerPointRows_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = this.ValidatePowerPointValues(sender as Control, this._txtMaxPowerPointRows);
        }

        /// <summary>
        /// Returns true to cancel validation. It accepts 0, an empty box, or 5 to 70. For example,
        /// "3" or "71" shows an error icon, while "abc" is cleared to empty and cancelled with no
        /// icon. Any earlier icon on the control is removed first, and a null control is never
        /// checked.
        /// </summary>
        private bool ValidatePowerPointValues(Control ctrl, DevExpress.XtraEditors.TextEdit editBox)
        {
            bool cancel = false;
            string errormessage2 = ResourceService.GetMessageText(ETextResource.Invalid_Value) + "0, 5-70";
            const int maxAllowRow = 70;
            const int minAllowRow = 5;
            int result = 0;
            if (ctrl != null)
            {
                if (!String.IsNullOrEmpty(errorProvider1.GetError(ctrl)))
                    errorProvider1.SetError(ctrl, string.Empty);

                if (int.TryParse(Convert.ToString(editBox.EditValue, CultureInfo.InvariantCulture), out result))
                {
                    if (result > maxAllowRow || (result < minAllowRow && result != 0))
                    {
                        cancel = true;
                        errorProvider1.SetError(ctrl, errormessage2);
                    }
                }
                else if (!String.IsNullOrEmpty(Convert.ToString(editBox.EditValue, CultureInfo.InvariantCulture).Trim()))
                {
                    cancel = true;
                    editBox.EditValue = string.Empty;
                }
            }
            return cancel;
        }

        private void ApplyResources()
        {
            this.lblSource.Text = ResourceService.GetLabelText(ETextResource.Source);
            this.lblExport.Text = ResourceService.GetLabelText(ETextResource.Export);
            this.btnAdd.Text = ResourceService.GetLabelText(ETextResource.Add);
            this.btnAddAll.Text = ResourceService.GetLabelText(ETextResource.Add_All);
            this.btnRemove.Text = ResourceService.GetLabelText(ETextResource.Remove);
            this.btnRemoveAll.Text = ResourceService.GetLabelText(ETextResource.Remove_All);
            this.grpRendering.Text = ResourceService.GetLabelText(ETextResource.Rendering);
            this.grpCharts.Text = ResourceService.GetLabelText(ETextResource.Charts);
            this._grpPowerPoint.Text = ResourceService.GetLabelText(ETextResource.PptOptions);
            this.lblOutputItems.Text = ResourceService.GetLabelText(ETextResource.OutputItems);
            this._chkIndex.Text = ResourceService.GetLabelText(ETextResource.GenerateIndex);
            this.lblImageHeight.Text = ResourceService.GetLabelText(ETextResource.ImageHeight);
            this.lblImageWidth.Text = ResourceService.GetLabelText(ETextResource.ImageWidth);
            this.lblExcelChartAs.Text = ResourceService.GetLabelText(ETextResource.ExcelChartAs);
            this.lblMaxColumns.Text = ResourceService.GetLabelText(ETextResource.LabelMaxColums);
            this.lblMaxRows.Text = ResourceService.GetLabelText(ETextResource.LabelMaxRows);
            this.lblPowerPointTemplate.Text = ResourceService.GetLabelText(ETextResource.LabelPowerPointTemplate);

            this._btnOpenTemplate.Text = ResourceService.GetLabelText(ETextResource.OpenTemplate);
            this._btnOK.Text = ResourceService.GetLabelText(ETextResource.OK);
            this._btnCancel.Text = ResourceService.GetLabelText(ETextResource.Cancel);
            // The export type's enum name is inserted into the title format at {0}.
            this.Text = string.Format(CultureInfo.InvariantCulture, ResourceService.GetLabelText(ETextResource.ExportTitle), this._exportType);
        }

        /// <summary>
        /// HotItemIndex is the row under the pointer and is -1 when the pointer is over no item.
        /// Duplicates are found by comparing text forms, so a node is added at most once.
        /// </summary>
        private void _imgLstSourceTables_DoubleClick(object sender, EventArgs e)
        {
            //Move the hot item from the source list to the output list
            int index = _imgLstSourceTables.HotItemIndex;
            if (index >= 0)
            {
                //Check if the item is already copied.  If it is, don't try to copy it again.
                string hotItem = _imgLstSourceTables.Items[index].ToString();
                foreach (DevExpress.XtraEditors.Controls.ImageListBoxItem outputItem in _imgListOutputTables.Items)
                {
                    if (outputItem.Value.ToString() == hotItem)
                        return;
                }
                _imgListOutputTables.Items.Add(_imgLstSourceTables.Items[index]);
            }
        }

        /// <summary>
        /// Removes the row under the pointer; a double-click on empty space gives -1 and is
        /// ignored.
        /// </summary>
        private void _imgListOutputTables_DoubleClick(object sender, EventArgs e)
        {
            //Remove the hot item from the output list
            int index = _imgListOutputTables.HotItemIndex;
            if (index >= 0)
            {
                _imgListOutputTables.Items.RemoveAt(index);
            }
        }


    }
}
