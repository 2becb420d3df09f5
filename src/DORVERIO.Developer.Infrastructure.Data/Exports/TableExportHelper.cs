/*
 * Lays out a grid collection as page rows for table export, and can first rebuild it into an
 * inline form. SetInline is a static transform: for each grid it copies the upper header rows with
 * an extra column, folds groups of data cells into composite cells sized by the spans of the
 * second-to-last header row, and stretches the footers across the new width. Initialize stores the
 * collection, works out a letters-per-line figure and padding strings from the text, and clears
 * the page manager. PrepareTables then walks the grids, adding header, data, blank and footer rows
 * and opening new pages when space runs out. Row and column positions, the footer-height reserve
 * and the wrap-line count are instance fields that Initialize resets and the layout methods share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DORVERIO.Developer.Common;

#pragma warning disable 1591

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
  public class TableExportHelper
  {
    #region Constructor
    public TableExportHelper()
    {
      // The page manager is created once per helper and kept; Initialize clears it before each
      // layout instead of replacing it.
      _pageManager = new PageManager(null);
    }

    public TableExportHelper(IDocumentCreator documentCreator)
    {
      _pageManager = new PageManager(documentCreator);
    }

    private PageManager PageManager
    {
      get { return _pageManager; }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Each grid's header must have at least two rows, because column spans are read from the
    /// second-to-last one. maxSpan is overwritten on every pass, so the collection-level header and
    /// footer cells get the width of the last grid, or 0 when there are no grids.
    /// </summary>
    internal static IGridCollection SetInline(IGridCollection grids)
    {
      GridCollection newCollection = new GridCollection();
      newCollection.DiamondResult = grids.DiamondResult;

      IGridElement aNewCell = null;
      Grid grid = null;
      List<int> columnSpans = null;
      int maxSpan = 0;

      foreach (IGridRowCollection aGrid in grids)
      {
        grid = new Grid(aGrid.TableName);
        grid.InlineHeader = aGrid.InlineHeader;
        columnSpans = new List<int>();
        // Each span says how many last-row header cells sit under one upper header cell, and these
        // spans decide how data cells are grouped.
        foreach (var headersLastCell in aGrid.Header[aGrid.Header.Count - 2])
        {
          columnSpans.Add(headersLastCell.Span);
        }
        // SetGridHeaderInline must run before SetDataRowInline: its span pass reads the last
        // header row of the new grid, and that row has to be a copied upper row, not the data
        // header that SetDataRowInline appends.
        SetGridHeaderInline(aGrid, grid);
        maxSpan = SetDataRowInline(aGrid, grid, columnSpans);
        SetGridFooterInline(aGrid, grid, maxSpan);

        newCollection.AddTable(grid);
      }

      foreach (GridElement header in grids.Header)
      {
        aNewCell = header.Clone();
        aNewCell.Span = maxSpan;
        newCollection.AddHeader(aNewCell);
      }

      foreach (GridElement header in grids.Footer)
      {
        aNewCell = header.Clone();
        aNewCell.Span = maxSpan;
        newCollection.AddFooter(aNewCell);
      }
      return newCollection;
    }

    /// <summary>
    /// The order matters: wrap values and footer state must be reset before layout, and
    /// DetermineMaxStrings must fill the padding strings that AddMainHeader and NewVerticalPage use
    /// in PrepareTables.
    /// </summary>
    internal PageManager Initialize(IGridCollection gridCollection)
    {
      _gridCollection = gridCollection;

      SetRowWrapValues();

      ResetFooter();
      _pageManager.Clear();

      DetermineMaxStrings();          // Allows to create the blank lines

      PrepareTables(gridCollection.DiamondResult.Template);

      return _pageManager;
    }
    #endregion

    #region Main Methods (Add Table Elements) Ordered
    private int MinHeight(IGridRowCollection currentGrid)
    {
      int headerCount = _gridCollection.Header.Count + _gridCollection.Footer.Count;
      int tableCount = currentGrid.Header.Count + _gridCollection.Footer.Count;

      // (+1) for the before and after blank rows
      return 1 + headerCount + tableCount;
    }

    /// <summary>
    /// Sets the footer reserve back to the collection-level footer rows only, and forgets the grids
    /// whose footers were pending on the page. The page's wrap-line count is cleared at the same
    /// time.
    /// </summary>
    private void ResetFooter()
    {
      _currentFooterHeight = _gridCollection.Footer.Count;
      _gridsWithFootersOnPage.Clear();
      _wrappedRowsCount = 0;
    }

    /// <summary>
    /// Registers a grid whose footer must close the current page and grows the reserve by its
    /// footer rows. For example, a collection footer of 2 rows plus grids with 1 and 3 footer rows
    /// gives a reserve of 6.
    /// </summary>
    private void AddFooter(IGridRowCollection grid)
    {
      _gridsWithFootersOnPage.Add(grid);
      _currentFooterHeight += grid.Footer.Count;
    }

    private int CurrentFooterHeight
    {
      get { return _currentFooterHeight; }
    }

    /// <summary>
    /// This is the cell count of the first row of the first grid, and it is used as the span of a
    /// full-width blank row.
    /// </summary>
    private int MaxSpan
    {
      get { return _gridCollection[0][0].Count; }
    }

    /// <summary>
    /// Indexes the first grid to size the first page, so the collection needs at least one grid.
    /// </summary>
    private void PrepareTables(ITemplate template)
    {
      _verticallyLinkedTablesOnPage = 0;

      _pageManager.NewVerticalPage(MinHeight(_gridCollection[0]), _maxWord);

      AddMainHeader();

      int currentTable = 0;
      int newHeight = 0;

      foreach (IGridRowCollection grid in _gridCollection)
      {
        _currentGrid = grid;
        _rowPosition = 0;
        _colPosition = 0;
        // Counts the tables placed on the current page. Only the first one gets its full header,
        // and only later ones are checked for fitting whole.
        _verticallyLinkedTablesOnPage++;
        newHeight = grid.Header.Count + CurrentFooterHeight + grid.Footer.Count + grid.Count;

        // A second or later table moves to a new page when its header, data and footers, plus the
        // reserved footers and wrap lines, no longer fit. The first table on a page is split
        // instead.
        if (_verticallyLinkedTablesOnPage > 1 && !_pageManager.CanAddRows(newHeight + _wrappedRowsCount))
        {
          RestartTable(grid, template);
        }

        AddHeader(grid);

        // AddData returns true when it stops with rows left over. Each break closes the page,
        // opens a new one and repeats the header before the remaining rows continue.
        while (AddData(grid))
        {
          RestartTable(grid, template);
          AddHeader(grid);
        }

        AddBlankRow();

        currentTable++;
        if (currentTable != _gridCollection.Count()) AddBlankRow();  // Between tables
      }

      AddFooters();
      AddMainFooter(template);

      _currentGrid = null;
    }

    /// <summary>
    /// Closes the current page with a blank row, the pending grid footers and the main footer, then
    /// opens a new page. The caller must add the table header again, because ResetFooter has
    /// dropped the grid from the pending list.
    /// </summary>
    private void RestartTable(IGridRowCollection grid, ITemplate template)
    {
      AddBlankRow();
      AddFooters();
      AddMainFooter(template);

      _pageManager.NewVerticalPage(MinHeight(grid), _maxWord);
      _verticallyLinkedTablesOnPage = 1;
      ResetFooter();
      AddMainHeader();
    }

    private void AddMainHeader()
    {
      // A row of blank cells filled with non-breaking-space padding comes first. It is sized from
      // the first row of the first grid: the first column uses the first-column padding and the
      // others use the data padding, so each column is at least as wide as its longest word.
      IGridRowCollection mainHeaderGrid = _gridCollection[0];
      if (mainHeaderGrid != null)
      {
        _pageManager.NewRow();
        IGridElementCollection firstInnerHeader = mainHeaderGrid[0];
        if (firstInnerHeader != null)
        {
          IGridElementCollection row = new GridRow();
          for (int j = 0; j < firstInnerHeader.Count; j++)
          {
            IGridElement blankElement;
            if (j == 0)
            {
              blankElement = new GridElement(_maxVarWord, ElementType.Blank);
            }
            else
            {
              blankElement = new GridElement(_maxDataWord, ElementType.Blank);
            }
            row.Add(blankElement);
            _pageManager.AddCell(blankElement);
          }
        }
      }

      if (GlobalSettings.Globals.showTablePageHeader)
      {
        // When the title is placed in the footer, cells of the moved header type are held back
        // here and shown by AddMainFooter instead.
        AddMainLevel(_gridCollection.Header, (ShowTitleInFooter(_gridCollection.DiamondResult.Template) ? PositioningAction.Hide : PositioningAction.Show), PositioningAction.Show);
      }

      if (ShowFooterInTitle(_gridCollection.DiamondResult.Template))
      {
        // When the footer placement is not a footer placement, only the movable footer cells are
        // shown at the top, and AddMainFooter then hides them at the bottom.
        AddMainLevel(_gridCollection.Footer, PositioningAction.Show, PositioningAction.Move);
      }
    }

    private void AddMainFooter(ITemplate template)
    {
      AddMainLevel(_gridCollection.Footer, PositioningAction.Show, (ShowFooterInTitle(template) ? PositioningAction.Hide : PositioningAction.Show));

      if (ShowTitleInFooter(template))
      {
        AddMainLevel(_gridCollection.Header, PositioningAction.Move, PositioningAction.Show);
      }
    }

    /// <summary>
    /// Each action filters cells: Show keeps all of them, Hide drops those that match the move
    /// test, and Move keeps only those that match. A cell must pass both filters, and each
    /// surviving cell goes on its own row.
    /// </summary>
    private void AddMainLevel(ReadOnlyCollection<IGridElement> elements, PositioningAction titleInFooterAction,
                              PositioningAction footerInTitleAction)
    {
      foreach (var cell in elements)
      {
        switch (titleInFooterAction)
        {
          case PositioningAction.Show:
            break;
          case PositioningAction.Hide:
            if (IsHeaderToMove(cell)) continue;
            break;
          case PositioningAction.Move:
            if (!IsHeaderToMove(cell)) continue;
            break;
        }

        switch (footerInTitleAction)
        {
          case PositioningAction.Show:
            break;
          case PositioningAction.Hide:
            if (IsFooterToMove(cell)) continue;
            break;
          case PositioningAction.Move:
            if (!IsFooterToMove(cell)) continue;
            break;
        }

        _pageManager.NewRow();
        _pageManager.AddCell(cell);
      }
    }

    /// <summary>
    /// The grid is registered for the page footer before its header is written, so the following
    /// fit checks already reserve its footer rows.
    /// </summary>
    private void AddHeader(IGridRowCollection grid)
    {
      AddFooter(grid);

      if (_verticallyLinkedTablesOnPage == 1)
      {
        AddTableLevel(grid);
      }
      else
      {
        // A later table on the same page shows only the last header row, with the first cell
        // intact and the other cells cloned with empty text.
        _pageManager.NewRow();
        int colPos = 0;
        foreach (var cell in grid.Header[grid.Header.Count - 1])
        {
          if (colPos++ == 0)
          {
            _pageManager.AddCell(cell);
          }
          else
          {
            IGridElement subsequentCell = cell.Clone(string.Empty);
            _pageManager.AddCell(subsequentCell);
          }
        }
      }
    }

    private void AddFooters()
    {
      foreach (IGridRowCollection grid in _gridsWithFootersOnPage)
        if (grid.ShowFooter) AddFooterLevel(grid, false);
    }

    /// <summary>
    /// Only a first-column cell of Column type adds wrap lines, counted by integer division. For
    /// example, 80 characters at 35 letters per line adds 2 rows to the reserve.
    /// </summary>
    private void AddTableHeaderCell(IGridElement cell, int colPos)
    {
      _pageManager.AddCell(cell);

      if (colPos == 0 && cell.ElementType == ElementType.Column)
      {
        if (!string.IsNullOrEmpty(cell.Text))
        {
          _wrappedRowsCount += cell.Text.Length / _lettersPerLine;
        }
      }
    }
    #endregion

    #region Add Table Levels (only called from within this class)
    /// <summary>
    /// Three placement values count as footer placements, and every other value counts as a title
    /// placement.
    /// </summary>
    private static bool ShowInFooter(Positioning positioning)
    {
      switch (positioning)
      {
        case Positioning.FIRSTPAGEREPEATEACHPAGELASTPAGEFOOTER:
        case Positioning.FIRSTPAGEREPEATEACHPAGEFOOTER:
        case Positioning.FIRSTPAGEFOOTER:
          return true;
      }
      return false;
    }

    private static bool ShowTitleInFooter(ITemplate template)
    {
      return ShowInFooter(template.TitlePlacement);
    }

    /// <summary>
    /// True when the footer placement is not one of the footer placements, which moves the movable
    /// footer cells up to the title area.
    /// </summary>
    private static bool ShowFooterInTitle(ITemplate template)
    {
      return !ShowInFooter(template.FooterPlacement);
    }

    private static bool IsHeaderToMove(IGridElement cell)
    {
      return cell.ColumnType == "centreHeader";
    }

    private static bool IsFooterToMove(IGridElement cell)
    {
      return (!cell.IsSignificance && cell.ColumnType == "footer");
    }

    private void AddTableLevel(IGridRowCollection grid)
    {
      int colPos;
      foreach (IGridElementCollection row in grid.Header)
      {
        colPos = 0;
        foreach (IGridElement cell in row)
        {
          if (colPos == 0) _pageManager.NewRow();
          AddTableHeaderCell(cell, colPos);
          colPos++;
        }
      }
    }

    private void AddFooterLevel(IGridRowCollection grid, bool addSignificance)
    {
      int colPos;
      foreach (IGridElementCollection row in grid.Footer)
      {
        colPos = 0;
        foreach (IGridElement cell in row)
        {
          if (colPos == 0) _pageManager.NewRow();
          IGridElement pageCell = _pageManager.AddCell(cell);
          colPos++;
        }
      }
    }

    /// <summary>
    /// Resumes at _rowPosition, so a call after a page break continues with the first unwritten
    /// row. Before each row it asks the page manager whether the footer reserve plus the wrap lines
    /// still fit, and it returns true at the first row that does not.
    /// </summary>
    private bool AddData(IGridRowCollection grid)
    {
      bool dataForNextPage = false;
      bool totalRowAdded = false;
      int oldColPosition = _colPosition;

      var blankCell = GridElement.CreateBlank(ElementType.Data);

      while (_rowPosition < grid.Count)
      {
        if (!_pageManager.CanAddRows(CurrentFooterHeight + _wrappedRowsCount))
        {
          dataForNextPage = true;
          break;
        }

        if (!totalRowAdded)
          if (grid[_rowPosition].Count > 0 && grid[_rowPosition][0].IsTotal)
          {
            totalRowAdded = true;
          }

        _pageManager.NewRow();

        // Every row on this call starts at the column held in _colPosition on entry, while
        // _colPosition itself climbs to the highest column reached.
        int i = oldColPosition;
        while (i < grid[_rowPosition].Count)
        {
          var cell = grid[_rowPosition][i];

          if (cell == null)
          {
            // A null cell is written as one shared blank data cell, so the column positions of
            // later cells in the row are kept.
            _pageManager.AddCell(blankCell);
          }
          else
          {
            _pageManager.AddCell(cell);
            if (i == 0) 
            {
              if (!string.IsNullOrEmpty(cell.Text))
              {
                _wrappedRowsCount += cell.Text.Length / _lettersPerLine;
              }
            }
          }

          i++;

          if (i > _colPosition)
          {
            _colPosition = i;
          }
        }
        _rowPosition++;
      }

      // When a row is still pending and the columns already reached cover it, the column start
      // goes back to 0, so the next call writes that row from its first cell.
      if (_rowPosition < grid.Count)
        if (!(_colPosition < grid[_rowPosition].Count))
        {
          _colPosition = 0;
        }

      return dataForNextPage;
    }

    private IGridElement TableHeaderElement(IGridRowCollection grid)
    {
      IGridElement element = null;
      if (grid.Header.Count > 0)
      {
        IGridElementCollection lastRow = grid.Header[grid.Header.Count - 1];
        if (lastRow != null && lastRow.Count > 0)
        {
          _pageManager.NewRow();
          element = lastRow[0];
        }
      }
      else
      {
        element = GridElement.CreateBlank(ElementType.Column);
      }
      return element;
    }

    private string TableHeaderName(IGridRowCollection grid)
    {
      return TableHeaderElement(grid).DisplayText;
    }

    private void AddBlankRow()
    {
      AddBlankRow(null);
    }

    /// <summary>
    /// When the grid has rows, the first row's cells are cloned with empty text. Otherwise a single
    /// blank data cell spanning MaxSpan is added. Only the parameterless overload calls this method
    /// in the shown code, so the spanning blank is always the one used.
    /// </summary>
    private void AddBlankRow(IGridRowCollection grid)
    {
      IGridElement cell = null;
      bool addedOne = false;

      _pageManager.NewRow();

      GridRow row = new GridRow();
      if (grid != null && grid.Count > 0)
      {
        foreach (IGridElement cellToClone in grid[0])
        {
          cell = cellToClone.Clone(string.Empty);
          row.Add(cell);
          _pageManager.AddCell(cell);
          addedOne = true;
        }
      }

      if (!addedOne)
      {
        cell = GridElement.CreateBlank(ElementType.Data);
        row.Add(cell);
        cell.Span = MaxSpan;
        _pageManager.AddCell(cell);
      }
    }
    #endregion

    #region Table Sizing
    private void SetRowWrapValues()
    {
      _wrappedRowsCount = 0;

      // Only the cell count of each grid's first row is considered, and it never goes below 2 or
      // above 12. For example, first rows of 5 cells give 250 / 5 = 50 letters per line, and 20
      // cells are capped at 12, giving 20.
      int MaxWrappableTextLength = 2; // The default length of column width.

      // First we filter the data column sizes to determine a max size per column.
      foreach (var grid in _gridCollection)
      {
        foreach (var gridRow in grid)
        {
          if (gridRow.Count > MaxWrappableTextLength)
          {
            MaxWrappableTextLength = gridRow.Count;
          }
          break;
        }
        if (MaxWrappableTextLength > 12)
        {
          MaxWrappableTextLength = 12;   // At this point the stub text will need to wrap in the data anyway.
          // Once the cap is reached, the remaining grids cannot change the result, so the scan
          // stops.
          break;
        }
      }

      _lettersPerLine = 250 / MaxWrappableTextLength;
    }

    private void DetermineMaxStrings()
    {
      _maxVarWord = string.Empty;
      _maxDataWord = string.Empty;
      _maxWord = string.Empty;
      string varWord = string.Empty;

      foreach (var grid in _gridCollection)
      {
        // Header cells split into two pools: cells marked first feed the first-column word, and
        // all others feed the data word.
        foreach (var row in grid.Header)   // No wrapping of headers
        {
          foreach (var cell in row)
          {
            if (cell.IsFirst)
            {
              varWord = MaxWordLength(cell.Text, _maxVarWord.Length);
              if (!string.IsNullOrEmpty(varWord))
              {
                _maxVarWord = varWord;
              }
            }
            else
            {
              varWord = MaxWordLength(cell.Text, _maxDataWord.Length);
              if (!string.IsNullOrEmpty(varWord))
              {
                _maxDataWord = varWord;
              }
            }
          }
        }

        // Only the first cell of each data row is examined. If it is not marked first, the row
        // adds nothing.
        foreach (var row in grid)
        {
          foreach (var cell in row)
          {
            if (cell.IsFirst)
            {
              varWord = MaxWordLength(cell.Text, _maxVarWord.Length);
              if (!string.IsNullOrEmpty(varWord))
              {
                _maxVarWord = varWord;
              }
            }
            break;
          }
        }
      }

      // The longer raw word is kept before the padding conversion below, and on equal length the
      // first-column word wins.
      _maxWord = _maxDataWord.Length > _maxVarWord.Length ? _maxDataWord : _maxVarWord;

      // Both words become runs of non-breaking-space entities, one per character, capped at 13 and
      // 26. For example, a 30-character data word gives 26 entities.
      _maxVarWord = UnselectableString(_maxVarWord, 13);
      _maxDataWord = UnselectableString(_maxDataWord, 26);
    }

    /// <summary>
    /// Returns the longest space-separated word that is strictly longer than currentLength, or an
    /// empty string when none is. For example, "Total sample size" with currentLength 4 returns
    /// "sample". The text must not be null, because its Length is read.
    /// </summary>
    private static string MaxWordLength(string s, int currentLength)
    {
      int maxLength = currentLength;
      string maxString = string.Empty;
      if (s.Length > maxLength)
      {
        string[] sWords = s.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string word in sWords)
        {
          if (word.Length > maxLength)
          {
            maxLength = word.Length;
            maxString = word;
          }
        }
      }

      return maxString;
    }

    /// <summary>
    /// Repeats the entity min(length, max) times, so an empty string gives an empty result.
    /// </summary>
    private static string UnselectableString(string s, int max)
    {
      int length = s.Length;
      if (length > max)
      {
        length = max;
      }

      string oneSpace = "&nbsp;";
      var builder = new System.Text.StringBuilder(length * oneSpace.Length);
      while (length > 0)
      {
        builder.Append(oneSpace);
        length--;
      }
      return builder.ToString();
    }
    #endregion

    #region Inline Headers Formatting
    /// <summary>
    /// Skips the first element of the last header row, then groups the remaining elements by
    /// columnSpans starting at index 1. For example, elements [Stub, A, B, C, D] with spans [1, 2,
    /// 2] give two composites, {A, B} and {C, D}. The returned header takes the first group's text
    /// and links the second group.
    /// </summary>
    private static IGridElement GetInlineHeader(IGridElementCollection lastHeader, List<int> columnSpans)
    {
      bool isFirst = true;
      int currentElementSpan = 1;
      int currentColmunSpan = 1;
      string compositeHeader = string.Empty;
      GridCompositeElement newElement = null;
      GridInlineHeaderElement newHeader = null;

      foreach (var element in lastHeader)
      {
        if (!isFirst)
        {
          if (newElement == null)
          {
            newElement = new GridCompositeElement(element);
          }
          else
          {
            newElement.AddLinkedElement(element);
          }

          // The display texts in a group are joined with a literal marker between them rather than
          // a real line break.
          if (string.IsNullOrEmpty(compositeHeader))
          {
            compositeHeader = element.DisplayText;
          }
          else
          {
            compositeHeader += string.Format(System.Globalization.CultureInfo.InvariantCulture, 
              "newline{0}", element.DisplayText);
          }

          if (currentElementSpan == columnSpans[currentColmunSpan])
          {
            newElement.AssignText(compositeHeader);
            if (newHeader == null)
            {
              newHeader = new GridInlineHeaderElement(newElement);
              newHeader.AssignText(compositeHeader);
            }
            else
            {
              newHeader.AddLinkedElement(newElement);
            }
            // The count is set to 0 and then incremented just below, so the next group starts
            // counting at 1.
            currentElementSpan = 0;
            currentColmunSpan++;
            compositeHeader = string.Empty;
            newElement = null;
          }

          currentElementSpan++;
        }
        isFirst = false;
      }
      return newHeader;
    }

    private static void SetGridHeaderInline(IGridRowCollection grid, Grid inlineGrid)
    {
      bool isFirst = true;
      int topRow = 0;
      int topRowLastIndex = grid.Header.Count - 1;
      IGridElement newElement = null;
      GridRow newRow = null;

      // Copies every header row except the last one, and adds an empty-text clone right after each
      // row's first cell, which makes room for the inline header column.
      foreach (var row in grid.Header)
      {
        isFirst = true;
        if (topRow++ < topRowLastIndex)
        {
          newRow = new GridRow();
          newRow.Type = row.Type;
          foreach (var element in row)
          {
            newElement = element.Clone();
            newElement.Span = newElement.Span;
            newRow.Add(newElement);
            if (isFirst)
            {
              newRow.Add(element.Clone(String.Empty));
              isFirst = false;
            }
          }
          inlineGrid.AddHeader(newRow);
        }
      }

      // For each copied row, rows[i] is the index of the next cell to place and columns[i] is the
      // column where that cell starts. Both advance as the elements of the last copied row are
      // counted off.
      int currentLastRow = 0;
      IGridElementCollection currentRow = null;
      List<int> rows = new List<int>();
      List<int> columns = new List<int>();
      for (int i = 0; i < inlineGrid.Header.Count; i++)
      {
        rows.Add(0);
        columns.Add(0);
      }

      int count = 0;
      int lastRowIndx = inlineGrid.Header.Count - 1;
      foreach (var element in inlineGrid.Header[inlineGrid.Header.Count - 1])
      {
        count += 1;
        for (int i = 0; i < rows.Count; i++)
        {
          currentLastRow = rows[i];
          currentRow = inlineGrid.Header[i];
          if (currentLastRow < currentRow.Count)
          {
            if (DoDecrement(columns[i], currentRow[currentLastRow].Span, inlineGrid.Header[lastRowIndx]))
            {
              // The span shrinks by one less than the span of the last-row cell at the current
              // column. For example, a span of 3 over a cell of span 2 becomes 2.
              currentRow[currentLastRow].Span -= inlineGrid.Header[lastRowIndx][columns[lastRowIndx]].Span - 1;
            }

            if (columns[i] + currentRow[currentLastRow].Span == count ||
                currentRow[currentLastRow].Span == 1)
            {
              columns[i] += currentRow[currentLastRow].Span;
              rows[i] += 1;
            }
          }
        }
      }
    }

    /// <summary>
    /// Looks at currentElementSpan cells of the last row, starting at currentSpan. It returns true
    /// if that range runs past the row's end, if their spans add up to less than the element's
    /// span, or if any of them spans more than one column. With last-row spans [1, 1] and an
    /// element span of 2 at column 0, it returns false.
    /// </summary>
    private static bool DoDecrement(int currentSpan, int currentElementSpan, IGridElementCollection lastRow)
    {
      bool hadCompleteSpan = false;
      bool hadIncompleteSpan = false;
      int completeSpanCount = 0;
      for (int i = 0; i < currentElementSpan; i++)
      {
        if (i + currentSpan < lastRow.Count)
        {
          completeSpanCount += lastRow[i + currentSpan].Span;
          if (lastRow[i + currentSpan].Span > 1)
          {
            hadCompleteSpan = true;
          }
        }
        else
        {
          hadIncompleteSpan = true;
          break;
        }
      }
      return hadIncompleteSpan || completeSpanCount < currentElementSpan || hadCompleteSpan;
    }

    /// <summary>
    /// Groups each data row's cells by columnSpans, including the first column, and inserts a clone
    /// of the inline header after the first group. With spans [1, 2, 2], row [r, a, b, c, d]
    /// becomes [r, header, {a, b}, {c, d}], and the returned width is 4. The grid needs at least
    /// one non-empty data row, because the width is read from the first inline row.
    /// </summary>
    private static int SetDataRowInline(IGridRowCollection grid, Grid inlineGrid, List<int> columnSpans)
    {
      bool isFirst = true;
      bool addHeader = false;
      int elementSpan = 0;
      int elementSpans = 0;
      int counter = 0;
      int headerRowIndex = grid.Header.Count - 1;
      string compositeValue = string.Empty;
      GridCompositeElement newElement = null;
      GridRow newRow = null;
      GridRow dataHeader = new GridRow();
      dataHeader.Type = grid.Header[headerRowIndex].Type;
      IGridElement newHeader = GetInlineHeader(grid.Header[headerRowIndex], columnSpans);

      foreach (var row in grid)
      {
        isFirst = true;
        elementSpan = 0;
        elementSpans = 0;
        counter = 0;
        newElement = null;
        newRow = new GridRow();
        newRow.Type = row.Type;

        foreach (var element in row)
        {
          string elementValue = element.DisplayText;
          // Cells that are neither significance-difference nor first get a literal spacer token
          // appended to their text.
          if (!element.IsSigDiff && !element.IsFirst)
          {
            elementValue += " _spacer_";
          }
          if (elementSpan < columnSpans[elementSpans])
          {
            if (newElement == null)
            {
              newElement = new GridCompositeElement(element);
              compositeValue = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0}", elementValue);
            }
            else
            {
              newElement.AddLinkedElement(element);
              compositeValue += string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "newline{0}", elementValue);
            }
          }
          else
          {
            newElement.AssignText(compositeValue);
            newRow.Add(newElement);

            if (isFirst)
            {
              isFirst = false;
              newRow.Add(newHeader.Clone());
              // The data header is built only while the first data row is processed. It takes the
              // first header cell, then empty clones at each group boundary, then an empty clone
              // of the last header cell, so it has one cell per inline column.
              if (!addHeader)
              {
                dataHeader.Add(grid.Header[headerRowIndex][0].Clone());
              }
            }

            if (!addHeader)
            {
              dataHeader.Add(grid.Header[headerRowIndex][counter].Clone(string.Empty));
            }

            elementSpan = 0;
            elementSpans++;
            newElement = new GridCompositeElement(element);
            compositeValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, 
              "{0}", elementValue);
          }
          elementSpan++;
          counter++;
        }
        newElement.AssignText(compositeValue);
        newRow.Add(newElement);

        inlineGrid.AddRow(newRow);

        if (!addHeader)
        {
          addHeader = true;
          dataHeader.Add(grid.Header[headerRowIndex][grid.Header[headerRowIndex].Count - 1].Clone(String.Empty));
          inlineGrid.AddHeader(dataHeader);
        }
      }

      return inlineGrid[0].Count;
    }

    /// <summary>
    /// Every footer cell is cloned with a span equal to the full inline width, so each footer line
    /// stretches across the whole table.
    /// </summary>
    private static void SetGridFooterInline(IGridRowCollection grid, Grid inlineGrid, int span)
    {
      IGridElement newElement = null;
      GridRow newRow = null;
      foreach (var row in grid.Footer)
      {
        newRow = new GridRow();
        newRow.Type = row.Type;
        foreach (var element in row)
        {
          newElement = element.Clone();
          newElement.Span = span;
          newRow.Add(newElement);
        }
        inlineGrid.AddFooter(newRow);
      }
    }
    #endregion

    #region Private Variables
    private IGridCollection _gridCollection;
    private readonly PageManager _pageManager;
    /// <summary>
    /// _rowPosition and _colPosition are where AddData resumes after a page break, and
    /// PrepareTables resets both for each grid.
    /// </summary>
    private int _rowPosition;
    private int _colPosition;
    private int _verticallyLinkedTablesOnPage;
    /// <summary>
    /// Grids whose footers are written by AddFooters when the page closes, in the order their
    /// headers were added.
    /// </summary>
    private List<IGridRowCollection> _gridsWithFootersOnPage = new List<IGridRowCollection>();
    private int _currentFooterHeight;
    /// <summary>
    /// Extra lines expected from long first-column text on the current page. They are counted in
    /// every fit check.
    /// </summary>
    private int _wrappedRowsCount;
    private string _maxVarWord = string.Empty;
    private string _maxDataWord = string.Empty;
    private string _maxWord = string.Empty;
    private IGridRowCollection _currentGrid;
    /// <summary>
    /// 35 is only the starting value, and Initialize replaces it through SetRowWrapValues.
    /// </summary>
    private int _lettersPerLine = 35;
    #endregion
  }
}

#pragma warning restore 1591
