// Stand-in for DevExpress (XtraGrid): own code written from this program's callers; not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridEmbeddedNavigator
    {
        public Padding Margin { get; set; }
        public string Name { get; set; } = "";
    }

    public class ViewRepositoryCollection : List<BaseView> { }

    // A DataGridView showing its DataSource; the MainView's options and selection work on it.
    public class GridControl : DataGridView
    {
        BaseView mainView;
        public GridControl()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AllowUserToAddRows = false;
            RowHeadersWidth = 24;
        }
        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public string Name { get; set; } = "";
        public GridControl GridControl
        {
            get { return grid; }
            set { grid = value; if (value != null) { value.MainView = this; Attach(value); } }
        }
        protected virtual void Attach(GridControl grid) { }
        public void BeginInit() { }
        public void EndInit() { if (grid != null) Attach(grid); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    // Namespace named by a using directive of the program; no type of it is used.
    internal static class Placeholder { }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsBehavior { internal Action Changed = delegate { }; bool editable = true; public bool Editable { get { return editable; } set { editable = value; Changed(); } } }
    public class GridOptionsDetail { public bool AutoZoomDetail { get; set; } }

    public class GridOptionsCustomization
    {
        internal Action Changed = delegate { };
        bool moving = true, sort = true;
        public bool AllowColumnMoving { get { return moving; } set { moving = value; Changed(); } }
        public bool AllowSort { get { return sort; } set { sort = value; Changed(); } }
        /// <summary>
        /// AllowFilter and AllowGroup are only stored and never read in this stub, unlike
        /// DevExpress, where they turn column filtering and grouping on or off.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsSelection { internal Action Changed = delegate { }; bool multi; public bool MultiSelect { get { return multi; } set { multi = value; Changed(); } } }

    public class GridOptionsView
    {
        internal Action Changed = delegate { };
        bool autoWidth = true;
        public bool ColumnAutoWidth { get { return autoWidth; } set { autoWidth = value; Changed(); } }
        /// <summary>
        /// Only stored in this stub: nothing shows or hides a group panel, whereas DevExpress shows
        /// the group panel above the grid when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    // The grid's appearances; the row appearance (first) styles the cells and headers.
    public class GridViewAppearances : IEnumerable<AppearanceObject>
    {
        internal readonly AppearanceObject Row;
        internal GridViewAppearances(Action changed) { Row = new AppearanceObject(a => changed()); }
        /// <summary>
        /// Apply reads only the row appearance, so FocusedCell and FocusedRow settings have no
        /// visible effect in this stub, unlike DevExpress, which paints the focused cell and row
        /// with them.
        /// </summary>
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public IEnumerator<AppearanceObject> GetEnumerator() { return new[] { Row, FocusedCell, FocusedRow }.AsEnumerable().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(RepositoryItem item) { RepositoryItem = item; }
        public RepositoryItem RepositoryItem { get; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridView : BaseView
    {
        public GridView()
        {
            Appearance = new GridViewAppearances(Apply);
            OptionsBehavior.Changed = OptionsCustomization.Changed = OptionsSelection.Changed = OptionsView.Changed = Apply;
        }
        public GridViewAppearances Appearance { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        int[] Rows => GridControl == null ? new int[0] : GridControl.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
            .Concat(GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)).Where(i => i >= 0 && !GridControl.Rows[i].IsNewRow).Distinct().OrderBy(i => i).ToArray();
        public int RowCount => GridControl == null ? 0 : GridControl.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
        public int SelectedRowsCount => Rows.Length;
        public int[] GetSelectedRows() { return Rows; }
        public DataRow GetDataRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count) return null;
            return (GridControl.Rows[rowHandle].DataBoundItem as DataRowView)?.Row;
        }
        public void SelectAll() { GridControl?.SelectAll(); }

        protected override void Attach(GridControl grid)
        {
            grid.EditingControlShowing -= OnEditing;
            grid.EditingControlShowing += OnEditing;
            grid.ColumnAdded -= OnColumnAdded;
            grid.ColumnAdded += OnColumnAdded;
            Apply();
        }

        void OnColumnAdded(object sender, DataGridViewColumnEventArgs e) { e.Column.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable; }

        // A text cell editor is about to show: hand out its settings, then report its focus changes through them.
        void OnEditing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var item = new RepositoryItemTextEdit();
            // Raised only when a cell editor opens, and each time with a new text edit item. In
            // DevExpress the handler picks the cell's editor by assigning the event's
            // RepositoryItem, which the read-only property here cannot take.
            CustomRowCellEdit?.Invoke(this, new CustomRowCellEditEventArgs(item));
            var editor = e.Control;
            EventHandler leave = null;
            leave = (s, a) => { editor.Leave -= leave; item.RaiseLeave(editor); };
            editor.Leave += leave;
            item.RaiseEnter(editor);
        }

        void Apply()
        {
            var grid = GridControl;
            if (grid == null) return;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (DataGridViewColumn c in grid.Columns) OnColumnAdded(grid, new DataGridViewColumnEventArgs(c));
            var row = Appearance.Row;
            if (row.Options.UseFont) grid.DefaultCellStyle.Font = grid.ColumnHeadersDefaultCellStyle.Font = row.Font;
            if (!row.ForeColor.IsEmpty) grid.DefaultCellStyle.ForeColor = row.ForeColor;
            if (!row.BackColor.IsEmpty) grid.DefaultCellStyle.BackColor = row.BackColor;
        }
    }
}
