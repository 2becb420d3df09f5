/*
 * Collects table export output as HTML. An HtmlGrid gathers rows and cells, and at each page break
 * or at Finish the grid's HTML is added to the result list, but only if a row was written.
 * Initialize must run before any rows or cells, since it creates the grid when none was given and
 * starts the first table. Only a grid created here is disposed by this creator; a grid passed to
 * the internal constructor stays with its caller.
 */
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Writes each page of a table as a single HTML table through an <see cref="HtmlGrid"/>;
    /// the result is the list of the pages' HTML.
    /// </summary>
    public class HtmlSingleTableCreator : TableExportCreator
    {
        private readonly List<string> _tables = new List<string>();
        /// <summary>
        /// Set only by the public constructor, which means the grid is created, and later disposed,
        /// by this object.
        /// </summary>
        private readonly bool _ownsGrid;
        private HtmlGrid _grid;
        private bool _hasRows;

        public HtmlSingleTableCreator()
        {
            _ownsGrid = true;
        }

        internal HtmlSingleTableCreator(HtmlGrid grid)
        {
            _grid = grid;
        }

        public override object Result
        {
            get { return _tables; }
        }

        public override void Initialize(INavigationService navigationService, IExportable exportData)
        {
            base.Initialize(navigationService, exportData);
            // Created once; later calls to Initialize reuse the same grid. ShowSuffix comes from
            // the base class.
            if (_grid == null) _grid = new HtmlGrid(navigationService, false, ShowSuffix);
            if (exportData != null && exportData.Template != null)
            {
                _grid.IsAlternating = exportData.Template.IsAlternating;
                _grid.IsInline = exportData.Template.IsInline;
            }
            // The list is cleared in place, so a Result reference taken from an earlier export
            // changes as well.
            _tables.Clear();
            _grid.NewTable();
            _hasRows = false;
        }

        public override void NewRow()
        {
            _grid.NewRow();
            _hasRows = true;
        }

        public override void WriteCell(IGridElement element)
        {
            // Null cells are skipped without moving the grid.
            if (element != null) _grid.WriteCell(element);
        }

        public override void NewPage()
        {
            // The current page is stored before the grid starts its next table.
            Finish();
            _grid.NewTable();
        }

        public override void Finish()
        {
            // A page with no rows adds nothing, and resetting the flag keeps a second Finish from
            // adding the same page again.
            if (_hasRows) _tables.Add(_grid.Html);
            _hasRows = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _ownsGrid && _grid != null)
            {
                _grid.Dispose();
                _grid = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Export table strategy for HTML.
    /// </summary>
    public class HtmlTableStrategy : TableExportStrategy
    {
        public HtmlTableStrategy() : base(new HtmlSingleTableCreator()) { }

        internal HtmlTableStrategy(HtmlGrid grid) : base(new HtmlSingleTableCreator(grid)) { }
    }
}
