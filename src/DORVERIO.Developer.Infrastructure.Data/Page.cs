/*
 * Holds a grid of cell rows, built one row at a time and read back with a cursor. It can
 * optionally limit the width (the sum of cell spans in a row) and the height (the row count).
 * Building uses NewRow then AddCell; reading starts with Initialize, then alternates NextCell and
 * NextRow. Both paths share _currentRow, so reading moves the row that AddCell appends to. The
 * parameterless constructor turns both limits off, and a Size with a zero width or height turns
 * off only that limit.
 */
using System.Collections.Generic;
using System.Drawing;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class Page
	{
		private List<IGridElement> _currentRow;
		private int _currentRowSpan;
		private int _lastCellStart;
		private int _colPosition;
		private int _rowPosition;
		private readonly int _maxWidth;
		private readonly int _maxHeight;
		private readonly List<List<IGridElement>> _page = new List<List<IGridElement>>();
		private readonly bool _usesMax = true;
		
		public Page() : this(new Size())
		{
			_usesMax = false;
		}

		public Page(Size maxSize)
		{
			_usesMax = true;
			_maxWidth = maxSize.Width;
			_maxHeight = maxSize.Height;
		}

		public bool Initialize()
		{
			bool newRow = false;
			_rowPosition = 0;
			_colPosition = 0;
			if (_page.Count > 0)
			{
				_currentRow = _page[0];
				newRow = true;
			}
			else
			{
				_currentRow = null;
			}
			return newRow;
		}

		public bool NextRow()
		{
			bool newRow = false;
			_colPosition = 0;
			_rowPosition++;
			if (_rowPosition < _page.Count)
			{
				_currentRow = _page[_rowPosition];
				newRow = true;
			}
			else
			{
				_currentRow = null;
			}
			return newRow;
		}

		public IGridElement NextCell()
		{
			IGridElement nextCell = null;
			if (_currentRow != null && _colPosition < _currentRow.Count)
			{
				nextCell = _currentRow[_colPosition++];
			}
			return nextCell;
		}

		/// <summary>
		/// Always true while the page has no rows. Example: with MaxHeight 5 and 3 rows, a count of
		/// 2 is allowed but a count of 3 is not.
		/// </summary>
		public bool CanAddRows(int count)
		{
			bool canAdd = true;
			if (UsesMaxHeight && _page.Count > 0)
			{
				canAdd = _page.Count + count <= MaxHeight;
			}
			return canAdd;
		}

		/// <summary>
		/// A new row starts only if there is no current row or the current row already holds some
		/// span. Calling this again on an empty row reuses that row.
		/// </summary>
		public void NewRow()
		{
			if (_currentRow == null || (_currentRow != null && _currentRowSpan > 0))
			{
				var row = new List<IGridElement>();
				_page.Add(row);
				_currentRow = row;
				_rowPosition = _page.Count - 1;
				_currentRowSpan = 0;
				_lastCellStart = 0;
			}
		}

		public bool IsFirstCell
		{
			get
			{
				return _currentRow.Count == 0;
			}
		}

		public bool CanAddCell
		{
			get
			{
				bool canAdd = true;
				if (UsesMaxWidth)
				{
					canAdd = _currentRowSpan < MaxWidth;
				}
				return canAdd;
			}
		}

		/// <summary>
		/// When a width limit is on, a cell that would overflow has its Span reduced in place to
		/// the remaining width. Example: with limit 10 and 8 span used so far, a cell of span 4
		/// becomes span 2, and Column then reports 8.
		/// </summary>
		public void AddCell(IGridElement cell)
		{
			if (cell == null)
				throw new System.ArgumentNullException("cell");

			if (UsesMaxWidth)
			{
				if (_currentRowSpan + cell.Span > MaxWidth)
				{
					cell.Span = MaxWidth - _currentRowSpan;
				}
			}

			_currentRow.Add(cell);
			_lastCellStart = _currentRowSpan;
			_currentRowSpan += cell.Span;
		}

		internal void RemoveCell(IGridElement element)
		{
			List<IGridElement> containingRow = null;

			foreach (var row in _page)
			{
				foreach (var cell in row)
				{
					if (cell.Equals(element))
					{
						containingRow = row;
						break;
					}
				}
				if (containingRow != null)
				{
					break;
				}
			}
			containingRow.Remove(element);
			if (containingRow.Count == 0)
			{
				_page.Remove(containingRow);
			}
		}

		public int Row
		{
			get { return _page.Count - 1; }
		}

		public int Column
		{
			get { return _lastCellStart; }
		}

		private bool UsesMaxHeight
		{
			get { return _usesMax && MaxHeight > 0; }
		}

		private int MaxHeight
		{
			get { return _maxHeight; }
		}

		public bool UsesMaxWidth
		{
			get { return _usesMax && MaxWidth > 0; }
		}

		public int MaxWidth
		{
			get { return _maxWidth; }
		}

		/// <summary>
		/// Builds a page with the same limits that holds only the first cell of each row, using the
		/// same instances rather than copies. The read cursor is then moved past the leading rows
		/// whose first cell is TableData, and is left at the first row whose first cell is not.
		/// </summary>
		public Page HorizontalCopy()
		{
			Page vCopyPage;
			if (_usesMax)
			{
				vCopyPage = (new Page(new Size(MaxWidth, MaxHeight)));
			}
			else
			{
				vCopyPage = new Page();
			}
			foreach (List<IGridElement> row in _page)
			{
				vCopyPage.NewRow();
				if (row.Count > 0)
				{
					vCopyPage.AddCell(row[0]);
				}
			}

			bool nextRow = vCopyPage.Initialize();
			while (nextRow)
			{
				IGridElement nextCell = vCopyPage.NextCell();
				if (nextCell != null && nextCell.ElementType == ElementType.TableData)
				{
					nextRow = vCopyPage.NextRow();
				} else
				{
					break;
				}
			}

			return vCopyPage;
		}
	}
}
