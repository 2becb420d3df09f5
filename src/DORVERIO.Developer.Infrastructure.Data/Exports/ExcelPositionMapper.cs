/*
 * Records the sheet position (column as X, row as Y) that each grid element will occupy, before it
 * is written, so that style code can look the position up later. AddPosition maps a clone with
 * text to its original, skips blank, empty or already mapped cells, and shifts rows. Composite and
 * inline header cells expand into one row per linked element, and the extra rows they need are
 * added to every later row once the row number changes. The offsets build up across calls in the
 * order cells are added. Cleanup clears the offsets and the mapping before the mapper is reused.
 */
using System.Collections.Generic;
using System.Drawing;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Used position the h and v align properties of cells when we know how the cells WILL be inserted 
    /// but not where they are at the moment of applying the cell styles
    /// 
    /// Calculates the position before requesting the properties - that way we have the cells position available
    /// when applying the styles.
    /// </summary>
    internal class ExcelPositionMapper
    {
        /// <summary>
        /// Extra rows needed by composite cells on the current row. They are applied only when a
        /// cell from a different row arrives.
        /// </summary>
        private int _offsetToAdd;
        /// <summary>
        /// Total extra rows inserted by earlier rows. It is added to every incoming row number.
        /// </summary>
        private int _rowOffset;
        /// <summary>
        /// Adjusted row of the last mapped cell. It is used to detect when the row changes.
        /// </summary>
        private int _currentRow;

        #region Public Methods

        public void AddPosition(IGridElement cell, int row, int column)
        {
            // A clone with text is mapped under its original, so a clone and its original share
            // one entry. A blank or empty clone stays as it is and is then rejected below.
            if( cell != null && cell.ClonedFrom != null)
            {
                //only map the original cell
                cell = (cell.IsBlank || string.IsNullOrEmpty(cell.Text)) ? cell : cell.ClonedFrom;
            }

            if (cell != null && !cell.IsBlank && !string.IsNullOrEmpty(cell.Text) && !_mapping.ContainsKey(cell))
            {
                row += _rowOffset;

                // Example: a composite with 3 linked elements on row 2 leaves _offsetToAdd at 2.
                // The next cell, on row 3, differs from _currentRow 2, so _rowOffset becomes 2 and
                // the cell lands on row 5. Further row-3 cells become 3+2=5, which equals
                // _currentRow, so no more offset is added.
                if (_currentRow != row)
                {
                    _rowOffset += _offsetToAdd;
                    row += _offsetToAdd;
                    _offsetToAdd = 0;
                }
                _currentRow = row;

                var inlineHeader = cell as GridInlineHeaderElement;
                if (inlineHeader != null)
                {
                    AddInlineHeaderElement(inlineHeader, row, column);
                    return;
                }

                var compositeCell = cell as GridCompositeElement;
                if (compositeCell != null)
                {
                    AddCompositeElement(compositeCell, row, column);
                    return;
                }

                AddSingleElement(cell, row, column);
            }
        }

        public bool HasCell(IGridElement cell)
        {
            // Matches the cell itself or the original it was cloned from, mirroring the key that
            // AddPosition stores.
            return _mapping.ContainsKey(cell) || (cell.ClonedFrom != null && _mapping.ContainsKey(cell.ClonedFrom));
        }

        public Point CellPosition(IGridElement cell)
        {
            var result = new Point(0, 0);

            // Returns (0,0) when neither the cell nor its original is mapped, so HasCell is the
            // way to tell the two cases apart.
            if (_mapping.ContainsKey(cell))
                result = _mapping[cell];
            else if (cell.ClonedFrom != null && _mapping.ContainsKey(cell.ClonedFrom))
                result = _mapping[cell.ClonedFrom];

            return result;
        }

        public void Cleanup()
        {
            _currentRow = 0;
            _offsetToAdd = 0;
            _rowOffset = 0;

            _mapping.Clear();
        }

        #endregion

        #region Helper Methods

        private void AddInlineHeaderElement(GridInlineHeaderElement headerCell, int row, int column)
        {
            foreach (var element in headerCell.LinkedElements)
            {
                var linkedCell = element as GridCompositeElement;
                if (linkedCell != null)
                    AddCompositeElement(linkedCell, row, column);
            }
        }

        private void AddCompositeElement(GridCompositeElement compositeCell, int row, int column)
        {
            // Starts at -1 so that the first linked element lands on the composite's own row.
            // Elements that are already mapped are skipped and do not take a row. After the loop,
            // the value is the number of extra rows used.
            var offsetToAdd = -1;
            foreach (var element in compositeCell.LinkedElements)
            {
                if (_mapping.ContainsKey(element))
                    continue;

                AddSingleElement(element, row + (++offsetToAdd), column);
            }

            // Keeps the largest expansion among cells on the same row, because that is the number
            // of rows the next row must move down.
            if (offsetToAdd > _offsetToAdd)
                _offsetToAdd = offsetToAdd;
        }

        private void AddSingleElement(IGridElement cell, int row, int column)
        {
            // Dictionary.Add throws on a duplicate key. The callers check ContainsKey first.
            _mapping.Add(cell, new Point(column, row));
        }

        #endregion

        readonly Dictionary<IGridElement, Point> _mapping = new Dictionary<IGridElement, Point>();
    }
}
