using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
	/// <summary>
	/// PowerPoint creator is well suited to produce an object for later writing to powerpoint
	/// </summary>
	public class PowerPointTableCreator : TableExportCreator
	{
		private readonly List<List<List<IGridElement>>> _gridCollection =
			new List<List<List<IGridElement>>>();
        /// <summary>
        /// Each table holds the rows of one slide. NewPage closes it and starts another.
        /// </summary>
        private List<List<IGridElement>> _currentTable = new List<List<IGridElement>>();
		private List<IGridElement> _currentRow;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="navigationService"></param>
		/// <param name="exportData"></param>
		public override void Initialize(INavigationService navigationService, IExportable exportData)
		{
			base.Initialize(navigationService, exportData);
			_gridCollection.Clear();
            // A new list rather than Clear, so a table list from an earlier run is not emptied
            // here.
            _currentTable = new List<List<IGridElement>>();
			_currentRow = null;
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			_gridCollection.Clear();
			_currentTable.Clear();
			_currentRow = null;
		}

		/// <summary>
		/// 
		/// </summary>
		public override void NewRow()
		{
            _currentRow = new List<IGridElement>();
			_currentTable.Add(_currentRow);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="element"></param>
		public override void WriteCell(IGridElement element)
		{
			// NewRow must have been called first, because _currentRow starts null.
			_currentRow.Add(element);
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Finish()
		{
			// A table with no rows is never added, so Result holds only non-empty tables.
			if (_currentTable.Count > 0)
			{
				_gridCollection.Add(_currentTable);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public override object Result
		{
			// This returns the live list. Initialize and Cleanup clear it, which also empties a
			// Result that was handed out earlier.
			get { return _gridCollection; }
		}

        /// <summary>
        /// 
        /// </summary>
        public override void NewPage()
        {
			Finish();
			_currentTable = new List<List<IGridElement>>();
		}
	}
}
