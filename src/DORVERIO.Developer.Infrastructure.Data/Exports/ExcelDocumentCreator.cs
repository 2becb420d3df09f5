/*
 * Builds an Excel workbook through COM interop from exported results. HTML table fragments are
 * saved to a temp file and imported into worksheets by web query tables, and chart data goes to a
 * separate embedded-chart sheet. An index sheet can link to every table and chart. Initialize must
 * run first to create the application, the workbook, the Index sheet and the first embedded-chart
 * sheet. NewPage then supplies table sheets, and Add, AddTable and UpdateIndexList write content
 * and record each sheet per export in _exportList. Finish builds or removes the index, and Save or
 * Show hands the workbook off and releases the COM references, while shared CurrentUsedRange
 * cursors track the next free row on each sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Services;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using System.Linq;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// One instance drives one workbook: it holds the live Excel application, workbook, current
    /// sheets and row cursors across calls, so its methods must be called in the order Initialize,
    /// NewPage/Add, Finish, then Save or Show.
    /// </summary>
    internal class ExcelDocumentCreator : DocumentExportCreator
    {
        #region Fields

        /// <summary>
        /// Row limit of an xlsx worksheet; GetPageSize reports the rows left below it and NewPage
        /// starts a fresh embedded-chart sheet once that sheet's cursor passes it.
        /// </summary>
        private const int _maxWorkSheetHeight = 1048576;
        private const string _extension = "xlsx";

        /// <summary>
        /// For each export, the worksheets it was written to, grouped by object type; GenerateIndex
        /// walks it to build the index rows and TableSheetNameForExport reads the first Table
        /// entry.
        /// </summary>
        private readonly Dictionary<IExportable, Dictionary<ExportObjectType, List<Worksheet>>> _exportList = new Dictionary<IExportable, Dictionary<ExportObjectType, List<Worksheet>>>();

        /// <summary>
        /// True once the current sheet has received a title, table or link; NewPage clears it,
        /// UpdateIndexList writes a title only while it is false, and Finish deletes the current
        /// sheet if it is still false.
        /// </summary>
        private bool _hasWritten = false;
        /// <summary>
        /// Window handle captured at start-up so Save can still message the Excel window after the
        /// application object has been quit and released.
        /// </summary>
        private int _xlApplication_hwnd;
        public Microsoft.Office.Interop.Excel.Application _xlApplication = null;
        private Workbook _xlWorkBook = null;
        private Worksheet _xlWorkSheet = null;
        private Worksheet _xlIndexSheet = null;
        private Worksheet _xlFirstWorkSheet = null;
        private Worksheet _xlEmbeddedChartSheet = null;
        /// <summary>
        /// Next free row/column on the current table sheet (default row 2, column B).
        /// </summary>
        private readonly CurrentUsedRange _currentWorkSheetRange = new CurrentUsedRange();
        /// <summary>
        /// Starts at row 4; AddTable sets it to the row just below where each imported table
        /// begins.
        /// </summary>
        private readonly CurrentUsedRange _currentReferenceRange = new CurrentUsedRange(defaultRows: 4);
        /// <summary>
        /// Next free row on the embedded-chart sheet; reset whenever a new embedded-chart sheet is
        /// created.
        /// </summary>
        private readonly CurrentUsedRange _currentEmbeddedChartRange = new CurrentUsedRange();
        private readonly ExcelPositionMapper _mapper = new ExcelPositionMapper();

        /// <summary>
        /// Post-incremented when naming, so embedded sheets are named "EmbeddedCharts 0",
        /// "EmbeddedCharts 1", and so on.
        /// </summary>
        private int _embeddedSheetCount;
        /// <summary>
        /// Holds the thread culture only for the duration of the workbook creation in Initialize;
        /// it is null otherwise.
        /// </summary>
        private System.Globalization.CultureInfo _oldCI;
        private bool _disposed = false;
        #endregion

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);

        #region public methods
        /// <summary>
        /// Sheet names already given out by AddTable's name guessing, used to add " (n)" suffixes
        /// to duplicates.
        /// </summary>
        List<string> sheetNames = new List<string>();
        /// <summary>
        /// Running table count across the whole export, shown in titles as "Table n / ...".
        /// </summary>
        int tableNr = 0;

        /// <summary>
        /// Clears stale cell positions first, then starts Excel; if creation throws, the error is
        /// logged and _xlApplication stays null, so no workbook is made and the later NewPage check
        /// on _xlWorkBook skips all sheet work.
        /// </summary>
        public override void Initialize()
        {
            _mapper.Cleanup();

            try
            {
                _xlApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
                if (_xlApplication == null)
                {
                    Logger.Instance.LogError("Unable to start Excel COM interface.");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError("Unable to start Excel COM interface.");
                Logger.Instance.LogError(ex);
            }

            if (_xlApplication != null)
            {
                _xlApplication_hwnd = _xlApplication.Hwnd;

                // Suppresses Excel prompts, which would otherwise block automated calls such as
                // Sheet.Delete and SaveAs overwriting a file.
                _xlApplication.DisplayAlerts = false;
                // BigFix #33322 - Add per BigFix recommendation "Apply FIX ID 33322 to use US number formating when creating Excel file. This is necessary so that a comma on the previous Thai(THA) locale running on Win10 will not become a separator instead of a thousand separator."
                _oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                _xlWorkBook = _xlApplication.Workbooks.Add(Missing.Value);
                // The culture is swapped only around Workbooks.Add and restored at once, so the
                // rest of this thread keeps the user's formatting.
                System.Threading.Thread.CurrentThread.CurrentCulture = _oldCI;
                _oldCI = null;
                // While more than one sheet remains, each visited sheet is deleted; once a single
                // sheet is left it becomes "Index". A workbook that starts with one sheet just has
                // that sheet renamed.
                foreach (Worksheet sheet in _xlWorkBook.Sheets)
                {
                    if (_xlWorkBook.Sheets.Count == 1)
                    {
                        _xlIndexSheet = (Worksheet)_xlWorkBook.Sheets[1];
                        _xlIndexSheet.Name = "Index";
                    }
                    else
                    {
                        sheet.Delete();
                    }
                }

                // The embedded-chart sheet must exist before the first NewPage, because table
                // sheets are inserted after it.
                NewEmbeddedSheet();
            }
        }

        /// <summary>
        /// Runs after all content is added and before Save or Show; it removes sheets that would
        /// otherwise be left empty or unwanted.
        /// </summary>
        public override void Finish()
        {
            BeforeFinishActions();

            if (_xlIndexSheet != null)
            {
                // With index generation on, the Index sheet is filled in; otherwise it is deleted
                // and released so the saved workbook has no empty Index tab.
                if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
                {
                    GenerateIndex(ExportService.Instance.CurrentSettings.ExportHeaderVarsAtIndex);
                }
                else
                {
                    _xlIndexSheet.Delete();
                    if (Marshal.IsComObject(_xlIndexSheet)) Marshal.ReleaseComObject(_xlIndexSheet);
                    _xlIndexSheet = null;
                }
            }

            if (_xlEmbeddedChartSheet != null)
            {
                // The embedded-chart sheet is always hidden, and it is removed entirely when the
                // embedded-chart setting is off.
                _xlEmbeddedChartSheet.Visible = XlSheetVisibility.xlSheetHidden;
                if (!ExportService.Instance.CurrentSettings.ExcelEmbeddedChart)
                {
                    _xlEmbeddedChartSheet.Delete();
                    if (Marshal.IsComObject(_xlEmbeddedChartSheet)) Marshal.ReleaseComObject(_xlEmbeddedChartSheet);
                }
            }

            // NewPage creates a sheet before anything is known to go on it; a last sheet that
            // never received content is removed here.
            if (!_hasWritten && _xlWorkSheet != null)
            {
                _xlWorkSheet.Delete();
                if (Marshal.IsComObject(_xlWorkSheet)) Marshal.ReleaseComObject(_xlWorkSheet);
            }
        }

        /// <summary>
        /// Saves as an Open XML workbook under the name returned by PrepareSaveLocation for the
        /// "xlsx" extension, then quits Excel. On any exception the failure is reported and logged
        /// and the method returns normally.
        /// </summary>
        public override void Save(string fileName)
        {
            try
            {
                fileName = PrepareSaveLocation(fileName, _extension);

                _xlWorkBook.SaveAs(
                    fileName,
                    XlFileFormat.xlOpenXMLWorkbook,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    XlSaveAsAccessMode.xlNoChange,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value);

                WriteSaveSuccess(EExportType.Excel, fileName);

                // Releasing and then nulling _xlApplication means a later Dispose finds nothing to
                // quit.
                if (Marshal.IsComObject(_xlWorkBook)) Marshal.ReleaseComObject(_xlWorkBook);
                if (_xlApplication != null)
                {
                    _xlApplication.Quit();
                    if (Marshal.IsComObject(_xlApplication)) Marshal.ReleaseComObject(_xlApplication);
                }
                // _xlApplication is still non-null at this point, so the message is sent whenever
                // a window handle was captured; it targets the Excel window directly after the COM
                // object is gone.
                if (_xlApplication != null && _xlApplication_hwnd != 0) SendMessage((IntPtr)_xlApplication_hwnd, 0x0010, IntPtr.Zero, IntPtr.Zero);
                _xlApplication = null;
            }
            catch (Exception ex)
            {
                WriteSaveFailure(EExportType.Excel, fileName);
                Logger.Instance.Warn("Error saving export");
                Logger.Instance.Warn(ex);
            }
        }

        /// <summary>
        /// Opens the workbook for the user instead of saving it: the Index (or, without one, the
        /// first table sheet) is activated, and Excel is made visible.
        /// </summary>
        public override void Show()
        {
            try
            {
                if (_xlIndexSheet != null)
                    _xlIndexSheet.Activate();
                else
                    _xlFirstWorkSheet?.Activate();

                // Excel seems unable to display dialog boxes when the users are on a terminal services session. This causes the application to freeze silently.
                _xlApplication.Visible = true;
                _xlApplication.UserControl = false;

                WriteOpenSuccess(EExportType.Excel, "Direct");

                // The references are released and _xlApplication is nulled so that Dispose does
                // not call Quit on the Excel instance the user is now looking at.
                if (Marshal.IsComObject(_xlWorkBook)) Marshal.ReleaseComObject(_xlWorkBook);
                if (Marshal.IsComObject(_xlApplication)) Marshal.ReleaseComObject(_xlApplication);
                _xlApplication = null;
            }
            catch (Exception ex)
            {
                WriteOpenFailure(EExportType.Excel, "Direct");

                Logger.Instance.Warn("Error opening export");
                Logger.Instance.Warn(ex);
            }
        }

        /// <summary>
        /// A collection of strings is treated as HTML table fragments and imported; a plain string
        /// only marks the sheet as written; any other result is ignored and still returns true. A
        /// null export throws before anything is touched.
        /// </summary>
        public override bool Add(object result, IExportable export)
        {
            if (export == null) throw new ArgumentNullException("export");

            bool success = true;
            var HtmlList = result as ICollection<string>;
            if (HtmlList != null)
            {
                try
                {
                    AddTable(HtmlList, export);
                    _hasWritten = true;
                }
                catch (Exception ex)
                {
                    success = false;
                    WriteIndividualFailure(EExportType.Excel, "Table", export.ShortDisplayName, "");
                    Logger.Instance.Warn("Error processing export");
                    Logger.Instance.Warn(ex);
                    success = false;
                }
            }
            else if (result is string)
            {
                _hasWritten = true;
            }

            return success;
        }

        /// <summary>
        /// Writes the title in column B of the current cursor row and advances the cursor one row.
        /// Text after the first '*' is used when present: "Q1*Age" gives "Age", and with tableNr 3
        /// gives "Table 3 / Age".
        /// </summary>
        private void AddTitle(string title, int tableNr = 0)
        {
            _hasWritten = true;
            Microsoft.Office.Interop.Excel.Range titleRange = _xlWorkSheet.get_Range("B" + CurrentWorkSheetRange.RowIndex);
            string[] splitTitle = title.Split('*');
            if (tableNr != 0)
                titleRange[1, 1] = string.Format(CultureInfo.InvariantCulture, "Table {0} / {1}", tableNr.ToString(), (splitTitle.Length > 1 ? splitTitle[1].Trim() : splitTitle[0].Trim()));
            else
                titleRange[1, 1] = (splitTitle.Length > 1 ? splitTitle[1].Trim() : splitTitle[0].Trim());
            titleRange.Font.Bold = true;
            titleRange.Font.Size = 12;
            titleRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            // Move away from using .Select().
            CurrentWorkSheetRange.RowIndex++;
        }

        /// <summary>
        /// Adds a back-to-index hyperlink only when the index will be generated; with one table per
        /// sheet it goes in A1, otherwise it goes two rows above the cursor, which after AddTitle
        /// is the row just above the title.
        /// </summary>
        private void AddIndexLink()
        {
            if (ExportService.Instance.CurrentSettings.ExportGenerateIndex)
            {
                if (ExportService.Instance.CurrentSettings.ExportSheetType == EExportSheetType.Tables_And_Charts_Separate)
                {
                    AddHyperLink(_xlWorkSheet, "A1", ResourceService.GetLabelText(ETextResource.ExportLinkBackToIndex), _xlIndexSheet.Name, "A1");
                }
                else
                {
                    if (_xlWorkSheet.UsedRange.Rows.Count == 1)
                    {
                        AddHyperLink(_xlWorkSheet, "A" + (CurrentWorkSheetRange.RowIndex - 2), ResourceService.GetLabelText(ETextResource.ExportLinkBackToIndex), _xlIndexSheet.Name, "A1");
                    }
                    else
                    {
                        AddHyperLink(_xlWorkSheet, "A" + (CurrentWorkSheetRange.RowIndex - 2), ResourceService.GetLabelText(ETextResource.ExportLinkBackToIndex), _xlIndexSheet.Name, "A1");
                    }
                }
                _hasWritten = true;
            }
        }
        /// <summary>
        /// The first call creates the initial table sheet right after the embedded-chart sheet.
        /// Later calls add a sheet only when tables and charts go on separate sheets; otherwise the
        /// current sheet is kept and just renamed. Either way the row cursor returns to its default
        /// and _hasWritten is cleared.
        /// </summary>
        public override void NewPage()
        {
            _hasWritten = false;
            if (_xlWorkBook != null)
            {
                if (_xlWorkSheet == null)
                {
                    _xlWorkSheet = (Worksheet)_xlWorkBook.Sheets.Add(After: _xlEmbeddedChartSheet);
                    _xlFirstWorkSheet = _xlWorkSheet;
                }
                else if (ExportService.Instance.CurrentSettings.ExportSheetType == EExportSheetType.Tables_And_Charts_Separate)
                {
                    _xlWorkSheet = (Worksheet)_xlWorkBook.Sheets.Add(After: _xlWorkSheet);
                }
                _xlWorkSheet.Name = GetNewSheetName();

                // The sheet must be active because FreezePanes below works on the active window;
                // freezing with C1 selected keeps columns A and B fixed while scrolling right.
                _xlWorkSheet.Activate();
                // Summary rows above details make each grouped table collapse under the title row
                // above it.
                _xlWorkSheet.Outline.SummaryRow = XlSummaryRow.xlSummaryAbove;
                _xlWorkSheet.Columns.ColumnWidth = 11;
                _xlWorkSheet.get_Range("A1").ColumnWidth = 6;
                _xlWorkSheet.get_Range("B1").ColumnWidth = 35;
                _xlWorkSheet.get_Range("C1").Select();
                // BigFix #29981 Freeze question-based columns at the index position where the question was exported.
                _xlApplication.ActiveWindow.FreezePanes = true;

                CurrentWorkSheetRange.Reset();

                // If the embedded chart sheet is out of space re-set it.
                if (CurrentEmbeddedChartRange.RowIndex > _maxWorkSheetHeight)
                {
                    NewEmbeddedSheet();
                }
            }
        }

        public override bool UsesPageSize => true;

        /// <summary>
        /// Height is the number of rows left before the sheet limit and width -1; e.g. a cursor at
        /// row 1000 gives 1047576. Once the cursor is past the limit, NewPage runs first and resets
        /// it.
        /// </summary>
        public override Size GetPageSize(int pageNumber, string maxWidth)
        {
            if (_currentWorkSheetRange.RowIndex > _maxWorkSheetHeight)
            {
                NewPage();
            }
            return new Size(-1, _maxWorkSheetHeight - _currentWorkSheetRange.RowIndex);
        }


        /// <summary>
        /// Returns the name of the first sheet recorded as a Table for this export, or an empty
        /// string when none was recorded.
        /// </summary>
        internal string TableSheetNameForExport(IExportable export)
        {
            string tableSheetName = string.Empty;
            if (_exportList.ContainsKey(export))
            {
                Dictionary<ExportObjectType, List<Worksheet>> sheetsForTable = _exportList[export];
                if (sheetsForTable.ContainsKey(ExportObjectType.Table))
                {
                    List<Worksheet> tableSheet = sheetsForTable[ExportObjectType.Table];
                    if (tableSheet != null && tableSheet.Count > 0)
                    {
                        tableSheetName = tableSheet[0].Name;
                    }
                }
            }
            return tableSheetName;
        }

        /// <summary>
        /// Imports every HTML fragment of one export. The first fragment goes on the current sheet,
        /// and each later one is preceded by NewPage. The sheet is named, titled, linked and
        /// recorded in the index list before any import.
        /// </summary>
        private void AddTable(ICollection<string> HtmlList, IExportable export)
        {
            Worksheet sheet = _xlWorkSheet;
            int index = -1;
            tableNr = tableNr + 1;
            // The first side question supplies the title, the guessed sheet name and IndexName; an
            // empty list throws here and is reported by Add.
            string sideTitle = export.GridCollection.SideQuestions[0];
            string sheetName = sheet.Name;

            #region Worksheet File Name truncation
            // Name guessing applies only with one table per sheet and the global flag set;
            // otherwise the sheet keeps the "Tables_n" name from NewPage.
            if ((ExportService.Instance.CurrentSettings.ExportSheetType == EExportSheetType.Tables_And_Charts_Separate) && (GlobalSettings.Globals.guessSheetNames))
            {
                // Remove invalid characters.
                string alteredSheetName = sideTitle.Replace("\\", "").Replace("/", "").Replace("*", "").Replace("[", "").Replace("]", "").Replace(":", "").Replace("?", "").Replace("'", "").Trim().TrimStart('.');

                // Truncate
                alteredSheetName = alteredSheetName.Substring(0, Math.Min(alteredSheetName.Length, 26));

                // Split
                index = alteredSheetName.IndexOf('.');
                // The name is cut at the first '.', or at the first space if there is no dot; a
                // cut position of 0 is ignored. For example "Q12. Age group" gives "Q12", "Gender
                // split" gives "Gender", and "Age" stays "Age".
                if (index == -1) index = alteredSheetName.IndexOf(' ');
                string newSheetName;
                if (index >= 1)
                {
                    newSheetName = alteredSheetName.Substring(0, index).Trim();
                }
                else
                {
                    newSheetName = alteredSheetName;
                }

                // Determine whether to keep the new or “truncated” sheet name, or to append a number to it.
                if (newSheetName != string.Empty)
                {
                    // A taken name gets the first free suffix: if "Q12" is used the result is "Q12
                    // (1)", then "Q12 (2)"; if all 10000 are taken, or the guess is empty, the
                    // sheet keeps its current name.
                    if (!sheetNames.Contains(newSheetName))
                    {
                        sheetName = newSheetName;
                    }
                    else
                    {
                        for (int i = 1; i <= 10000; i++)
                        {
                            string newSheetName2 = newSheetName + " (" + i + ")";
                            if (!sheetNames.Contains(newSheetName2))
                            {
                                sheetName = newSheetName2;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
            sheet.Name = sheetName;

            //BigFix #26910 - Remove the appending of "(Table)"
            export.IndexName = sideTitle.Replace("(Table)", "").Trim();
            // Title row is two below the used-row count, leaving the row in between for the index
            // link.
            CurrentWorkSheetRange.RowIndex = sheet.UsedRange.Rows.Count + 2;
            if (!sheetNames.Contains(sheetName)) sheetNames.Add(sheetName);

            AddTitle(sideTitle, tableNr);
            AddIndexLink();
            // The sheet is recorded once here, before the loop, so the index points at the sheet
            // where this export's first table sits.
            AddToIndexList(ExportObjectType.Table, export, _xlWorkSheet);

            bool first = false;

            // BigFix #31311 - Set index references the wrong locations
            int itemNr = 0;
            foreach (string html in HtmlList)
            {
                if (first)
                {
                    NewPage();
                    sheet = _xlWorkSheet;
                }

                // BigFix #31311 - Set index references the wrong locations
                if (itemNr == 0)
                {
                    // Only the first fragment sets the anchor row GenerateIndex links to: five
                    // rows below the used-row count, e.g. 20 used rows gives row 25.
                    export.ExcelRowIndex = sheet.UsedRange.Rows.Count + 5;
                }

                // Rewrites "black 1px" borders as "black thin", "||" as "/", unescapes &lt; and
                // &gt;, and drops empty bold tags followed by +, * or -.
                string tableHtml = html.Replace(": black 1px", ": black thin").Replace("||", "/").Replace("&lt;", "<").Replace("&gt;", ">").Replace("<B></B>+", "").Replace("<B></B>*", "").Replace("<B></B>-", "");

                //  BigFix #28670 - Description: Added a repetition loop in case of error.
                // The TempTable.html file can some time be opened in some other application and will lock it, preventing Exact from refreshing its content.
                // The fix is not to show any message but to retry the method again, a few times, a moment apart; then the table fails.
                int tries = 0;
                // Up to ten attempts with 500 ms pauses; the tenth failure rethrows, so the
                // longest wait before giving up is nine pauses, about 4.5 seconds.
                while (true)
                {
                    try
                    {
                        SaveToTempFile(tableHtml);
                        break;
                    }
                    catch (Exception)
                    {
                        if (++tries == 10) throw;
                        WriteIndividualFailure(EExportType.Excel, "Table", export.ShortDisplayName, "Will retry.");
                        System.Threading.Thread.Sleep(500);
                    }
                }

                // Imports TempTable.html from the user's Personal folder as a web query anchored
                // at column B of the cursor row.
                QueryTable tempTableQuery = sheet.QueryTables.Add(String.Concat(
                    "URL;file:///",
                    System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        "TempTable.html")),
                    sheet.get_Range("B" + CurrentWorkSheetRange.RowIndex));

                tempTableQuery.Name = "abc";
                tempTableQuery.FieldNames = true;
                tempTableQuery.RowNumbers = false;
                tempTableQuery.FillAdjacentFormulas = false;
                tempTableQuery.PreserveFormatting = false;
                tempTableQuery.RefreshOnFileOpen = false;
                // A foreground query makes Refresh block until the data is in the sheet, so the
                // UsedRange reads below see the imported table.
                tempTableQuery.BackgroundQuery = false;
                tempTableQuery.RefreshStyle = XlCellInsertionMode.xlInsertDeleteCells;
                tempTableQuery.SavePassword = false;
                tempTableQuery.SaveData = true;
                // Keeps the column widths set by NewPage instead of resizing to the imported
                // content.
                tempTableQuery.AdjustColumnWidth = false;
                tempTableQuery.RefreshPeriod = 0;
                tempTableQuery.WebSelectionType = XlWebSelectionType.xlEntirePage;
                tempTableQuery.WebFormatting = XlWebFormatting.xlWebFormattingAll;
                tempTableQuery.WebPreFormattedTextToColumns = true;
                tempTableQuery.WebConsecutiveDelimitersAsOne = true;
                tempTableQuery.WebSingleBlockTextImport = false;
                tempTableQuery.WebDisableDateRecognition = false;
                tempTableQuery.WebDisableRedirections = false;
                tempTableQuery.Refresh(Type.Missing);

                // Deleting the query leaves only static cells; because every query is deleted
                // right after its refresh, index 1 is the one just added.
                sheet.QueryTables[1].Delete();

                CurrentReferenceRange.RowIndex = CurrentWorkSheetRange.RowIndex + 1;
                // Groups the rows from the table's first row down to two past the used-row count,
                // so each table can be collapsed under its title.
                Microsoft.Office.Interop.Excel.Range tableRange = sheet.Rows[CurrentWorkSheetRange.RowIndex + ":" + (sheet.UsedRange.Rows.Count + 2)] as Microsoft.Office.Interop.Excel.Range;
                tableRange.Group();
                // Moves the cursor three rows past the used-row count plus the current row, e.g.
                // 40 used rows at row 5 leaves the cursor at 48.
                CurrentWorkSheetRange.UpdateCurrentUsedRange(sheet.UsedRange.Rows.Count + CurrentWorkSheetRange.RowIndex, sheet.UsedRange.Height);
                first = true;
                // BigFix #31311 - Set index references the wrong locations
                itemNr++;
            }
        }

        /// <summary>
        /// Get-or-create for the nested lists; the sheet is appended every time, so one sheet can
        /// appear several times for the same export and type.
        /// </summary>
        private void AddToIndexList(ExportObjectType type, IExportable export, Worksheet sheet)
        {
            Dictionary<ExportObjectType, List<Worksheet>> objectExportList = null;

            if (!_exportList.ContainsKey(export))
            {
                objectExportList = new Dictionary<ExportObjectType, List<Worksheet>>();
                _exportList.Add(export, objectExportList);
            }
            else
            {
                objectExportList = _exportList[export];
            }

            List<Worksheet> typeList = null;

            if (!objectExportList.ContainsKey(type))
            {
                typeList = new List<Worksheet>();
                objectExportList.Add(type, typeList);
            }
            else
            {
                typeList = objectExportList[type];
            }

            typeList.Add(sheet);
        }

        /// <summary>
        /// Records the current sheet (a table sheet or a chart sheet) for this export and type and
        /// returns it for the caller to draw on. On a sheet with nothing written yet it first adds
        /// a title, taken from side question idx or else from the export name, plus the index link.
        /// </summary>
        public Worksheet UpdateIndexList(ExportObjectType type, IExportable export, int idx)
        {
            AddToIndexList(type, export, _xlWorkSheet); // update with _xlWorkSheet - this can be the chartSheet or a normal one

            if (!_hasWritten)
            {
                if (export.GridCollection.SideQuestions.Count > idx)
                    AddTitle(export.GridCollection.SideQuestions[idx]);
                else
                    AddTitle(export.Name);
                AddIndexLink();
                _hasWritten = true;
            }

            return _xlWorkSheet;
        }

        #region embedded tables in chart sheet

        public CurrentUsedRange CurrentWorkSheetRange
        {
            get { return this._currentWorkSheetRange; }
        }

        public CurrentUsedRange CurrentReferenceRange
        {
            get { return this._currentReferenceRange; }
        }

        public CurrentUsedRange CurrentEmbeddedChartRange
        {
            get
            {
                return _currentEmbeddedChartRange;
            }
        }

        /// <summary>
        /// Only the [0,0,0,k] slots of each array are read: k=0 row, k=1 column (must be a boxed
        /// int), k=2 value, k=3 format marker. For example {5, 3, 0.42, "0%"} puts 0.42 in C5 shown
        /// as 42%; a null marker throws.
        /// </summary>
        public void AddEmbeddedTable(List<object[,,,]> cells)
        {

            string sc = "";
            foreach (object[,,,] cellValue in cells)
            {
                _xlEmbeddedChartSheet.Cells[cellValue[0, 0, 0, 0], cellValue[0, 0, 0, 1]] = cellValue[0, 0, 0, 2];
                sc = cellValue[0, 0, 0, 3].ToString();
                if (sc == "0%")
                    _xlEmbeddedChartSheet.get_Range(ColumnIndexToColumnLetter((int)cellValue[0, 0, 0, 1]) + cellValue[0, 0, 0, 0].ToString()).NumberFormat = "0%";
            }

        }
        /// <summary>
        /// Converts a 1-based column number to letters in bijective base 26. For 28, mod 1 gives
        /// 'B' and div becomes 1, then mod 0 gives 'A', so the result is "AB"; 26 gives "Z"; 0 or
        /// less gives an empty string.
        /// </summary>
        private static string ColumnIndexToColumnLetter(int colIndex)
        {
            int div = colIndex;
            string colLetter = string.Empty;
            int mod = 0;

            while (div > 0)
            {
                mod = (div - 1) % 26;
                colLetter = (char)(65 + mod) + colLetter;
                div = (div - mod) / 26;
            }
            return colLetter;
        }

        /// <summary>
        /// Writes the name at the cursor column, formats B:J of that row bold at 15 pt, then
        /// advances the cursor two rows. For example a cursor at row 2 puts the name in B2 and
        /// moves the cursor to row 4.
        /// </summary>
        public void AddEmbeddedTableName(IExportable export, int idx)
        {
            Microsoft.Office.Interop.Excel.Range tableNameRange = _xlEmbeddedChartSheet.get_Range(_xlEmbeddedChartSheet.Cells[_currentEmbeddedChartRange.RowIndex, 2], _xlEmbeddedChartSheet.Cells[_currentEmbeddedChartRange.RowIndex, 10]);
            if (export.GridCollection.SideQuestions.Count > idx)
                _xlEmbeddedChartSheet.Cells[_currentEmbeddedChartRange.RowIndex, _currentEmbeddedChartRange.ColumnIndex] = export.GridCollection.SideQuestions[idx];
            else
                _xlEmbeddedChartSheet.Cells[_currentEmbeddedChartRange.RowIndex, _currentEmbeddedChartRange.ColumnIndex] = export.Name;
            tableNameRange.Font.Bold = true;
            tableNameRange.Font.Size = 15;
            tableNameRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            // BigFix #33069 - Left-align the table name in the embedded table version of charts
            _currentEmbeddedChartRange.RowIndex += 1;
            AddTableLinkForChart(export);
            _currentEmbeddedChartRange.RowIndex += 1;
        }

        private void AddTableLinkForChart(IExportable export)
        {
        }
        #endregion

        /// <summary>
        /// Cell positions recorded here stay until ResetMapper, Initialize or Dispose clears the
        /// mapper.
        /// </summary>
        public override void AddPosition(IGridElement cell, int row, int column)
        {
            _mapper.AddPosition(cell, row, column);
        }

        public bool MapperHasCell(IGridElement cell)
        {
            return _mapper.HasCell(cell);
        }

        public Point MapperCell(IGridElement cell)
        {
            return _mapper.CellPosition(cell);
        }

        public void ResetMapper()
        {
            _mapper.Cleanup();
        }

        public Worksheet CurrentWorkSheet
        {
            get
            {
                return _xlWorkSheet;
            }
        }

        public Worksheet EmbeddedChartSheet
        {
            get
            {
                return _xlEmbeddedChartSheet;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Subtracting 2 leaves out the Index and embedded-chart sheets, so the first table sheet
        /// (three sheets in all) is "Tables_1".
        /// </summary>
        private string GetNewSheetName()
        {
            return string.Format(CultureInfo.InvariantCulture, "Tables_{0}", _xlWorkBook.Sheets.Count - 2);
        }

        private void BeforeFinishActions()
        {
        }

        /// <summary>
        /// Creates an in-workbook link with an empty address and the sub-address 'Sheet'!Cell;
        /// quoting the sheet name keeps names with spaces or dots working.
        /// </summary>
        private void AddHyperLink(Worksheet sheet, string cell, string name, string sheetName, string anchorAddress = "A1")
        {
            Microsoft.Office.Interop.Excel.Range linkCell = sheet.get_Range(cell);
            _xlWorkSheet.Hyperlinks.Add(linkCell, "", String.Format(CultureInfo.InvariantCulture, "'{0}'!" + anchorAddress, sheetName), Type.Missing, name);
        }

        /// <summary>
        /// The previous embedded-chart sheet is hidden, and deleted when embedded charts are off.
        /// Its replacement is inserted after Index, given the next counter name, and the chart
        /// cursor is reset.
        /// </summary>
        private void NewEmbeddedSheet()
        {
            if (_xlEmbeddedChartSheet != null)
            {
                _xlEmbeddedChartSheet.Visible = XlSheetVisibility.xlSheetHidden;
                if (!ExportService.Instance.CurrentSettings.ExcelEmbeddedChart)
                {
                    _xlEmbeddedChartSheet.Delete();
                    if (Marshal.IsComObject(_xlEmbeddedChartSheet)) Marshal.ReleaseComObject(_xlEmbeddedChartSheet);
                }
            }

            // The Embedded Chart sheet is placed right after the Index.
            _xlEmbeddedChartSheet = (Worksheet)_xlWorkBook.Sheets.Add(After: _xlIndexSheet);
            string sheetName = string.Format(CultureInfo.InvariantCulture, "EmbeddedCharts {0}", _embeddedSheetCount++);
            _xlEmbeddedChartSheet.Name = sheetName;
            CurrentEmbeddedChartRange.Reset();
        }
        #endregion

        /// <summary>
        /// The _disposed flag makes repeat calls no-ops. Quit is reached only if Save or Show did
        /// not already null _xlApplication.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _exportList.Clear();

                    _xlWorkBook = null;
                    _xlWorkSheet = null;
                    _xlIndexSheet = null;
                    _xlFirstWorkSheet = null;
                    _xlEmbeddedChartSheet = null;
                    _xlApplication?.Quit();
                    _xlApplication = null;

                    _mapper.Cleanup();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Mutable row/column cursor with remembered defaults; the default column 2 is column B.
        /// </summary>
        public class CurrentUsedRange
        {
            private int _rowIndex = 0;
            private int _columnIndex = 0;
            public readonly int DefaultRowIndex;
            public readonly int DefaultColumnIndex = 2;
            private float _height;

            public CurrentUsedRange()
                : this(defaultRows: 2)
            { }
            public CurrentUsedRange(int defaultRows)
            {
                // Excel rows are 1-based, so a default of zero is raised to 1; other values are
                // kept as given.
                if (defaultRows == 0)
                {
                    defaultRows = 1;
                }
                DefaultRowIndex = defaultRows;
                _rowIndex = DefaultRowIndex;
                _columnIndex = DefaultColumnIndex;
            }

            public int RowIndex
            {
                get { return this._rowIndex; }
                set { this._rowIndex = value; }
            }

            public int ColumnIndex
            {
                get { return this._columnIndex; }
                set { this._columnIndex = value; }
            }

            public float Height
            {
                get { return this._height; }
                set { this._height = value; }
            }

            public void Reset()
            {
                _rowIndex = DefaultRowIndex;
                _columnIndex = DefaultColumnIndex;
            }

            /// <summary>
            /// Replaces the row rather than adding to it: 48 used rows gives row 51. The height is
            /// read from Excel's value with invariant culture, plus 30 points.
            /// </summary>
            public void UpdateCurrentUsedRange(int usedRows, object usedHeight)
            {
                // Move away from using .Select().
                RowIndex = usedRows + 3;
                Height = (float)Convert.ToDecimal(usedHeight, CultureInfo.InvariantCulture) + 30f;
            }
        }
        /// <summary>
        /// Lays out the Index sheet: heading in B2, a legend in B4:C5, column headers on row 7, and
        /// entries from row 8. Each export gets, per object type, the sheet name, a "Type n" label
        /// and one hyperlink per side question or chart in column E. With head questions enabled, a
        /// shaded group row is inserted whenever the head questions change.
        /// </summary>
        private void GenerateIndex(bool bHeaderVarsAtIndex)
        {
            // Add Legend
            int rowIdx = 8;
            Microsoft.Office.Interop.Excel.Range cell = _xlIndexSheet.get_Range("B2");

            // Allow for better readability in the workbook index.
            cell.Font.Bold = true;
            cell.Font.Size = 15;
            cell = _xlIndexSheet.get_Range("B4");

            cell.Value2 = "+";
            cell.Interior.Color = System.Drawing.Color.FromArgb(GlobalSettings.Globals.sigPosColor.R, GlobalSettings.Globals.sigPosColor.G, GlobalSettings.Globals.sigPosColor.B);
            _xlIndexSheet.Cells[4, 3] = "Significance difference higher";
            cell = _xlIndexSheet.get_Range("B5");
            cell.Value2 = "-";
            cell.Interior.Color = System.Drawing.Color.FromArgb(GlobalSettings.Globals.sigNegColor.R, GlobalSettings.Globals.sigNegColor.G, GlobalSettings.Globals.sigNegColor.B);
            _xlIndexSheet.Cells[5, 3] = "Significance difference lower";

            // Add Headers
            _xlIndexSheet.get_Range("A" + (rowIdx - 1)).EntireRow.Font.Bold = true;
            _xlIndexSheet.Cells[(rowIdx - 1), 2] = "Sheet tab";
            _xlIndexSheet.Cells[(rowIdx - 1), 4] = "Table/Chart index";
            _xlIndexSheet.Cells[(rowIdx - 1), 5] = "Side question(s)";
            if (bHeaderVarsAtIndex)
                _xlIndexSheet.Cells[(rowIdx - 1), 6] = "Head question(s)";

            List<string> headQuestions = new List<string>();
            bool same;
            Hashtable counts = new Hashtable();

            // Fill in off sheets
            foreach (var resultCollectionKVP in _exportList)
            {
                IExportable export = resultCollectionKVP.Key;
                int index = 0;
                foreach (var andPageKVP in resultCollectionKVP.Value)
                {
                    ExportObjectType type = andPageKVP.Key;
                    if (!counts.ContainsKey(andPageKVP.Key))
                    {
                        counts.Add(andPageKVP.Key, 0);
                    }
                    // Counts are bumped once per export per type, so the third export that has
                    // tables is labelled "Table 3".
                    counts[andPageKVP.Key] = ((int)counts[andPageKVP.Key] + 1);
                    int tableIdx = -1;
                    int counter = -1;
                    int j;
                    // Links start at the anchor row AddTable stored for this export; chart links
                    // all use it unchanged.
                    int idx = export.ExcelRowIndex;
                    foreach (Worksheet sheet in andPageKVP.Value)
                    {
                        if (bHeaderVarsAtIndex)
                        {
                            same = (headQuestions.Count == export.GridCollection.HeadQuestions.Count);
                            if (same)
                            {
                                for (j = 0; j < export.GridCollection.HeadQuestions.Count; j++)
                                    if (headQuestions[j] != export.GridCollection.HeadQuestions[j])
                                    {
                                        same = false;
                                        break;
                                    }
                            }
                            // A new head-question set adds a 5-point spacer row, then a shaded,
                            // wrapped row listing the questions from column F onward.
                            if (!same)
                            {
                                headQuestions.Clear();
                                _xlIndexSheet.get_Range("A" + rowIdx).EntireRow.RowHeight = 5;
                                rowIdx = rowIdx + 1;
                                cell = _xlIndexSheet.get_Range("A" + rowIdx).EntireRow;
                                cell.Interior.Color = System.Drawing.Color.FromArgb(238, 236, 225);
                                for (j = 0; j < export.GridCollection.HeadQuestions.Count; j++)
                                {
                                    headQuestions.Add(export.GridCollection.HeadQuestions[j]);
                                    _xlIndexSheet.Cells[rowIdx, (6 + j)] = export.GridCollection.HeadQuestions[j];
                                }
                                cell.WrapText = true;
                                rowIdx = rowIdx + 1;
                            }
                        }

                        // For charts only the first chart of an export writes the sheet name and
                        // label, since index is advanced only by the chart branch.
                        if (type != ExportObjectType.Chart || index == 0)
                        {
                            _xlIndexSheet.get_Range("B" + rowIdx).Value2 = sheet.Name;
                            _xlIndexSheet.get_Range("C" + rowIdx).Value2 = ">>";
                            _xlIndexSheet.get_Range("D" + rowIdx).Value2 = String.Format(CultureInfo.InvariantCulture, "{0} {1}", type, counts[type].ToString());
                        }

                        counter++;

                        if (type == ExportObjectType.Table)
                        {
                            tableIdx++;

                            for (j = 0; j < export.GridCollection.SideQuestions.Count; j++)
                            {
                                //  BigFix #26910 - Remove the appending of "(Table)"
                                string sideQuestion = export.GridCollection.SideQuestions[j];
                                if (type != ExportObjectType.TableAndChart)
                                {
                                    ETextResource sideQuestionRes = type == ExportObjectType.Chart ? ETextResource.ExportIndexChart : ETextResource.ExportIndexTable;
                                    // The localized type label is appended in parentheses, and any
                                    // "(Table)" text is then removed.
                                    sideQuestion = String.Format(CultureInfo.InvariantCulture, "{0} ({1})", sideQuestion, ResourceService.GetLabelText(sideQuestionRes));
                                    // BigFix #31050 - Exporting to Excel appends Side question "(Table)" twice
                                    sideQuestion = sideQuestion.Replace("(Table)", "").Trim();
                                }

                                // BigFix #29981 - The hyperlinks no longer take you to the Row labels in the exported web result.
                                AddHyperLink(_xlIndexSheet, "E" + rowIdx++, sideQuestion, sheet.Name, "A" + idx);
                                // Each side question's grid occupies its row count plus three
                                // rows, e.g. an anchor of 6 and a 10-row first grid puts the
                                // second link at A19.
                                idx = idx + export.GridCollection[j].Count + 3;
                            }
                        }
                        else if (type == ExportObjectType.Chart)
                        {
                            if (andPageKVP.Value.Count == export.GridCollection.SideQuestions.Count)
                                tableIdx++;
                            else if (counter % (andPageKVP.Value.Count / export.GridCollection.SideQuestions.Count) == 0) tableIdx++;
                            // Chart titles are taken in order per export; carriage returns become
                            // spaces so the link text stays on one line.
                            string sideQuestion = export.GridCollection.ChartsTitles[index++].Replace("\r", " ");
                            AddHyperLink(_xlIndexSheet, "E" + rowIdx++, sideQuestion, sheet.Name, "A" + idx);

                        }
                    }
                }
            }

            // Add Indexing Heading
            _xlIndexSheet.Cells.ColumnWidth = 20;
            // Centers everything first; the columns that must read left to right are switched back
            // to left alignment further down.
            _xlIndexSheet.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            _xlIndexSheet.get_Range("A1").EntireColumn.ColumnWidth = 2;
            // BigFix #29981 - Tidy the exported Index page.
            _xlIndexSheet.get_Range("B1").EntireColumn.AutoFit();
            // AutoFit followed by two extra width units leaves a small margin beyond the longest
            // sheet name.
            _xlIndexSheet.get_Range("B1").EntireColumn.ColumnWidth = _xlIndexSheet.get_Range("B1").EntireColumn.ColumnWidth + 2;
            _xlIndexSheet.get_Range("C1").EntireColumn.ColumnWidth = 4;
            _xlIndexSheet.get_Range("D1").EntireColumn.AutoFit();
            _xlIndexSheet.get_Range("D1").EntireColumn.ColumnWidth = _xlIndexSheet.get_Range("D1").EntireColumn.ColumnWidth + 2;
            _xlIndexSheet.get_Range("E1").EntireColumn.ColumnWidth = 50;
            cell = _xlIndexSheet.get_Range("B2");
            cell.Value2 = ResourceService.GetLabelText(ETextResource.ExportIndex);
            cell.HorizontalAlignment = XlHAlign.xlHAlignLeft;

            _xlIndexSheet.get_Range("C4:C5").HorizontalAlignment = XlHAlign.xlHAlignLeft;
            _xlIndexSheet.get_Range("E1").EntireColumn.HorizontalAlignment = XlHAlign.xlHAlignLeft;

            _xlIndexSheet.Activate();
            // BigFix #29981 - Column A8 is the row right after the index header.
            _xlIndexSheet.get_Range("A8").Select();

            // BigFix #29981 - Freeze panes so the index header stays in view.
            _xlApplication.ActiveWindow.FreezePanes = true;
        }
    }
}
