/*
 * Builds a small in-memory DataTable that the test managers return in place of a database query.
 * It has three columns, an auto-incrementing integer "id" plus "item" and "type" strings, and ten
 * rows. The rows alternate "cat" and "pv" by index.
 */
using System;
using System.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    public static class TestDataTable
    {
        public static DataTable CreateTestTable(string tableName )
        {
            
            DataTable _testTable = new DataTable(tableName);

            DataColumn _dataColumn;
            _dataColumn = new DataColumn("id", typeof(System.Int32));
            // With the default seed 0 and step 1, the ten rows get ids 0 through 9.
            _dataColumn.AutoIncrement = true;
            _testTable .Columns.Add(_dataColumn);

            _dataColumn = new DataColumn("item", typeof(System.String));
            _testTable .Columns.Add(_dataColumn);

            _dataColumn = new DataColumn("type", typeof(System.String));
            _testTable .Columns.Add(_dataColumn);

            DataRow _dataRow;
            for (int i = 0; i < 10; i++)
            {
                _dataRow = _testTable.NewRow();
                _dataRow["item"] = "item " + i;
                // Even indexes get "cat" and odd ones "pv", giving five of each; e.g. i = 3 gives
                // item "item 3" with type "pv".
                if (i % 2 == 0)
                    _dataRow["type"] = "cat";
                else
                    _dataRow["type"] = "pv";

                _testTable.Rows.Add(_dataRow);
            }
            // Marks all rows Unchanged, so callers see the table as freshly loaded rather than
            // holding ten pending inserts.
            _testTable.AcceptChanges();

            return _testTable;
        }
    }
}
