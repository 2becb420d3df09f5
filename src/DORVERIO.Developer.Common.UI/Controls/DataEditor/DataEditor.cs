/*
 * Shows a DataTable in a grid. The constructor builds the designer layout, binds the table and
 * sets whether its cells can be edited.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DORVERIO.Developer.Common.UI.Controls.DataEditor
{
	/// <summary>
	/// Summary description for DataEditor.
	/// </summary>
	public partial class DataEditor : XtraUserControl
	{
		public DataEditor(DataTable table, bool editable)
		{
			// This must run first, because it creates the grid control and view that the next two
			// lines use.
			InitializeComponent();

			_dataGridControl.DataSource = table;
			_gridView.OptionsBehavior.Editable = editable;
		}
	}
}
