/*
 * Lays out grid cells over a two-dimensional set of pages: each vertical page row is a list of
 * side-by-side horizontal pages, and a cursor of vertical and horizontal index marks the current
 * page. NewVerticalPage starts a page row and moves the cursor to it, NewRow adds a row to every
 * page in the current page row, and AddCell places a cell, moving right and creating horizontal
 * copies when the page is full or takes only part of the cell's span. The optional document
 * creator supplies page sizes and is told each cell's row and column. FirstPage and NextPage walk
 * the pages row by row.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
    internal class PageManager
    {
        private int _currentVerticalPage;
        private int _currentHorizontalPage;
        private readonly IDocumentCreator _documentCreator;
        /// <summary>
        /// The outer list is indexed by vertical page and the inner list by horizontal page, so
        /// _pages[v][h] is page (v,h).
        /// </summary>
        private readonly List<List<Page>> _pages = new List<List<Page>>();

        #region c'tor

        public PageManager(IDocumentCreator documentCreator)
        {
            _documentCreator = documentCreator;
        }

        #endregion c'tor

        #region properties

        /// <summary>
        /// Sums the pages across all page rows; rows holding 3 and 2 pages give 5.
        /// </summary>
        public int PageCount
        {
            get
            {
                var count = 0;
                foreach (var p in _pages)
                {
                    count += p.Count;
                }
                return count;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// moves page manager pointer to point at page(0,0)
        /// </summary>
        public Page FirstPage()
        {
            _currentVerticalPage = 0;
            _currentHorizontalPage = 0;
            return CurrentPage;
        }

        /// <summary>
        /// moves page manager pointer to point to the next Horizontal page (i.e. page(v,h+1)
        /// </summary>
        public Page NextPage()
        {
            // Past the last page of a row, the cursor wraps to the first page of the next row;
            // past the last row CurrentPage is null, which ends a walk.
            _currentHorizontalPage++;
            if (!PageExists)
            {
                _currentHorizontalPage = 0;
                _currentVerticalPage++;
            }
            return CurrentPage;
        }

        public void Clear()
        {
            // Only the page list is emptied and the cursor stays where it was, so CurrentPage is
            // null until NewVerticalPage resets it.
            _pages.Clear();
        }

        /// <summary>
        /// creates a new vertical page
        /// </summary>
        public Page NewVerticalPage(int minHeight, string maxWord)
        {
            Page page;
            if (_documentCreator != null && _documentCreator.UsesPageSize)
            {
                // PageCount + 1 is the number the new page will have; with 5 existing pages the
                // creator is asked for the size of page 6.
                var size = _documentCreator.GetPageSize(PageCount + 1, maxWord);

                // Page height is never smaller than minHeight, whatever size the creator returns.
                if (size.Height < minHeight)
                    size.Height = minHeight;

                page = new Page(size);
            }
            else
            {
                page = new Page();
            }
            _pages.Add(new List<Page> { page });

            _currentHorizontalPage = 0;
            // The cursor moves to (last row, 0), the page just created.
            _currentVerticalPage = _pages.Count - 1;

            return page;
        }

        /// <summary>
        /// Create a new page to the right of the current page
        /// i.e. (v,h) -> (v,h+1)
        /// </summary>
        private void NextHorizontalPage()
        {
            var current = CurrentPage;
            _currentHorizontalPage++;
            // A page to the right is created only when missing, as a HorizontalCopy of the current
            // one, so later cells reuse pages that earlier cells already created.
            if (!PageExists)
            {
                var temp = current.HorizontalCopy();
                _pages[_currentVerticalPage].Add(temp);
            }
        }

        #region row/col

        public bool CanAddRows(int count)
        {
            return CurrentPage != null && CurrentPage.CanAddRows(count);
        }

        /// <summary>
        /// add a row to the pages 
        /// </summary>
        public void NewRow()
        {
            if (CurrentPage != null)
            {
                // Each page in the current page row gets the row, so the horizontal pages stay
                // aligned row for row; the cursor then returns to the leftmost page.
                foreach (var page in _pages[_currentVerticalPage])
                {
                    page.NewRow();
                }
            }
            _currentHorizontalPage = 0;
        }

        /// <summary>
        /// add a cell to the pages 
        /// </summary>
        /// <param name="cell">
        /// the cell object added could be different (a clone)
        /// </param>
        public IGridElement AddCell(IGridElement cell)
        {
            if (CurrentPage != null)
            {
                // Span changes made while splitting act on a clone rather than the caller's
                // element; the returned cell is the last piece placed, or the original cell when
                // there is no current page.
                cell = cell.Clone();
                int oldSpan = cell.Span;

                // Repeats until the cell is placed: when the current page cannot take a cell, the
                // cursor moves right, creating a page if needed, and tries again.
                for (; ;)
                {
                    if (CurrentPage.CanAddCell)
                    {
                        // When the current page reports IsFirstCell, the same cell goes onto every
                        // page of the page row so each horizontal page repeats it, and its
                        // position is reported once, for the current page.
                        if (CurrentPage.IsFirstCell)
                        {
                            foreach (var page in _pages[_currentVerticalPage])
                            {
                                page.AddCell(cell);
                            }

                            if (_documentCreator != null)
                            {
                                _documentCreator.AddPosition(cell, CurrentPage.Row, CurrentPage.Column);
                            }

                            break;
                        }
                        
                        CurrentPage.AddCell(cell);
                        if (_documentCreator != null)
                        {
                            _documentCreator.AddPosition(cell, CurrentPage.Row, CurrentPage.Column);
                        }
                        // If the span is unchanged after adding, the page took the whole cell; a
                        // changed span means the page took only part of it.
                        if (cell.Span == oldSpan)
                        {
                            break;
                        }
                        
                        // The remainder continues as a fresh clone, so a cell of span 5 whose
                        // first page took 3 carries on with span 2 on the next page.
                        cell = cell.Clone();
                        cell.Span = oldSpan - cell.Span;
                        oldSpan = cell.Span;
                        
                    }
                    NextHorizontalPage();
                }
            }
            return cell;
        }

        public void RemoveCell(IGridElement element)
        {
            // Removes the element only from the pages of the current page row; when the cursor's
            // vertical index is out of range, as after Clear, the index access throws.
            foreach (var page in _pages[_currentVerticalPage])
            {
                page.RemoveCell(element);
            }
        }

        #endregion row/col

        #endregion

        #region helper methods

        private bool PageExists
        {
            get
            { 
                // Bounds check for the cursor against both the outer list and the inner list of
                // the current page row.
                return (_pages.Count > _currentVerticalPage) && 
                       (_pages[_currentVerticalPage].Count > _currentHorizontalPage); 
            }
        }

        private Page CurrentPage
        {
            get { return PageExists ? _pages[_currentVerticalPage][_currentHorizontalPage] : null; }
        }
        #endregion helper methods
    }
}
