/*
 * Builds an HTML table as a string, row by row, from grid elements, using the hosted MSHTML
 * document to create the row and cell elements. A caller first resets the buffer with NewTable or
 * Reinitialise, then calls NewRow before each run of WriteCell calls. Each NewRow serializes the
 * previous row's outerHTML into _rows, and reading Html flushes the open row and closes the table.
 * StartInternalTable and EndInternalTable park the current table and row in the _main fields,
 * build a nested table, then write it into a cell of the parent row. The _isAlt and _isAltHead
 * flags flip on every row and are overridden by certain cell kinds to choose alternate CSS class
 * names.
 */
using System;
using System.Globalization;
using System.Text;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Data.Exports.Charts;
using GlobalSettings;
using mshtml;
using HtmlComponent.Html;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// HTML activex control which can show HTML.
    /// </summary>
    class HtmlGrid : HtmlControl
    {
        /// <summary>
        /// Readonly, so only the constructors set it; when true, data cells show DisplayText, and
        /// when false they show Text and significance styling no longer depends on the suffix.
        /// </summary>
        private readonly bool _showSuffix = true;
        /// <summary>
        /// The first Format cell after Reinitialise gets the VarFormat class and clears this flag,
        /// so every later Format cell gets Format.
        /// </summary>
        private bool _firstFormat = true;
        /// <summary>
        /// Flipped by NewRow and forced true by a table header cell; together with IsAlternating it
        /// selects the alternate data-cell classes.
        /// </summary>
        private bool _isAlt;
        /// <summary>
        /// Flipped by NewRow, forced true by page header cells and false by footer cells and total
        /// data cells; it selects the alternate header classes.
        /// </summary>
        private bool _isAltHead;

        private const string _defaultHtml = @"<html><body></body></html>";
        /// <summary>
        /// Marker that GetText turns into a non-breaking space; it is also stripped when testing
        /// whether a percent cell has any content.
        /// </summary>
        private const string _spacer = "_spacer_";
        private const string _nbsp = "&nbsp;";
        /// <summary>
        /// Token that GetText turns into a line break.
        /// </summary>
        private const string _newLine = "newline";
        private const string _break = "<br />";
        /// <summary>
        /// Table being built; in nested mode cells go into rows inserted into this element rather
        /// than into the _rows string.
        /// </summary>
        private IHTMLTable _htmlTable;
        /// <summary>
        /// Row receiving new cells; null before the first NewRow and after Html has flushed it.
        /// </summary>
        private IHTMLTableRow _currentRow;

        /// <summary>
        /// Collection of HTML table rows used to build our HTML document.
        /// </summary>
        private StringBuilder _rows;

        // Fields used for internal tables.
        private IHTMLTable _mainTable;
        /// <summary>
        /// Parent row and the cell that will host the nested table; only one level is saved, so
        /// StartInternalTable called twice overwrites the outer state.
        /// </summary>
        private IHTMLTableRow _mainRow;
        private IHTMLElement _mainElement;

        /// <summary>
        /// Last string returned by Html; the constructor seeds it with the default document.
        /// </summary>
        private string fullHtml = String.Empty;


        /// <summary>
        /// Lets Dispose be re-run on the control's thread through Invoke.
        /// </summary>
        private delegate void DisposeDelegate(bool disposing);

        public string Html
        {
            // Calls after the first return the same string until new rows are added, because the
            // closing tag is appended only while a row is open; _rows must already exist from
            // Reinitialise or NewTable.
            get
            {
                // Close open row without opening another.
                if (_currentRow != null)
                {
                    // The row is serialized before being cleared, so it is not written a second
                    // time by a later NewRow.
                    _rows.Append((_currentRow as IHTMLElement).outerHTML);
                    _currentRow = null;
                    _rows.Append("</table>");
                }

                fullHtml = _rows.ToString();
                return fullHtml;
            }
        }
        /// <summary>
        /// When true, data cells on rows where _isAlt is set use the alternate class names.
        /// </summary>
        internal bool IsAlternating { get; set; }

        /// <summary>
        /// When true, significant values are wrapped line by line in spans; otherwise a Star, Plus
        /// or Minus suffix is added to the cell class.
        /// </summary>
        public bool IsInline { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlGrid"/> class.
        /// </summary>
        public HtmlGrid(INavigationService navigationService, bool loadDefault)
            : base(navigationService)
        {
             // The handle is created first, then the control settings are applied, and the empty
             // default document is loaded only on request; fullHtml gets the default either way.
             CreateHandle();
			 Initialize();
             if (loadDefault)
                LoadHtml(_defaultHtml);
             fullHtml = _defaultHtml;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlGrid"/> class.
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="loadDefault"></param>
        /// <param name="showSuffix"></param>
        public HtmlGrid(INavigationService navigationService, bool loadDefault, bool showSuffix)
            : this(navigationService, loadDefault)
            
        {
            // The chained constructor has already run, so this overrides the default of true
            // afterwards.
            _showSuffix = showSuffix;
        }


        /// <summary>
        /// Initializes any component settings after the EventArgs are loaded.
        /// </summary>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnAfterLoad(EventArgs args)
        {
            // Null arguments are rejected before the base load runs.
            if (args == null) throw new ArgumentNullException("args");
            base.OnAfterLoad(args);
            // Passes true for each of these command identifiers once the base load is done; the
            // identifiers are used as they stand.
            ExecArgumentBool(7100, true);
            ExecArgumentBool(7101, true);
            ExecArgumentBool(6049, true);
            ExecArgumentBool(2332, true);
            ExecArgumentBool(2333, true);
            ExecArgumentBool(2334, true);
            ExecArgumentBool(2335, true);
        }


        /// <summary>
        /// Protected method to aid in inheritance from System.Object.  Ovveridden from System.ComponentModel to dispose control.
        /// </summary>
        /// <param name="disposing">Boolean value used to check if items are disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // Invoke runs this same method on the control's thread, where InvokeRequired is false,
            // so the second pass reaches base.Dispose; the finalizer path, with disposing false,
            // goes straight to the base.
            if (disposing && InvokeRequired) // not from a finalizer: under Mono its Invoke waits at exit on the UI thread whose loop has ended
                Invoke(new DisposeDelegate(Dispose), new object[] { disposing });
            else
                base.Dispose(disposing);
        }


        /// <summary>
        /// Initilizes default HTML.
        /// </summary>
        private void Initialize()
        {
            // Shows a 3D border and hides scroll bars on the hosted browser.
            Border3D = true;
            Name = "HtmlGrid";
            ScrollBarsEnabled = false;
        }


        /// <summary>
        /// Sets the Reinitialise.
        /// </summary>
        public void Reinitialise()
        {
            // Restarts the string buffer with the opening table tag; NewRow and Html need this
            // buffer, so it must run before them.
            _rows = new StringBuilder("<table cellSpacing=0 cellPadding=0 border=0>");
            _firstFormat = true;
        }


        /// <summary>
        /// Begins a new HTML table.
        /// </summary>
        public void NewTable()
        {
            Reinitialise();
            // Also creates a detached table element with zero padding, spacing and border, and
            // clears both flags, so the first NewRow sets both to true and the second sets both
            // back to false.
            _htmlTable = MshtmlDocument.createElement("table") as IHTMLTable;
            _htmlTable.cellPadding = 0;
            _htmlTable.cellSpacing = 0;
            _htmlTable.border = 0;
            _isAlt = false;
            _isAltHead = false;
        }


        /// <summary>
        /// Starts a new HTML table that will be nested within the previous table.
        /// </summary>
        internal void StartInternalTable()
        {
            // Needs a row opened by NewRow, because the host cell is appended to _currentRow; the
            // parent table and row are restored by EndInternalTable.
            _mainTable = _htmlTable;
            _mainRow = _currentRow;
            _mainElement = MshtmlDocument.createElement("td");
            (_mainRow as IHTMLDOMNode).appendChild(_mainElement as IHTMLDOMNode);

            // The nested table fills the host cell's height, and its first row, inserted at index
            // 0, becomes current so WriteCell adds cells straight into it.
            _htmlTable = MshtmlDocument.createElement("table") as IHTMLTable;
            _htmlTable.height = "100%";
            _htmlTable.cellPadding = 0;
            _htmlTable.cellSpacing = 0;
            _htmlTable.border = 0;
            _currentRow = _htmlTable.insertRow(0) as IHTMLTableRow;
        }


        /// <summary>
        /// Ends a nested HTML table and creates a new row for the parents table.
        /// </summary>
        /// <param name="colspan">The colspan in the parent element.</param>
        internal void EndInternalTable(int colspan)
        {
            // The host cell takes the caller's colspan and full height before the nested rows are
            // sized.
            IHTMLTableCell cell = _mainElement as IHTMLTableCell;
            SetColSpan(cell, colspan);
            cell.height = "100%";
            if (_htmlTable.rows.length > 0)
            {
                // Each loop advances until the enumerator yields null for Current.
                System.Collections.IEnumerator rows = _htmlTable.rows.GetEnumerator();
                rows.MoveNext();
                while (rows.Current != null)
                {
                    IHTMLTableRow row = rows.Current as IHTMLTableRow;
                    // Rows with a single cell keep their natural width.
                    if ((row != null) && (row.cells.length > 1))
                    {
                        int cols = 0;
                        System.Collections.IEnumerator rowEnum = row.cells.GetEnumerator();
                        rowEnum.MoveNext();
                        while (rowEnum.Current != null)
                        {
                            IHTMLElement element = rowEnum.Current as IHTMLElement;
                            if ((element != null) && (element.className != ExportClasses.Spacer))
                            {
                                cols++;
                            }
                            rowEnum.MoveNext();
                        }
                        if (cols > 0)
                        {
                            // Integer division shares the width among the cells that are not
                            // spacers: 3 cells give 33% each and 7 give 14%; spacer cells are
                            // neither counted nor sized.
                            cols = 100/cols;
                            // The enumerator is reset to make a second pass over the same cells.
                            rowEnum.Reset();
                            rowEnum.MoveNext();
                            while (rowEnum.Current != null)
                            {
                                IHTMLElement element = rowEnum.Current as IHTMLElement;
                                IHTMLTableCell cel = element as IHTMLTableCell;
                                if ((cel != null) && (element.className != ExportClasses.Spacer))
                                {
                                    cel.width = String.Format(CultureInfo.InvariantCulture, "{0}%", cols);
                                }
                                rowEnum.MoveNext();
                            }
                        }
                    }
                    rows.MoveNext();
                }
            }
            // The host cell gets the nested table's markup as a string, so later changes to the
            // nested element do not show; the parent row and table are then restored for further
            // WriteCell calls.
            _mainElement.innerHTML = (_htmlTable as IHTMLElement).outerHTML;
            _currentRow = _mainRow;
            _htmlTable = _mainTable;
        }


        /// <summary>
        /// Creates a new blank row in the html table.
        /// </summary>
        public void NewRow()
        {
            // The previous row is flushed into the buffer here; the last row is flushed only when
            // Html is read.
            if (_currentRow != null)
                _rows.Append((_currentRow as IHTMLElement).outerHTML);
            // Both flags flip on every row; the cells written afterwards may override them within
            // the row.
            _isAlt = !_isAlt;
            _isAltHead = !_isAltHead;
            // The new row is a detached element; cells are appended to it until the next flush.
            _currentRow = MshtmlDocument.createElement("tr") as IHTMLTableRow;
        }


        /// <summary>
        /// Adds a new element to the HTML table being created.
        /// </summary>
        /// <param name="element">The element to be added.</param>
        public void WriteCell(IGridElement element)
        {
            // Blank elements skip the type switch, and element types with no case here add no
            // cell.
            if (element.IsBlank)
                NewBlankCell(element);
            else
            {
                switch (element.ElementType)
                {
                    case ElementType.PageHeader:
                    // This guarded case must stay above the plain TableHeader case; otherwise the
                    // plain case would take every TableHeader element.
                    case ElementType.TableHeader when element.Type == "header": // the result's texts (ResultSerializer)
                        CreatePageHeaderCell(element);
                        break;
                    case ElementType.TableHeader:
                    case ElementType.Header:
                        CreateTableHeaderCell(element);
                        break;
                    case ElementType.Data:
                    case ElementType.TableData:
                        CreateTableDataCell(element);
                        break;
                    // Right axis labels are rendered with the same footer styling.
                    case ElementType.RightAxisLabel:
                    case ElementType.FooterHeader:
                    case ElementType.TableFooter:
                        CreateFooterCell(element);
                        break;
                    case ElementType.FooterInfo:
                    case ElementType.Footer:
                    case ElementType.PageFooter:
                        CreatePageFooterCell(element);
                        break;
                    case ElementType.Format:
                        CreateTableFormatCell(element);
                        break;
                    case ElementType.Space:
                        CreateSpacerCell();
                        break;
                }
            }
        }


        /// <summary>
        /// Sets a cell's colspan.
        /// </summary>
        /// <param name="cell">The cell to be changed.</param>
        /// <param name="span">The span to be applied.</param>
        private static void SetColSpan(IHTMLTableCell cell, int span)
        {
            // If assigning the span throws, a colspan of 200 is used instead, so the cell still
            // spans wide and the export goes on.
            try
            {
                cell.colSpan = span;
            }
            catch (Exception)
            {
                cell.colSpan = 200;
            }
        }


        /// <summary>
        /// Creates a new cell filled with an HTML nbsp.
        /// </summary>
        /// <param name="element">The element.</param>
        private void NewBlankCell(IGridElement element)
        {
            // The non-breaking space keeps the empty cell visible; the last-in-group class is
            // appended straight onto Blank, so any separator has to come from the ExportClasses
            // value.
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                tableData.innerHTML = _nbsp;
                tableData.className = ExportClasses.Blank;
                if (element.isLastInColspanParent)
                {
                    tableData.className += ExportClasses.TableCellLastInGroup;
                }
                SetColSpan(cell, element.Span);
            }
        }


        /// <summary>
        /// Creates a new page header cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreatePageHeaderCell(IGridElement element)
        {
            // A ColumnType of leftHeader chooses the left-aligned class; _isAltHead is set even
            // when no cell could be created, so header cells later in the row use the alternate
            // classes.
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                tableData.innerHTML = GetText(element.DisplayText);
                SetColSpan(cell, element.Span);
                tableData.className = element.ColumnType == "leftHeader" ? ExportClasses.PageHeaderLeft : ExportClasses.PageHeader;
            }
            _isAltHead = true;
        }


        /// <summary>
        /// Creates a new table header cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreateTableHeaderCell(IGridElement element)
        {
            // For a first cell with empty text no base class is assigned, so its class holds only
            // the last-in-group and ETA suffixes.
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                tableData.innerHTML = GetText(element.DisplayText);
                SetColSpan(cell, element.Span);
                if (element.IsFirst)
                {
                    if (!String.IsNullOrEmpty(element.DisplayText))
                    {
                        tableData.className = _isAltHead ? ExportClasses.VarTableHeaderAlt : ExportClasses.VarTableHeader;
                        tableData.innerHTML = GetText(element.DisplayText);
                    }
                }
                else
                {
                    // These statistic type codes always get the fixed tableHeaderStat class,
                    // whatever the alternation.
                    switch (element.Type)
                    {
                        case "abs":
                        case "freq":
                        case "av":
                        case "rm":
                        case "sd":
                        case "perc":
                        case "crc":
                        case "val":
                            tableData.className = "tableHeaderStat";
                            break;
                        default:
                            tableData.className = _isAltHead ? ExportClasses.TableHeaderAlt : ExportClasses.TableHeader;
                            break;
                    }
                }
                if (element.isLastInColspanParent) tableData.className += ExportClasses.TableCellLastInGroup;

                // Appended with no separator: an ETA of 0.92 adds ETA90, 0.97 adds ETA95, and 0.5
                // adds nothing.
                tableData.className += (element.ETA >= 0.9 ?
                       (element.ETA >= 0.95 ?
                            "ETA95" : "ETA90")
                       : string.Empty);
            }
            // Data cells written later in this row then count as alternate rows when IsAlternating
            // is on.
            _isAlt = true;
        }


        /// <summary>
        /// Creates a new table data cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreateTableDataCell(IGridElement element)
        {
            // Total element variables.
            bool totalCol = element.Row.Type == "pb" || element.Row.Type == "ob";
            // A row of type pb or ob makes every data cell in it a total cell, whatever the
            // element's own IsTotal says.
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            // Trailing markers that a value's suffix may carry.
            char[] pmstars = new char[] { '+', '-', '*' };

            if (tableNode != null)
            {
                string content = string.Empty;
                string className = string.Empty;

                (_currentRow as IHTMLDOMNode).appendChild(tableNode);

                // With suffixes shown, empty bold tags are removed and cells other than the first
                // may wrap; without them, the raw Text is used.
                if (_showSuffix)
                {
                    content = GetText(element.DisplayText).Replace("<b></b>", String.Empty);
                    if (!element.IsFirst)
                    {
                        cell.noWrap = false;
                    }
                }
                else
                {
                    content = GetText(element.Text);
                }
                SetColSpan(cell, element.Span);
                // Totals take priority over alternation; the alternate class is used only when
                // both _isAlt and IsAlternating are true.
                if (element.IsVar)
                {
                    className = element.IsTotal || totalCol ? ExportClasses.VarTotal :
                        _isAlt && IsAlternating ? ExportClasses.VarDataAlt : "varData";
                }
                else
                {
                    className = element.IsTotal || totalCol ? ExportClasses.Total :
                        _isAlt && IsAlternating ? ExportClasses.TableDataAlt : "tableData";
                    // Group starts get a Spacing suffix, for example tableDataSpacing.
                    if (element.IsGroupStart)
                    {
                        className += "Spacing";
                    }
                    // Significance styling applies only to significant values, and only if
                    // suffixes are hidden or the suffix contains one of the markers.
                    if (((!_showSuffix) || (element.Suffix.IndexOfAny(pmstars) > -1)) && element.IsSigDiff)
                    {
                        if (IsInline)
                        {
                            // Each line gets a span whose class comes from its last character:
                            // lines "12*" and "8" give a Star span and a span with an empty class.
                            string classS = string.Empty;
                            StringBuilder text = new StringBuilder();
                            foreach (string line in element.Lines)
                            {
                                classS = string.Empty;
                                if (line.EndsWith("*", StringComparison.Ordinal))
                                {
                                    classS = "Star";
                                }
                                else if (line.EndsWith("+", StringComparison.Ordinal))
                                {
                                    classS = "Plus";
                                }
                                else if (line.EndsWith("-", StringComparison.Ordinal))
                                {
                                    classS = "Minus";
                                }
                                text.AppendLine(String.Format(CultureInfo.InvariantCulture, "<span class=\"{1}\">{0}</span>", GetText(line), classS));
                            }
                            content = text.ToString().Replace("\n", _break);
                            // Only markers at the very end of the combined string are trimmed;
                            // markers inside the spans stay.
                            content = content.TrimEnd(pmstars);
                        }
                        else
                        {
                            // Plus, minus and star classes should only be applied to columns that:
                            // a) don't have an obParent ("Totals (%)") or a pbParent ("Total Proportion (%)").
                            // b) aren't a Total, Total Proportion or Total Result.
                            if (!element.IsTotal && !totalCol)
                            {
                                // Only an exact one-character suffix matches a case; a suffix such
                                // as "*+" adds nothing.
                                switch (element.Suffix)
                                {
                                    case "*":
                                        className += "Star";
                                        break;
                                    case "+":
                                        className += "Plus";
                                        break;
                                    case "-":
                                        className += "Minus";
                                        break;
                                }
                            }
                        }
                    }
                    if (element.isLastInColspanParent) className += ExportClasses.TableCellLastInGroup;

                    // A total cell switches the rest of the row to the non-alternate header
                    // classes.
                    if (element.IsTotal || totalCol) _isAltHead = false;
                }

                // The percent rule applies only to perc data cells in cat, na, pv or av rows,
                // outside pb and uw columns, and only when text remains after removing spacers and
                // non-breaking spaces.
                if ((element.ElementType == ElementType.Data) && (element.Type == "perc") &&
                    ((element.Row.Type == "cat") || (element.Row.Type == "na") || (element.Row.Type == "pv") || (element.Row.Type == "av")) &&
                    ((element.ColumnType != "pb") && (element.ColumnType != "uw")) &&
                    (content.Replace(_nbsp, "").Replace(_spacer, "").Trim().Length > 0))
                {
                    // The earlier content check means the trimmed content has at least one
                    // character, so Substring is in range; "45" becomes "45%" and every space is
                    // replaced, so "45 a" becomes "45%a".
                    if (Globals.addPercentSignToValues && content.Trim().Substring(0, 1) != "-")
                    {
                        if (!content.Contains(" "))
                            content += "%";
                        else
                            content = content.Replace(" ", "%");
                    }
                    // The class is renamed by substring, so tableDataSpacing becomes
                    // tablePercSpacing and tableDataAlt becomes tablePercAlt.
                    className = className.Replace("tableData", "tablePerc").Replace("total", "totalPerc");
                }
                // Trailing markers are removed from the displayed text, since the class already
                // shows them.
                if (element.Suffix.IndexOfAny(pmstars) > -1)
                    content = content.TrimEnd(pmstars);
                // The space-to-percent step also alters the spaces inside this line-break tag, so
                // that exact tag is restored before the content is set.
                tableData.innerHTML = content.Replace("<br%style=\"mso-data-placement:%same-cell;\">", "<br style=\"mso-data-placement: same-cell;\">").Trim();
                tableData.className = className;
            }
        }


        /// <summary>
        /// Creates a new footer cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreateFooterCell(IGridElement element)
        {
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                // Footer elements not marked for display show only a non-breaking space.
                tableData.innerHTML = element.DisplayElement ? GetText(element.DisplayText) : _nbsp;
                SetColSpan(cell, element.Span);
                tableData.className = element.ElementType == ElementType.FooterHeader ? ExportClasses.TableFooterHeader : ExportClasses.FooterData;
                // Header cells after a footer in the same row use the non-alternate classes.
                _isAltHead = false;
            }
        }


        /// <summary>
        /// Creates a new page footer cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreatePageFooterCell(IGridElement element)
        {
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLTableCell cell = tableData as IHTMLTableCell;
            IHTMLDOMNode tableNode = cell as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                // Page footers always use the single Footer class, with no alternation.
                tableData.innerHTML = GetText(element.DisplayText);
                SetColSpan(cell, element.Span);
                tableData.className = ExportClasses.Footer;
            }
        }


        /// <summary>
        /// Creates a new table format cell.
        /// </summary>
        /// <param name="element">The element.</param>
        private void CreateTableFormatCell(IGridElement element)
        {
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLDOMNode tableNode = tableData as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                if (_firstFormat)
                {
                    tableData.className = ExportClasses.VarFormat;
                    _firstFormat = false;
                }
                else
                {
                    tableData.className = ExportClasses.Format;
                }
                // The text is inserted as is, without GetText, so newline tokens and spacer
                // markers are not converted.
                tableData.innerHTML = element.Text;
            }
        }

        /// <summary>
        /// Creates a new spacer cell.
        /// </summary>
        private void CreateSpacerCell()
        {
            IHTMLElement tableData = MshtmlDocument.createElement("td");
            IHTMLDOMNode tableNode = tableData as IHTMLDOMNode;
            if (tableNode != null)
            {
                (_currentRow as IHTMLDOMNode).appendChild(tableNode);
                // EndInternalTable skips cells with this class when it shares out column widths.
                tableData.className = ExportClasses.Spacer;
            }
        }


        /// <summary>
        /// Gets the text for the content.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private static string GetText(string text)
        {
            // Null or empty becomes "&nbsp;"; any occurrence of newline becomes a break tag, so "a
            // newline b" gives "a <br /> b", and "_spacer_x" gives "&nbsp;x".
            text = string.IsNullOrEmpty(text) ? _nbsp : text.Replace(_newLine, _break);
            text = text.Replace(_spacer, _nbsp);
            return text;
        }
    }


    /// <summary>
    /// Export chart strategy for HTML.
    /// </summary>
    public class HtmlChartStrategy: ChartExportStrategy
    {
        /// <summary>
        /// Adds no members of its own; it passes a new ImageChartCreator to the base strategy.
        /// </summary>
        public HtmlChartStrategy() : base(new ImageChartCreator()) {}
    }
}
