/*
 * Hosts an editor for a three-column resource table (name, value, comment): a grid lists the rows,
 * and three text boxes below edit the binding source's current row. Clipboard actions work on
 * whichever text editor has focus, or else on the selected grid rows. Selected rows go to the
 * clipboard as XML text, serialized through a schema-only clone of the table, and are read back
 * through the same clone on paste. A cut stores the lowest selected index so that one Undo can
 * reinsert the clipboard rows there. Every edit path raises OnDocumentChanged so the host can
 * track unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using Binding = System.Windows.Forms.Binding;
using Cursor = System.Windows.Forms.Cursor;
using DataGridView = System.Windows.Forms.DataGridView;
using IDataObject = System.Windows.Forms.IDataObject;

namespace DORVERIO.Developer.Common.UI.Controls.ResourceEditor
{
    public class ResourceEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Grid cell editor that currently has focus, set on Enter and cleared on Leave; while
        /// non-null, the public clipboard actions apply to its text instead of to whole rows.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit _gridTextEdit;
        private readonly BindingSource _bindingSource = new BindingSource();
        /// <summary>
        /// Kept as fields so the same delegate instances can be removed again in cellEditor_Leave.
        /// </summary>
        private readonly EventHandler _gridCellEnterHandler;
        private readonly EventHandler _gridCellLeaveHandler;
        /// <summary>
        /// Schema-only copy of the bound table, made in the constructor. It serves as scratch space
        /// for serializing rows to and from clipboard XML, so it is cleared before each use.
        /// </summary>
        private readonly DataTable _dataTableTemp;
        private System.Drawing.Font _gridViewFont;
        /// <summary>
        /// Row index where Undo reinserts cut rows; -1 means there is nothing to undo, which also
        /// keeps the Undo menu item disabled.
        /// </summary>
        private int _undoPosition = -1;

        #region Setting of fonts

        /// <summary>
        /// Null whenever the binding source holds anything other than a DataTable.
        /// </summary>
        public DataTable Table => _bindingSource.DataSource as DataTable;

        public override System.Drawing.Font Font
        {
            get
            {
                // Falls back to the base font until a font has been assigned through the setter.
                if (_gridViewFont != null)
                {
                    return _gridViewFont;
                }
                else
                {
                    return base.Font;
                }
            }

            set
            {
                base.Font = value;
                _gridViewFont = value;
                // Applies the font to every appearance object of the grid view, so focused and
                // selected cells use the same font as the rest.
                foreach (DevExpress.Utils.AppearanceObject font in _gridView.Appearance)
                {
                    font.Font = value;
                }
            }
        }

        #endregion Setting of fonts

        public ResourceEditor(DataTable dataTable)
        {
            if (dataTable == null) throw new ArgumentNullException(nameof(dataTable));

            InitializeComponent();

            // Clone copies only columns and constraints, so clipboard XML is written and read with
            // the same schema as the edited table.
            _dataTableTemp = dataTable.Clone();

            _bindingSource.DataSource = dataTable;
            _dataGridView.DataSource = _bindingSource;

            Table.ColumnChanging += _dataTable_ColumnChanging;
            _dataGridView.DataSourceChanged += _dataGridView_DataSourceChanged;
            _gridView.CustomRowCellEdit += this._gridView_CustomRowCellEdit;

            _gridCellEnterHandler = cellEditor_Enter;
            _gridCellLeaveHandler = cellEditor_Leave;

            ApplyResources();

            // Points the grid at the name box's context menu; the row menu is shown separately on
            // right-click in _dataGridView_MouseClick.
            _dataGridView.ContextMenu = _textBoxName.ContextMenu;
        }

        private void _gridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only text-based cell editors are hooked, because only those can be tracked through
            // _gridTextEdit for copy, cut, paste and delete.
            if (e.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editor)
            {
                editor.Enter += _gridCellEnterHandler;
                editor.Leave += _gridCellLeaveHandler;
            }
        }

        private void cellEditor_Enter(object sender, EventArgs e)
        {
            _gridTextEdit = sender as DevExpress.XtraEditors.TextEdit;
        }

        private void cellEditor_Leave(object sender, EventArgs e)
        {
            // Unsubscribes from the editor instance and clears the reference, so later clipboard
            // actions fall back to selected rows.
            if (_gridTextEdit != null)
            {
                _gridTextEdit.Enter -= _gridCellEnterHandler;
                _gridTextEdit.Leave -= _gridCellLeaveHandler;
                _gridTextEdit = null;
            }
        }

        private void _dataGridView_DataSourceChanged(object sender, EventArgs e)
        {
            FireOnDocumentChanged();
        }

        /// <summary>
        /// ColumnChanging fires before the new value is stored, so the check below sees the last
        /// row's current first column. Keeping a blank trailing row gives the user a place to type
        /// a new entry; the code expects at least one row and three columns.
        /// </summary>
        private void _dataTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            FireOnDocumentChanged();

            // For example, typing into the empty last row: once its name is non-empty, the next
            // change appends another row of three empty strings.
            if (!string.IsNullOrEmpty(Table.Rows[Table.Rows.Count - 1].ItemArray[0].ToString()))
            {
                Table.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty });
            }
        }

        public event EventHandler OnDocumentChanged;

        private void FireOnDocumentChanged()
        {
            if (OnDocumentChanged != null)
            {
                OnDocumentChanged(this, EventArgs.Empty);
            }
        }

        private void _dataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            // Paste is enabled whenever the clipboard text parses as XML, and Undo only while a
            // cut position is stored.
            toolStripMenuItemPaste.Enabled = ClipBoardContainsRows();

            if (_undoPosition > -1) toolStripMenuItemUndo.Enabled = true;
            else toolStripMenuItemUndo.Enabled = false;
            // The menu opens only on a right-click with at least one row selected.
            if (_gridView.SelectedRowsCount > 0)
                if (e.Button == MouseButtons.Right)
                    contextMenuGrid.Show(Cursor.Position);
        }

        private void contextMenuGrid_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem menuItem)
            {
                // Tag values are assigned in ApplyResources; every menu item shares this one
                // handler.
                switch ((ETextResource)menuItem.Tag)
                {
                    //Undo
                    case ETextResource.Undo:
                        // Reinserts the clipboard contents at the stored cut position; if the
                        // clipboard changed since the cut, those new rows are inserted instead.
                        InsertRows(_undoPosition);
                        _undoPosition = -1;
                        break;

                    //Cut
                    case ETextResource.Cut:
                        // Order matters: rows are copied and the position recorded before
                        // DeleteRows removes them from the selection.
                        CopyRowsToClipBoard(GetSelectedRows());
                        _undoPosition = GetInsertPosition();
                        DeleteRows(GetSelectedRows());
                        FireOnDocumentChanged();
                        break;

                    //Copy
                    case ETextResource.Copy:
                        CopyRowsToClipBoard(GetSelectedRows());
                        break;

                    //Paste
                    case ETextResource.Paste:
                        InsertRows(GetInsertPosition());
                        FireOnDocumentChanged();
                        // A paste clears the undo position, so Undo applies only to the most
                        // recent cut.
                        _undoPosition = -1;
                        break;

                    //Delete
                    case ETextResource.Delete:
                        DeleteRows(GetSelectedRows());
                        FireOnDocumentChanged();
                        break;

                    //Insert
                    case ETextResource.Insert:
                        InsertEmptyRows(GetInsertPosition());
                        FireOnDocumentChanged();
                        break;

                    //Select all
                    case ETextResource.SelectAll:
                        _gridView.SelectAll();
                        break;
                }
            }
        }

        private void ApplyResources()
        {
            // The text boxes edit the Name, Value and Comment columns of the binding source's
            // current row.
            _textBoxName.DataBindings.Add(new Binding("text", _bindingSource, "Name"));
            _textBoxValue.DataBindings.Add(new Binding("text", _bindingSource, "Value"));
            _textBoxComment.DataBindings.Add(new Binding("text", _bindingSource, "Comment"));

            _labelName.Text = ResourceService.GetLabelText(ETextResource.Name);
            _labelValue.Text = ResourceService.GetLabelText(ETextResource.Value);
            _labelComments.Text = ResourceService.GetLabelText(ETextResource.Comments);

            toolStripMenuItemCopy.Text = ResourceService.GetLabelText(ETextResource.Copy);
            toolStripMenuItemCut.Text = ResourceService.GetLabelText(ETextResource.Cut);
            toolStripMenuItemPaste.Text = ResourceService.GetLabelText(ETextResource.Paste);
            toolStripMenuItemSelectAll.Text = ResourceService.GetLabelText(ETextResource.SelectAll);
            toolStripMenuItemUndo.Text = ResourceService.GetLabelText(ETextResource.Undo);
            toolStripMenuItemDelete.Text = ResourceService.GetLabelText(ETextResource.Delete);
            toolStripMenuItemInsert.Text = ResourceService.GetLabelText(ETextResource.Insert);

            toolStripMenuItemCopy.Tag = ETextResource.Copy;
            toolStripMenuItemCut.Tag = ETextResource.Cut;
            toolStripMenuItemPaste.Tag = ETextResource.Paste;
            toolStripMenuItemSelectAll.Tag = ETextResource.SelectAll;
            toolStripMenuItemUndo.Tag = ETextResource.Undo;
            toolStripMenuItemDelete.Tag = ETextResource.Delete;
            toolStripMenuItemInsert.Tag = ETextResource.Insert;

            toolStripMenuItemCopy.Image = ResourceService.GetIcon(EImageResource.Copy).ToBitmap();
            toolStripMenuItemCut.Image = ResourceService.GetIcon(EImageResource.Cut).ToBitmap();
            toolStripMenuItemPaste.Image = ResourceService.GetIcon(EImageResource.Paste).ToBitmap();
            toolStripMenuItemDelete.Image = ResourceService.GetIcon(EImageResource.Delete).ToBitmap();
            toolStripMenuItemUndo.Image = ResourceService.GetIcon(EImageResource.Undo).ToBitmap();
        }

        #region Handlers for standard actions

        public void CopyText()
        {
            // Focus precedence is name, value, comment, then an active grid cell editor, and only
            // then the selected rows; the same order is used by CutText, PasteText and Delete.
            if (_textBoxName.ContainsFocus)
            {
                CopyText(_textBoxName);
            }
            else if (_textBoxValue.ContainsFocus)
            {
                CopyText(_textBoxValue);
            }
            else if (_textBoxComment.ContainsFocus)
            {
                CopyText(_textBoxComment);
            }
            else if (_gridTextEdit != null)
            {
                CopyText(_gridTextEdit);
            }
            else if (_gridView.SelectedRowsCount > 0)
            {
                CopyRowsToClipBoard(GetSelectedRows());
            }
        }

        private static void CopyText(DevExpress.XtraEditors.TextEdit textEdit)
        {
            // With no selection nothing is copied and the clipboard stays unchanged.
            if (textEdit.SelectionLength > 0)
            {
                Clipboard.SetText(textEdit.SelectedText);
            }
        }

        public void CutText()
        {
            if (_textBoxName.ContainsFocus)
            {
                CutText(_textBoxName);
            }
            else if (_textBoxValue.ContainsFocus)
            {
                CutText(_textBoxValue);
            }
            else if (_textBoxComment.ContainsFocus)
            {
                CutText(_textBoxComment);
            }
            else if (_gridTextEdit != null)
            {
                CutText(_gridTextEdit);
            }
            else if (_gridView.SelectedRowsCount > 0)
            {
                // Cutting rows also records the lowest selected index so Undo can put them back.
                CopyRowsToClipBoard(GetSelectedRows());
                _undoPosition = GetInsertPosition();
                DeleteRows(GetSelectedRows());
                FireOnDocumentChanged();
            }
        }

        private void CutText(DevExpress.XtraEditors.TextEdit textEdit)
        {
            // With nothing selected the whole field is cut, unlike CopyText, which needs a
            // selection.
            if (textEdit.SelectionLength == 0)
            {
                Clipboard.SetText(textEdit.Text);
                textEdit.Text = string.Empty;
            }
            else
            {
                Clipboard.SetText(textEdit.SelectedText);
                ClearText(textEdit);
            }
            FireOnDocumentChanged();
        }

        public void PasteText()
        {
            if (_textBoxName.ContainsFocus)
            {
                PasteText(_textBoxName);
            }
            else if (_textBoxValue.ContainsFocus)
            {
                PasteText(_textBoxValue);
            }
            else if (_textBoxComment.ContainsFocus)
            {
                PasteText(_textBoxComment);
            }
            else if (_gridTextEdit != null)
            {
                PasteText(_gridTextEdit);
            }
            else if (_gridView.SelectedRowsCount > 0)
            {
                InsertRows(GetInsertPosition());
                FireOnDocumentChanged();
            }
        }

        private void PasteText(DevExpress.XtraEditors.TextEdit textEdit)
        {
            // The caret position is read before the selection is cleared, so the text goes where
            // the selection began. Example: "abcdef" with "cd" selected and "XY" on the clipboard
            // becomes "abef", then "abXYef", with the caret at 4.
            var position = textEdit.SelectionStart;
            var text = Clipboard.GetText();
            if (textEdit.SelectionLength > 0)
            {
                ClearText(textEdit);
            }
            textEdit.Text = textEdit.Text.Insert(position, text);
            textEdit.Select(position + text.Length, 0);
            FireOnDocumentChanged();
        }

        public void Delete()
        {
            if (_textBoxName.ContainsFocus)
            {
                Delete(_textBoxName);
            }
            else if (_textBoxValue.ContainsFocus)
            {
                Delete(_textBoxValue);
            }
            else if (_textBoxComment.ContainsFocus)
            {
                Delete(_textBoxComment);
            }
            else if (_gridTextEdit != null)
            {
                Delete(_gridTextEdit);
            }
            else if (_gridView.SelectedRowsCount > 0)
            {
                DeleteRows(GetSelectedRows());
                FireOnDocumentChanged();
            }
            else
            {
                // With no focused editor and no selected rows, the binding source's current item
                // is removed instead.
                if (_bindingSource.Current != null)
                {
                    _bindingSource.RemoveCurrent();
                    FireOnDocumentChanged();
                }
            }
        }

        private void Delete(DevExpress.XtraEditors.TextEdit textEdit)
        {
            // With no selection, one character after the caret is removed, like the Delete key.
            if (textEdit.SelectionLength == 0)
            {
                ClearText(textEdit, 1);
            }
            else
            {
                ClearText(textEdit);
            }
            FireOnDocumentChanged();
        }

        private static void ClearText(DevExpress.XtraEditors.TextEdit textEdit)
        {
            ClearText(textEdit, textEdit.SelectionLength);
        }

        private static void ClearText(DevExpress.XtraEditors.TextEdit textEdit, int length)
        {
            var selectionStart = textEdit.SelectionStart;
            // The removal happens only when the range fits inside the text; at the end of the
            // text, deleting one character does nothing.
            if (textEdit.Text.Length >= selectionStart + length)
            {
                textEdit.Text = textEdit.Text.Remove(selectionStart, length);
                textEdit.Select(selectionStart, 0);
            }
        }

        #endregion Handlers for standard actions

        #region Handlers for grid actions

        private List<DataRow> GetSelectedRows()
        {
            var selectedCollection = new List<DataRow>();
            // The grid returns selected row handles, which are turned into the underlying
            // DataRows.
            var selectedRows = _gridView.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                selectedCollection.Add(_gridView.GetDataRow(selectedRows[i]));
            }
            return selectedCollection;
        }

        private void CopyRowsToClipBoard(IEnumerable<DataRow> rows)
        {
            // Clearing first ensures that only the current selection is serialized.
            _dataTableTemp.Clear();
            foreach (DataRow row in rows)
            {
                var dataRow = _dataTableTemp.NewRow();
                // Values are copied into new rows because a DataRow can belong to only one table.
                dataRow.ItemArray = row.ItemArray;
                _dataTableTemp.Rows.Add(dataRow);
            }
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                // Written without a schema; InsertRows reads it back into the same cloned schema.
                _dataTableTemp.WriteXml(writer);
                Clipboard.SetText(writer.ToString());
            }
        }

        private static void DeleteRows(IEnumerable<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                // DataRow.Delete removes rows that were added since the last AcceptChanges and
                // marks the others as Deleted.
                row.Delete();
            }
        }

        /// <summary>
        /// Returns the smallest selected index, for example 2 for selected rows {5, 2, 7}; callers
        /// call it only when rows are selected.
        /// </summary>
        private int GetInsertPosition()
        {
            var insrPos = 0;

            var selectedRows = _gridView.GetSelectedRows();
            insrPos = selectedRows[0];
            for (int i = 1; i < selectedRows.Length; i++)
            {
                insrPos = insrPos > selectedRows[i] ? selectedRows[i] : insrPos;
            }

            return insrPos;
        }

        private void InsertRows(int insertPos)
        {
            // Clipboard text that is not XML is ignored, so pasting plain text into the grid does
            // nothing.
            if (!ClipBoardContainsRows()) return;

            _dataTableTemp.Clear();

            using (var stringReader = new StringReader(Clipboard.GetText()))
            {
                using (var reader = new XmlTextReader(stringReader))
                {
                    // DTD processing is ignored and no resolver is set, so clipboard XML cannot
                    // pull in external content.
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    reader.XmlResolver = null;
                    _dataTableTemp.ReadXml(reader);
                }
            }

            // Every row is inserted at the same index, so each one pushes the previous one down;
            // rows A, B pasted at 3 end up as B at 3 and A at 4.
            foreach (DataRow item in _dataTableTemp.Rows)
            {
                var dataRow = ((DataTable)_bindingSource.DataSource).NewRow();
                dataRow.ItemArray = item.ItemArray;
                ((DataTable)_bindingSource.DataSource).Rows.InsertAt(dataRow, insertPos);
            }
        }

        /// <summary>
        /// Inserts one blank row per selected row, all at insertPos; with three rows selected and
        /// the lowest at 4, rows 4 through 6 become empty.
        /// </summary>
        private void InsertEmptyRows(int insertPos)
        {
            var selectedRows = _gridView.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                var dataRow = ((DataTable)_bindingSource.DataSource).NewRow();
                dataRow.ItemArray = new object[] { string.Empty, string.Empty, string.Empty };
                ((DataTable)_bindingSource.DataSource).Rows.InsertAt(dataRow, insertPos);
            }
        }

        /// <summary>
        /// Any text that parses as an XML document counts as rows here; whether it matches the
        /// table schema is only checked when ReadXml runs.
        /// </summary>
        private static bool ClipBoardContainsRows()
        {
            var status = true;
            try
            {
                var xmlDoc = new XmlDocument();
                // No resolver is set, so loading the clipboard text does not fetch external
                // entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(Clipboard.GetText());
            }
            catch
            {
                status = false;
            }

            return status;
        }

        #endregion Handlers for grid actions

        #region Component Designer generated code

        private DevExpress.XtraEditors.PanelControl _panelBottom;
        /// <summary>
        /// The grid control itself; _gridView is its main view and supplies the row selection used
        /// above.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _dataGridView;
        private DevExpress.XtraEditors.PanelControl _panelName;
        private DevExpress.XtraEditors.TextEdit _textBoxName;
        private DevExpress.XtraEditors.PanelControl _panelValue;
        private DevExpress.XtraEditors.LabelControl _labelValue;
        private DevExpress.XtraEditors.LabelControl _labelName;
        private DevExpress.XtraEditors.PanelControl _panelComments;
        private DevExpress.XtraEditors.LabelControl _labelComments;
        private DevExpress.XtraEditors.SplitterControl _splitter;
        private DevExpress.XtraEditors.MemoEdit _textBoxValue;
        private DevExpress.XtraEditors.MemoEdit _textBoxComment;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private ContextMenuStrip contextMenuGrid;
        private ToolStripMenuItem toolStripMenuItemUndo;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemCut;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripMenuItem toolStripMenuItemPaste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemSelectAll;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripMenuItem toolStripMenuItemInsert;

        /// <summary>
        /// Owns the context menu, which is disposed together with it in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panels, labels, text boxes, grid and context menu, takes layout and text from
        /// the resource file, and routes every context menu item's Click to contextMenuGrid_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResourceEditor));
            this._panelBottom = new DevExpress.XtraEditors.PanelControl();
            this._panelValue = new DevExpress.XtraEditors.PanelControl();
            this._textBoxValue = new DevExpress.XtraEditors.MemoEdit();
            this._labelValue = new DevExpress.XtraEditors.LabelControl();
            this._panelComments = new DevExpress.XtraEditors.PanelControl();
            this._textBoxComment = new DevExpress.XtraEditors.MemoEdit();
            this._labelComments = new DevExpress.XtraEditors.LabelControl();
            this._panelName = new DevExpress.XtraEditors.PanelControl();
            this._textBoxName = new DevExpress.XtraEditors.TextEdit();
            this._labelName = new DevExpress.XtraEditors.LabelControl();
            this._dataGridView = new DevExpress.XtraGrid.GridControl();
            this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._splitter = new DevExpress.XtraEditors.SplitterControl();
            this.contextMenuGrid = new ContextMenuStrip(this.components);
            this.toolStripMenuItemUndo = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItemCut = new ToolStripMenuItem();
            this.toolStripMenuItemCopy = new ToolStripMenuItem();
            this.toolStripMenuItemPaste = new ToolStripMenuItem();
            this.toolStripMenuItemDelete = new ToolStripMenuItem();
            this.toolStripMenuItemInsert = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMenuItemSelectAll = new ToolStripMenuItem();
            ((ISupportInitialize)(this._panelBottom)).BeginInit();
            this._panelBottom.SuspendLayout();
            ((ISupportInitialize)(this._panelValue)).BeginInit();
            this._panelValue.SuspendLayout();
            ((ISupportInitialize)(this._textBoxValue.Properties)).BeginInit();
            ((ISupportInitialize)(this._panelComments)).BeginInit();
            this._panelComments.SuspendLayout();
            ((ISupportInitialize)(this._textBoxComment.Properties)).BeginInit();
            ((ISupportInitialize)(this._panelName)).BeginInit();
            this._panelName.SuspendLayout();
            ((ISupportInitialize)(this._textBoxName.Properties)).BeginInit();
            ((ISupportInitialize)(this._dataGridView)).BeginInit();
            ((ISupportInitialize)(this._gridView)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBottom
            // 
            this._panelBottom.Controls.Add(this._panelValue);
            this._panelBottom.Controls.Add(this._panelComments);
            this._panelBottom.Controls.Add(this._panelName);
            resources.ApplyResources(this._panelBottom, "_panelBottom");
            this._panelBottom.Name = "_panelBottom";
            // 
            // _panelValue
            // 
            this._panelValue.Controls.Add(this._textBoxValue);
            this._panelValue.Controls.Add(this._labelValue);
            resources.ApplyResources(this._panelValue, "_panelValue");
            this._panelValue.Name = "_panelValue";
            // 
            // _textBoxValue
            // 
            resources.ApplyResources(this._textBoxValue, "_textBoxValue");
            this._textBoxValue.Name = "_textBoxValue";
            // 
            // _labelValue
            // 
            resources.ApplyResources(this._labelValue, "_labelValue");
            this._labelValue.MinimumSize = new System.Drawing.Size(56, 0);
            this._labelValue.Name = "_labelValue";
            // 
            // _panelComments
            // 
            this._panelComments.Controls.Add(this._textBoxComment);
            this._panelComments.Controls.Add(this._labelComments);
            resources.ApplyResources(this._panelComments, "_panelComments");
            this._panelComments.Name = "_panelComments";
            // 
            // _textBoxComment
            // 
            resources.ApplyResources(this._textBoxComment, "_textBoxComment");
            this._textBoxComment.Name = "_textBoxComment";
            // 
            // _labelComments
            // 
            resources.ApplyResources(this._labelComments, "_labelComments");
            this._labelComments.MinimumSize = new System.Drawing.Size(56, 0);
            this._labelComments.Name = "_labelComments";
            // 
            // _panelName
            // 
            this._panelName.Controls.Add(this._textBoxName);
            this._panelName.Controls.Add(this._labelName);
            resources.ApplyResources(this._panelName, "_panelName");
            this._panelName.Name = "_panelName";
            // 
            // _textBoxName
            // 
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._textBoxName.Name = "_textBoxName";
            // 
            // _labelName
            // 
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.MinimumSize = new System.Drawing.Size(56, 0);
            this._labelName.Name = "_labelName";
            // 
            // _dataGridView
            // 
            resources.ApplyResources(this._dataGridView, "_dataGridView");
            this._dataGridView.EmbeddedNavigator.Margin = ((Padding)(resources.GetObject("_dataGridView.EmbeddedNavigator.Margin")));
            this._dataGridView.EmbeddedNavigator.Name = "";
            this._dataGridView.MainView = this._gridView;
            this._dataGridView.Name = "_dataGridView";
            this._dataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            this._dataGridView.MouseClick += new MouseEventHandler(this._dataGridView_MouseClick);
            // 
            // _gridView
            // 
            this._gridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Snap ITC", 8.25F);
            this._gridView.Appearance.FocusedCell.Options.UseFont = true;
            this._gridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Rockwell Extra Bold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gridView.Appearance.FocusedRow.Options.UseFont = true;
            this._gridView.GridControl = this._dataGridView;
            this._gridView.Name = "_gridView";
            this._gridView.OptionsCustomization.AllowColumnMoving = false;
            this._gridView.OptionsCustomization.AllowFilter = false;
            this._gridView.OptionsCustomization.AllowGroup = false;
            this._gridView.OptionsCustomization.AllowSort = false;
            this._gridView.OptionsDetail.AutoZoomDetail = true;
            this._gridView.OptionsMenu.EnableColumnMenu = false;
            this._gridView.OptionsMenu.EnableFooterMenu = false;
            this._gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this._gridView.OptionsSelection.MultiSelect = true;
            this._gridView.OptionsView.ShowGroupPanel = false;
            // 
            // _splitter
            // 
            resources.ApplyResources(this._splitter, "_splitter");
            this._splitter.Name = "_splitter";
            this._splitter.TabStop = false;
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemUndo,
            this.toolStripSeparator1,
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemInsert,
            this.toolStripSeparator2,
            this.toolStripMenuItemSelectAll});
            this.contextMenuGrid.Name = "contextMenuGrid";
            resources.ApplyResources(this.contextMenuGrid, "contextMenuGrid");
            // 
            // toolStripMenuItemUndo
            // 
            resources.ApplyResources(this.toolStripMenuItemUndo, "toolStripMenuItemUndo");
            this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
            this.toolStripMenuItemUndo.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            resources.ApplyResources(this.toolStripMenuItemCut, "toolStripMenuItemCut");
            this.toolStripMenuItemCut.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            resources.ApplyResources(this.toolStripMenuItemCopy, "toolStripMenuItemCopy");
            this.toolStripMenuItemCopy.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            resources.ApplyResources(this.toolStripMenuItemPaste, "toolStripMenuItemPaste");
            this.toolStripMenuItemPaste.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            resources.ApplyResources(this.toolStripMenuItemDelete, "toolStripMenuItemDelete");
            this.toolStripMenuItemDelete.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripMenuItemInsert
            // 
            this.toolStripMenuItemInsert.Name = "toolStripMenuItemInsert";
            resources.ApplyResources(this.toolStripMenuItemInsert, "toolStripMenuItemInsert");
            this.toolStripMenuItemInsert.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            resources.ApplyResources(this.toolStripMenuItemSelectAll, "toolStripMenuItemSelectAll");
            this.toolStripMenuItemSelectAll.Click += new EventHandler(this.contextMenuGrid_Click);
            // 
            // ResourceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._dataGridView);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._panelBottom);
            this.Name = "ResourceEditor";
            ((ISupportInitialize)(this._panelBottom)).EndInit();
            this._panelBottom.ResumeLayout(false);
            ((ISupportInitialize)(this._panelValue)).EndInit();
            this._panelValue.ResumeLayout(false);
            this._panelValue.PerformLayout();
            ((ISupportInitialize)(this._textBoxValue.Properties)).EndInit();
            ((ISupportInitialize)(this._panelComments)).EndInit();
            this._panelComments.ResumeLayout(false);
            this._panelComments.PerformLayout();
            ((ISupportInitialize)(this._textBoxComment.Properties)).EndInit();
            ((ISupportInitialize)(this._panelName)).EndInit();
            this._panelName.ResumeLayout(false);
            this._panelName.PerformLayout();
            ((ISupportInitialize)(this._textBoxName.Properties)).EndInit();
            ((ISupportInitialize)(this._dataGridView)).EndInit();
            ((ISupportInitialize)(this._gridView)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
