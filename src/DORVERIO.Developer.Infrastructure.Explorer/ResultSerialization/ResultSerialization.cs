/*
 * Turns a results XML document into display structures. The constructor indents the text, reorders
 * its header and row group blocks by group type, and deserializes it once into a TableSpec. From
 * that spec it also derives the export settings, display overrides, template and per-group cell
 * counts used for validation and spans. CreateChartDataSet builds one DataTable per entry with
 * rows, whose series span all crosses, and adds one DataRow per data row and value-type group.
 * CreateGrids builds one grid per entry with header rows, statistic footers and data rows, then
 * sets collection texts and titles. The chart helpers share _seriesStart, and the grid helpers
 * rely on the header row order that AddGridTables lays down.
 */
namespace DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using DORVERIO.Developer.Common;
    using DORVERIO.Developer.Infrastructure.Common.Logging;
    using DORVERIO.Developer.Infrastructure.Data;
    using DORVERIO.Developer.Infrastructure.Data.Exports;

    /// <summary> Serialization for result data to and from populated class objects. </summary>
    /// <remarks>Certain assumptions: THERE WILL BE ONE table, where the first Entry's Header is structured for all</remarks>
    public class ResultSerializer
    {
        /// <summary>
        /// Members are cast to int to index the per-kind flag arrays isGlobalStats and IsEntryStat
        /// in CreateGrids and AddStats.
        /// </summary>
        private enum eStatsNames { SE, FI, SIGV };   // Statistic kinds, in the order of sStatsNames
        /// <summary>
        /// Starts at 1 for the row label column; the constructor adds every header cell, and the
        /// result is the span of full-width header and footer cells.
        /// </summary>
        private int _maxSpan = 1;
        /// <summary>
        /// Groups consumed so far while one chart table's series are built; AddChartTables resets
        /// it per entry, ExtendSeries advances it, and a value of 0 tells AddChartTables to create
        /// a new table rather than extend one.
        /// </summary>
        private int _seriesStart = 0;
        private readonly string _formattedXml = string.Empty;
        private readonly ITemplate _template = null;
        private readonly TableSpec _tableSpec = null;
        private readonly IExportSettings _exportSettings = new ExportSettings();
        private readonly List<string> _errors = new List<string>();
        /// <summary>
        /// Cell count of each header group of the first table's first entry, flattened in cross
        /// order; AddGridTable and AddGridData check groups and cells against it, and
        /// GetCellCountOffset locates a cross within it.
        /// </summary>
        private readonly List<int> _cellCounts;
        /// <summary>
        /// Statistic kinds that can be shown once per table or once per entry instead of under each
        /// header.
        /// </summary>
        private string[] sStatsNames = new string[] { "SE", "FI", "SIGV" };

        /// <summary>Initializes a new instance of the ResultSerializer class.</summary>
        /// <param name="xml">String containing the xml results definitions.</param>
        public ResultSerializer(string xml)
        {
            // Stays empty when the spec has no template element, in which case the template
            // service is asked for an empty name.
            string templateName = string.Empty;
            DisplayOverrides displayOverrides = null;
            // Indenting comes first because PrepareXml works on "\r\n"-separated lines and matches
            // tags at the start of each trimmed line; XmlDocument.Load throws on malformed XML
            // here, outside the error capture in Convert.
            _formattedXml = PrepareXml(FormatXml2(xml));
            // Convert returns null on failure and records the exception in Errors, so the steps
            // below check _tableSpec before using it.
            this._tableSpec = this.Convert(_formattedXml);

            if (this._tableSpec != null && _tableSpec.Tables != null)
            {
                if (_tableSpec.Tables.Export != null)
                {
                    ExportElement element = _tableSpec.Tables.Export;

                    // The default ExportSettings is replaced only when the spec carries an export
                    // element.
                    this._exportSettings = new ExportSettings(
                        element.ElementType,
                        element.Format,
                        element.File,
                        element.Index,
                        element.SheetType,
                        element.SigType);
                }

                if (_tableSpec.Tables.DisplayType != null)
                {
                    DisplayTypeElement displayType = _tableSpec.Tables.DisplayType;

                    // Overrides are held until the template is loaded, then applied to it.
                    displayOverrides = new DisplayOverrides(
                        displayType.ElementType,
                        displayType.Inline,
                        displayType.Stacked,
                        displayType.Values);
                }

                if (_tableSpec.Tables.Template != null)
                {
                    templateName = _tableSpec.Tables.Template.File;
                }
            }

            _template = TemplateService.Instance.GetTemplate(templateName, true);

            if (displayOverrides != null)
            {
                _template.AddOverrides(displayOverrides);
            }

            // Only the first table's first entry header defines the expected group layout; with no
            // tables the list stays empty and _maxSpan stays 1.
            _cellCounts = (_tableSpec != null && _tableSpec.Tables != null && _tableSpec.Tables.Tables != null && _tableSpec.Tables.Tables.Count > 0)
                ? GetGroupCellCounts(_tableSpec.Tables[0])
                : new List<int>();

            // Example: group cell counts 3, 2 and 4 make _maxSpan 1 + 9 = 10.
            foreach (int cellCount in _cellCounts)
            {
                _maxSpan += cellCount;
            }
        }

        /// <summary> Gets a sequence of formatting errors. </summary>
        public IList<string> Errors { get { return _errors; } }

        /// <summary> Gets the formatted XML string.. </summary>
        public string FormattedXml { get { return _formattedXml; } }

        /// <summary> Gets the template being used to produce the results. </summary>
        public ITemplate Template { get { return _template; } }

        /// <summary> Gets the settings for exporting the Result Serializer output. </summary>
        public IExportSettings ExportSettings { get { return _exportSettings; } }

        /// <summary>Creates all of the DataTable objects required for the chart</summary>
        /// <param name="dataSetCount">The dataset counter - used to guarantee unique names</param>
        /// <returns>Chart dataset</returns>
        public DataSet CreateChartDataSet(int dataSetCount)
        {
            // Running position across all tables; it pairs each entry that has rows with the
            // DataTable and XmlTable that AddChartTables added for that entry, in the same entry
            // order.
            int index = 0;
            DataSet returnable = new DataSet();
            returnable.Locale = CultureInfo.InvariantCulture;

            List<XmlTable> tableIndex = new List<XmlTable>();
            // Unless the build completes, the finally block disposes the partly built DataSet
            // before the exception propagates.
            bool success = false;

            try
            {
                if (this._tableSpec != null)
                {
                    // Each TableElement's chart tables are added before its entries are loaded,
                    // because loading indexes into returnable.Tables.
                    foreach (TableElement listedTable in this._tableSpec.Tables)
                    {
                        // table
                        AddChartTables(tableIndex, returnable, listedTable);

                        foreach (TableEntry entry in listedTable.Entries)
                        {
                            // Entries without rows got no chart table, so they must not advance
                            // index.
                            if (entry.Rows.Count == 0)
                                continue;

                            // BeginLoadData suspends notifications, index maintenance and
                            // constraints while the rows go in; EndLoadData restores them.
                            returnable.Tables[index].BeginLoadData();

                            // The first entry's header is passed for every entry, so all entries
                            // are read against one header layout.
                            foreach (RowElement row in entry.Rows)
                            {
                                // data
                                AddChartData(row, tableIndex[index], returnable.Tables[index], listedTable.Entries[0].Header, entry);
                            }

                            returnable.Tables[index].EndLoadData();
                            // Runs after loading because it inspects the loaded values of column
                            // 1.
                            RemoveEmptyColumns(returnable.Tables[index]);
                            index++;
                        }
                    }

                    // texts
                    this.AddResultTexts(returnable);
                }

                success = true;
            }
            finally
            {
                if (!success)
                    returnable.Dispose();
            }

            return returnable;
        }

        /// <summary>
        /// Drops column 1, the series column filled by AddChartData, when it is empty in every row.
        /// It then drops whatever sits at index 1 if it carries the default name Column1, which
        /// DataColumnCollection gives a column added with an empty name.
        /// </summary>
        private static void RemoveEmptyColumns(DataTable table)
        {
             if (table.Rows.Count > 0 && table.Columns.Count > 1)
            {
                // Counts leading rows whose column 1 is empty, stopping at the first filled one,
                // so the count equals Rows.Count only when every row is empty there. Example:
                // values "", "", "x" stop at 2 of 3 and the column stays.
                int fullTableCount = 0;

                foreach (DataRow row in table.Rows)
                {
                    if (!string.IsNullOrEmpty(row[1].ToString()))
                    {
                        break;
                    }

                    fullTableCount++;
                }

                if (fullTableCount == table.Rows.Count)
                    table.Columns.RemoveAt(1);

            }
            
            // After a removal above, index 1 holds the former column 2.
            if (table.Columns[1].ColumnName == "Column1" )
                table.Columns.Remove("Column1");
        }

        /// <summary>Creates the entire GridCollection</summary>
        /// <param name="gridCount">The grid counter - used to guarantee unique table names</param>
        /// <returns> GridCollection filled with all of the required XML data </returns>
        public GridCollection CreateGrids(int gridCount)
        {
            // Running grid position across all tables, matched to the grid AddGridTables added for
            // the same entry in the same order.
            int tableCount = 0;
            IGridRowCollection grid = null;
            GridCollection returnable = new GridCollection();
            // Per-entry map from cell keys "r{row}c{column}" to significance letters; AddStats
            // fills it through idxSIGALLAdjust and AddGridData reads it for cell suffixes.
            Hashtable sigvalList = new Hashtable();
            bool hasSIGALL = false;     // indicator whether a table has SIGALL or RKWALL definition
            
            if (this._tableSpec != null)
            {
                // Process entries of each table to prepend statistic rows into respective collection for each entry
                foreach (TableElement currentTable in this._tableSpec.Tables)
                {
                    // hasSIGALL is not reset between tables, so once any entry has a SIGALL or
                    // RKWALL statistic, that table and every later one get the letter row.
                    foreach (TableEntry entry in currentTable.Entries)
                        hasSIGALL = hasSIGALL || entry.hasStat("SIGALL") || entry.hasStat("RKWALL");  

                    // table
                    AddGridTables(returnable, currentTable, hasSIGALL);

                    // Makes sure the heading row is written only once, before the first overall
                    // statistic.
                    bool hasOverallHeader = false;
                    bool[] isGlobalStats = new bool[3] { false, false, false };         // indicates whether a global table level statistics exist
                    string statsCellText = string.Empty;
                    // A kind counts as global only when every entry of the table reports the same
                    // non-empty text for it. GetStatsOverall carries the first entry's text
                    // forward and returns empty on a mismatch or absence, which ends the scan.
                    // Example: SE texts "p<.05" and "p<.05" make SE global, but "p<.05" and
                    // "p<.01" do not.
                    for (int statIndex = 0; statIndex < sStatsNames.Length; statIndex++)             
                    {
                        isGlobalStats[statIndex] = false;
                        statsCellText = string.Empty;

                        foreach (TableEntry entry in currentTable.Entries)
                        {
                            statsCellText = GetStatsOverall(entry, statsCellText, sStatsNames[statIndex]);
                            if (statsCellText != string.Empty)
                                isGlobalStats[statIndex] = true;
                            else
                            {
                                isGlobalStats[statIndex] = false;
                                break;
                            }
                        }
                        
                        if (isGlobalStats[statIndex])
                        {
                            if (!hasOverallHeader)
                            {
                                // Table-wide footers always go on the first grid of the
                                // collection, whichever table is being processed.
                                returnable[0].AddFooter(AddStatsFooterRow("<b>Table overall conditions:</b>", string.Empty));
                                hasOverallHeader = true;
                            }

                            // Indented with &nbsp entities under the heading; the row's Type is
                            // the statistic kind.
                            returnable[0].AddFooter(AddStatsFooterRow("&nbsp&nbsp&nbsp" + statsCellText, sStatsNames[statIndex]));
                        }
                    }

                    // Row index passed to AddGridData for the sigvalList key; it keeps counting
                    // across the table's entries and skips two after each entry. Example: entries
                    // of 3 and 2 rows use 0-2 and then 5-6.
                    int tableIdx = 0;
                    foreach (TableEntry entry in currentTable.Entries)
                    {
                        // Entries without rows got no grid in AddGridTables, so they are skipped
                        // here without advancing tableCount.
                        if (entry.Rows.Count == 0)
                            continue;

                        grid = returnable[tableCount];
                        tableCount++;

                        // Cleared so each entry's cells see only the letters from its own
                        // statistics.
                        sigvalList.Clear();
                        // isKV is true when the table has several entries, which makes AddStats
                        // add a Subtable heading and indent its footers. Subtable numbers use
                        // tableCount after its increment, so they are 1-based and keep counting
                        // across tables.
                        AddStats(grid, entry, tableCount, currentTable.Entries[0].Header, sigvalList, (currentTable.Entries.Count > 1), isGlobalStats);

                        grid.InlineHeader = GetInlineHeader(currentTable);

                        // The 3-D flag tells AddGridData which header row holds the per-cross
                        // spans.
                        for (int rowIdx = 0; rowIdx < entry.Rows.Count; rowIdx++)
                            AddGridData(grid, entry.Rows[rowIdx], tableIdx++, sigvalList, (currentTable.Entries[0].Header.ThreeDimensional.Count > 0), null, false);
                        tableIdx += 2;
                    }
                }

                // texts for grid results
                this.AddResultTexts(returnable);
                // Side and head questions must exist before GetTitle joins them.
                this.AddQuestionTexts(returnable);
                // Example: gridCount 0 with head question "Age" and side question "Gender" gives
                // "1: Age * Gender"; ShortTitle first cuts each question to 8 characters.
                returnable.Title = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}: {1}",
                    gridCount + 1,
                    this.GetTitle(returnable, false));
                returnable.ShortTitle = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}: {1}",
                    gridCount + 1,
                    this.GetTitle(returnable, true));
            }

            return returnable;
        }

        /// <summary>
        /// Picks the text id used as the centre header: "n" when a non-empty "n" text exists,
        /// otherwise "nd".
        /// </summary>
        private string GetNId()
        {
            string idValue = "nd";          // Default behaviour: expect non-empty "nd"

            foreach (TextElement text in this._tableSpec.Texts)
            {
                if (text.Id == "n" && !string.IsNullOrEmpty(text.Text))
                {
                    idValue = "n";
                    break;
                }
            }
            
            return idValue;
        }

        /// <summary> Adds result texts for each table to the DataSet. </summary>
        private void AddResultTexts(DataSet dataset)
        {
            Dictionary<string, string> resultValues = new Dictionary<string, string>();
            Dictionary<string, string> resultFooters = new Dictionary<string, string>();
            string idValue = GetNId();

            foreach (TextElement text in this._tableSpec.Texts)
            {
                if (text.Id == idValue)
                {
                }
                else if (text.Id == "t")
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key, so a second "t"
                    // text raises here.
                    resultValues.Add("leftHeader", text.Text);
                }
                else if (text.Id.StartsWith("e", StringComparison.Ordinal))
                {
                    // Replace rewrites every "e" in the id, so "e1" becomes "footer1" and the
                    // footer keeps its numbering.
                    resultFooters.Add(text.Id.Replace("e", "footer"), text.Text);
                }
            }

            // One centre header per entry of the first table, keyed centreHeader0, centreHeader1
            // and so on, holding the entry text.
            for( int i = 0; i < _tableSpec.Tables[0].Entries.Count; i++ )
                 resultValues.Add("centreHeader" + i.ToString(), _tableSpec.Tables[0].Entries[i].EntryText);

            // ExtendedProperties.Add also throws if these keys are already present, so this can
            // run only once per DataSet.
            dataset.ExtendedProperties.Add(ExtendedPropertyKey.ResultValues, resultValues);
            dataset.ExtendedProperties.Add(ExtendedPropertyKey.ResultFooters, resultFooters);
        }
        
        /// <summary> Adds result texts to the GridCollection based upon the given IDs. </summary>
        /// <param name="grids"> The grids that this add result text will be added to. </param>
        private void AddResultTexts(GridCollection grids)
        {
            // Every header and footer built here spans _maxSpan, so it covers the row label column
            // and all data columns.
            GridElement element = null;
            string nId = GetNId();

            foreach (TextElement text in this._tableSpec.Texts)
            {
                if (text.Id == nId)
                {
                    // The n text becomes the centre header and the "t" text the left header, the
                    // same roles as the keys in the DataSet version.
                    element = new GridElement(text.Text, ElementType.TableHeader);
                    element.ColumnType = "centreHeader";
                    element.Span = _maxSpan;
                    element.Type = "header";
                    grids.AddHeader(element);
                }
                else if (text.Id == "t")
                {

                    element = new GridElement(text.Text, ElementType.TableHeader);
                    element.ColumnType = "leftHeader";
                    element.Span = _maxSpan;
                    element.Type = "header";
                    grids.AddHeader(element);
                }
                else if (text.Id.StartsWith("e", StringComparison.Ordinal))
                {
                    element = new GridElement(text.Text, ElementType.Footer);
                    element.ColumnType = "footer";
                    element.Span = _maxSpan;
                    // Type follows the same rewrite of "e" to "footer", e.g. "e2" gives "footer2".
                    element.Type = text.Id.Replace("e", "footer");
                    grids.AddFooter(element);
                }
            }

            // When no e-text produced a collection footer, the export service's default chart
            // footer text is added so the collection gets one.
            if (grids.Footer.Count == 0)
            {
                element = new GridElement(ExportService.Instance.DefaultSettings.DefaultChartFooterText, ElementType.Footer);
                element.ColumnType = "footer";
                element.Span = _maxSpan;
                element.Type = "footer";
                grids.AddFooter(element);
            }
        }
        
        /// <summary>
        /// Wraps one text in a single-cell footer row spanning the full table width; statsCellType
        /// becomes the cell Type and is empty for heading rows.
        /// </summary>
        private GridRow AddStatsFooterRow(string statsCellText, string statsCellType)
        {
            GridTableFooterElement footerElm = new GridTableFooterElement(statsCellText, ElementType.TableFooter);
            footerElm.ColumnType = "footer";
            footerElm.Span = _maxSpan;
            footerElm.Type = statsCellType;

            GridRow tmpRow = new GridRow();
            tmpRow.Add(footerElm);

            return tmpRow;
        }

        /// <summary>
        /// Returns the text that every StatsElement of the entry gives for the statistic kind,
        /// seeded with statsCellText so callers can compare across entries. Each element
        /// contributes its first text of that kind. If an element has none, or its text differs
        /// from the running value, the result is empty. An entry with no StatsElements returns the
        /// seed unchanged. Example: seed "" with elements giving SE "a" and "a" returns "a"; "a"
        /// and "b" return "".
        /// </summary>
        private string GetStatsOverall(TableEntry tableEntry, string statsCellText, string statsCellType)
        {
            foreach (StatsElement stats in tableEntry.Stats)
            {
                bool hasStats = false;

                foreach (TextElement text in stats.Texts)
                {
                    // Texts with neither a type nor a text are ignored.
                    if (!string.IsNullOrEmpty(text.ElementType) || !string.IsNullOrEmpty(text.Text))
                        if (text.ElementType == statsCellType)
                        {
                            // The first matching text sets the value that all later elements must
                            // repeat exactly.
                            if (statsCellText == string.Empty)
                                statsCellText = text.Text;
                            else
                                if (text.Text != statsCellText)
                                    return string.Empty;
                            hasStats = true;
                            break;
                        }
                }

                if (!hasStats)
                    return string.Empty;
            }

            return statsCellText;
        }

        /// <summary>
        /// Adds an entry's statistic footers to its grid in two passes. First, kinds that are not
        /// global but are shared by all headers of the entry get one footer each. Second, each
        /// header's own texts become footers, with kinds already shown blanked. Along the way,
        /// SIGAL2 texts fill sigvalList, SIGAL2 and RKWALL pair numbers become column letters, and
        /// RF significance levels are stored as ETA on header cells.
        /// </summary>
        private void AddStats(IGridRowCollection grid, TableEntry entry, int entryIdx, HeaderElement header0, Hashtable sigvalList, bool isKV, bool[] isGlobalStats)
        {
            GridRow stats = null;
            GridTableFooterElement f = null;
            List<GridTableFooterElement> GTFErows = new List<GridTableFooterElement>();
            string statsCellText = string.Empty;
            int idxNum = 1, tmp_j = 0, tmp_k = 0, tmp_c = 0;      // Index of headers for data refered in <SIGVALL>; j is index of header groups; "k is index of blank header groups; "c" is position of the significance level text
            double tmp_d = 0.0;
            int spanStart = 1;
            bool isKVEntryThere = false;
            bool[] IsEntryStat = new bool[3] { false, false, false };
            bool hasStats = false;

            // Footer rows for statistics that are the same over the whole entry
            for (int currEntryStatIndex = 0; currEntryStatIndex < sStatsNames.Length; currEntryStatIndex++)
            {
                // Global kinds are skipped because CreateGrids already put them on the first grid.
                if (isGlobalStats[currEntryStatIndex])
                    continue;
                
                IsEntryStat[currEntryStatIndex] = false;
                string OverallCellTxt = GetStatsOverall(entry, string.Empty, sStatsNames[currEntryStatIndex]);
                if (OverallCellTxt != string.Empty)
                {
                    // In multi-entry tables the Subtable heading is added once, before the first
                    // footer of this entry, whichever pass produces that footer.
                    if (isKV && !isKVEntryThere)
                    {
                        grid.AddFooter(AddStatsFooterRow("<b>Subtable " + entryIdx + ": </b>" + entry.EntryText, string.Empty));
                        isKVEntryThere = true;
                    }
                    grid.AddFooter(AddStatsFooterRow((isKV ? "&nbsp&nbsp&nbsp" : string.Empty) + OverallCellTxt, sStatsNames[currEntryStatIndex]));
                    IsEntryStat[currEntryStatIndex] = true;
                }
            }

            // tmp_j walks the header crosses in step with the StatsElements, so the n-th
            // StatsElement is read as belonging to the n-th cross.
            foreach (StatsElement stat in entry.Stats)
            {
                // Crosses without groups get no header element, so tmp_k counts them and is
                // subtracted when numbering headers and indexing the per-cross header row.
                // Example: crosses with 2, 0 and 3 groups are labelled Header 1 and Header 2.
                if(header0.ThreeDimensional.Count > 0 ? header0.ThreeDimensional[tmp_j].Cross.CellGroup.Count == 0 : header0.Cross[tmp_j].CellGroup.Count == 0)
                {
                    tmp_j++;
                    tmp_k++;
                    continue;
                }

                hasStats = false;

                foreach (TextElement text in stat.Texts)
                {
                    if (string.IsNullOrEmpty(text.ElementType) && string.IsNullOrEmpty(text.Text))
                        continue;
                    statsCellText = text.Text;

                    // SE, FI and SIGV texts already shown as table-wide or entry-wide footers are
                    // blanked so they are not repeated under each header.
                    if (text.ElementType == "SE")
                    {
                        if (isGlobalStats[(int)eStatsNames.SE] || IsEntryStat[(int)eStatsNames.SE])
                            statsCellText = string.Empty;
                    }
                    else if (text.ElementType == "FI")
                    {
                        if (isGlobalStats[(int)eStatsNames.FI] || IsEntryStat[(int)eStatsNames.FI])
                            statsCellText = string.Empty;
                    }
                    else if (text.ElementType == "SIGV")
                    {
                        if (isGlobalStats[(int)eStatsNames.SIGV] || IsEntryStat[(int)eStatsNames.SIGV])
                            statsCellText = string.Empty;
                    }
                    else if (text.ElementType == "SIGALL")
                    {
                        if (GlobalSettings.Globals.ifSIGALL)            // SIGALL case: making empty and let idxSIGALLAdjust to do it
                            statsCellText = string.Empty;
                    }
                    else if (text.ElementType == "SIGAL2")
                    {
                        // An empty pair list after the colon yields nothing; otherwise
                        // idxSIGALLAdjust turns the pairs into letters offset by idxNum - 1 and
                        // records them in sigvalList. The text is computed even when ifSIGALL is
                        // set, so the cell suffixes get their letters although the footer is then
                        // blanked.
                        statsCellText = (statsCellText.Substring(statsCellText.IndexOf(":") + 1).Trim() == string.Empty ? string.Empty : idxSIGALLAdjust(statsCellText, idxNum - 1, sigvalList));
                        if (GlobalSettings.Globals.ifSIGALL)            // SIGALL case: making empty and let idxSIGALLAdjust to do it
                            statsCellText = string.Empty;
                    }
                    else if (text.ElementType == "RKWALL")
                    {
                        // RKWALL pairs get the same letter conversion but record nothing in
                        // sigvalList.
                        statsCellText = (statsCellText.Substring(statsCellText.IndexOf(":") + 1).Trim() == string.Empty ? string.Empty : idxRKWALLAdjust(statsCellText, idxNum - 1));
                    }
                    else if (text.ElementType == "RF")
                    {
                        // RF texts carry a number after "Sign.Level:"; adding 12 skips that
                        // 11-character label and one more character before parsing with the
                        // invariant culture. Any failure in this block is swallowed, and the RF
                        // text is still emitted as a footer below.
                        tmp_c = statsCellText.IndexOf("Sign.Level:");
                        try
                        {
                            tmp_d = double.Parse(statsCellText.Substring(tmp_c + 12), CultureInfo.InvariantCulture);
                            // The level is stored as ETA on this cross's element of the per-cross
                            // header row (row 0, or row 2 for 3-D tables); index tmp_j + 1 - tmp_k
                            // steps over the leading blank cell and the groupless crosses.
                            grid.Header[header0.ThreeDimensional.Count > 0 ? 2 : 0][tmp_j + 1 - tmp_k].ETA = tmp_d;
                            // When the entry has no header of its own, the level is also set on
                            // each cell of the last header row that this cross spans, and
                            // spanStart moves past them. Example: spans 3 then 2 cover columns
                            // 1-3, then 4-5.
                            if (entry.Header == null)
                            {
                                for (int tmp_l = spanStart; tmp_l < spanStart + grid.Header[header0.ThreeDimensional.Count > 0 ? 2 : 0][tmp_j + 1 - tmp_k].Span; tmp_l++)
                                    grid.Header[grid.Header.Count - 1][tmp_l].ETA = tmp_d;
                                spanStart += grid.Header[header0.ThreeDimensional.Count > 0 ? 2 : 0][tmp_j + 1 - tmp_k].Span;
                            }
                        }
                        catch { ; }
                    }

                    if (statsCellText != string.Empty)
                    {
                        // The first footer of a header shows a bold "Header n:" label; later ones
                        // repeat the label in white font so their texts line up under the first.
                        if (!hasStats)
                            f = new GridTableFooterElement("<b>" + (isKV ? "&nbsp&nbsp&nbsp" : string.Empty) + "Header " + (tmp_j + 1 - tmp_k) + ": </b>" + statsCellText, ElementType.TableFooter);
                        else f = new GridTableFooterElement("<b><font color=\"white\">" + (isKV ? "&nbsp&nbsp&nbsp" : string.Empty) + "Header " + (tmp_j + 1 - tmp_k) + ": <font color=\"black\"></b>" + statsCellText, ElementType.TableFooter);
                        f.ColumnType = "footer";
                        f.Span = _maxSpan;
                        f.Type = (text.ElementType ?? string.Empty);

                        if (isKV && !isKVEntryThere)
                        {
                            grid.AddFooter(AddStatsFooterRow("<b>Subtable " + entryIdx + ": </b>" + entry.EntryText, string.Empty));
                            isKVEntryThere = true;
                        }
                        stats = new GridRow();
                        stats.Add(f);
                        grid.AddFooter(stats);
                        hasStats = true;
                    }
                }

                // idxNum advances by the cross's group count, minus one when hasPH() reports a ph
                // group. This matches how AddGridTables advances idxSIGVALL, so footer letters and
                // letter-row letters agree. Example: crosses of 3 groups (one ph) and 2 groups
                // give offsets 0 and 2.
                idxNum += (header0.ThreeDimensional.Count > 0 ? (header0.ThreeDimensional[tmp_j].Cross.hasPH() ? header0.ThreeDimensional[tmp_j].Cross.CellGroup.Count - 1 : header0.ThreeDimensional[tmp_j].Cross.CellGroup.Count) : (header0.Cross[tmp_j].hasPH() ? header0.Cross[tmp_j].CellGroup.Count - 1 : header0.Cross[tmp_j].CellGroup.Count));
                tmp_j++;
            }
        }
        
        /// <summary>
        /// Parses "Row N: a-b, c-d" into column letters. For each pair, the second column's letter
        /// in upper case goes under the first column's key, and the first column's letter in lower
        /// case goes under the second's. Example: "Row 2: 1-2, 1-3" with begIdx 3 returns "Row 2:
        /// D-E, D-F" and sets r1c4 to "E.F", r1c5 to "d" and r1c6 to "d".
        /// </summary>
        private string idxSIGALLAdjust(string rowSig, int begIdx, Hashtable sigvalList)
        {
            string retSIGALL = string.Empty, retPairs;
            string pairs = rowSig.Substring(rowSig.IndexOf(":") + 1).Trim();       // 1-2, 4-5, 7-8; shaped list
            string rowIdx = rowSig.Substring(0, rowSig.IndexOf(":")).Trim();       // Row 1 Average, Mean, Age:, shaped value
            // The part before the colon must be "Row " followed by a number, or Int32.Parse
            // throws; the key row is zero-based.
            int tableRowIdx = Int32.Parse(rowIdx.Replace("Row ", ""))-1;
            string key = string.Empty;

            // Int32.Parse accepts the leading and trailing spaces left on each piece after
            // Split(',').
            string[] sigList = pairs.Split(',');        // [1-2], [4-5], [7-8]] keyed by Row\d+
            for (int i = 0; i < sigList.Length; i++)
            {
                int pt = sigList[i].IndexOf("-");
                int onePos = Int32.Parse(sigList[i].Substring(0, pt)) + begIdx;
                int twoPos = Int32.Parse(sigList[i].Substring(pt + 1)) + begIdx;

                if (retSIGALL != string.Empty)
                    retSIGALL += ", ";
                retSIGALL = retSIGALL + string.Format(CultureInfo.InvariantCulture, "{0}-{1}", IntToExcelColumn(onePos), IntToExcelColumn(twoPos));
                key = string.Format(CultureInfo.InvariantCulture, "r{0}c{1}", tableRowIdx.ToString(), onePos.ToString());
                // Several pairs on one column are joined with dots, as in "E.F".
                if (!sigvalList.ContainsKey(key))
                    sigvalList.Add(key, IntToExcelColumn(twoPos));
                else
                    sigvalList[key] = sigvalList[key] + "." + IntToExcelColumn(twoPos);

                key = string.Format(CultureInfo.InvariantCulture, "r{0}c{1}", tableRowIdx.ToString(), twoPos.ToString());
                if (!sigvalList.ContainsKey(key))
                    sigvalList.Add(key, IntToExcelColumn(onePos).ToLower());
                else
                    sigvalList[key] = sigvalList[key] + "." + IntToExcelColumn(onePos).ToLower();
            }

            // The text up to and including the colon is kept, followed by the converted list.
            retPairs = rowSig.Substring(0, rowSig.IndexOf(":") + 1) + " " + retSIGALL;

            return retPairs;
        }
        
        /// <summary>
        /// Same pair-to-letter conversion as idxSIGALLAdjust, without reading the row number or
        /// touching sigvalList; e.g. "Row 1: 1-2" with begIdx 0 gives "Row 1: A-B".
        /// </summary>
        private string idxRKWALLAdjust(string rowSig, int begIdx)
        {
            string retRKWALL = string.Empty, retPairs;
            string pairs = rowSig.Substring(rowSig.IndexOf(":") + 1).Trim();       // 1-2, 4-5, 7-8; shaped list
            
            string[] rkwList = pairs.Split(',');        // [1-2], [4-5], [7-8]] keyed by Row\d+
            for (int i = 0; i < rkwList.Length; i++)
            {
                int pt = rkwList[i].IndexOf("-");
                int onePos = Int32.Parse(rkwList[i].Substring(0, pt)) + begIdx;
                int twoPos = Int32.Parse(rkwList[i].Substring(pt + 1)) + begIdx;

                if (retRKWALL != string.Empty)
                    retRKWALL += ", ";
                retRKWALL = retRKWALL + string.Format(CultureInfo.InvariantCulture, "{0}-{1}", IntToExcelColumn(onePos), IntToExcelColumn(twoPos));
            }

            retPairs = rowSig.Substring(0, rowSig.IndexOf(":") + 1) + " " + retRKWALL;

            return retPairs;
        }
        
        private static bool IsSameSigDiff(List<string> lastSigDiff, List<string> currentSigDiff)
        {
            bool isSame = false;

            if (lastSigDiff != null && lastSigDiff.Count == currentSigDiff.Count)
            {
                foreach (string x in lastSigDiff)
                {
                    if (currentSigDiff.Contains(x))
                        isSame = true;
                    else
                    {
                        isSame = false;
                        break;
                    }
                }
            }
            
            return isSame;
        }

        /// <summary> Add question texts for each table to the GridCollection </summary>
        private void AddQuestionTexts(GridCollection grids)
        {
            // Side questions come from each entry of the first table and head questions from its
            // first entry's header; empty texts become the placeholder "table label not defined".
            HeaderElement header = this._tableSpec.Tables[0].Entries[0].Header;

            foreach (TableEntry entry in this._tableSpec.Tables[0].Entries)
                if (!string.IsNullOrEmpty(entry.EntryText))
                    grids.AddSideQuestion( PrepareString(entry.EntryText, false, false));
                else
                    grids.AddSideQuestion("table label not defined");

            // A 3-D header gives a single head question joining the 3-D text and the first 3-D
            // cross's text as "x * y", or whichever of the two is non-empty.
            if (header.ThreeDimensional.Count > 0)
            {
                string x = header.Text3DText;
                string y = header.ThreeDimensional[0].Cross.CrossText;

                if (string.IsNullOrEmpty(x))
                    grids.AddHeadQuestion(y);
                else if (string.IsNullOrEmpty(y))
                    grids.AddHeadQuestion(x);
                else
                    grids.AddHeadQuestion(string.Format(CultureInfo.InvariantCulture, "{0} * {1}", x, y));
            }
            else
            {
                foreach (CrossElement cross in header.Cross)
                {
                    if (!string.IsNullOrEmpty(cross.CrossText))
                        grids.AddHeadQuestion( PrepareString(cross.CrossText, false, false));
                    else
                        grids.AddHeadQuestion("table label not defined");
                }
            }
        }

        /// <summary>
        /// Joins side questions and head questions with " &amp; ", optionally cutting each to 8
        /// characters, and returns "head * side", or whichever side is non-empty. Example with
        /// isShort: head "AgeGroupBands" and sides "Gender" and "Region" give "AgeGroup * Gender
        /// &amp; Region".
        /// </summary>
        private string GetTitle(GridCollection grids, bool isShort)
        {
            string returnable = string.Empty;
            string q1 = string.Empty;
            string q2 = string.Empty;
            HeaderElement header = this._tableSpec.Tables[0].Entries[0].Header;

            if (grids.SideQuestions.Count > 0)
            {
                q1 = PrepareString(grids.SideQuestions[0], isShort, false);
                for (int i = 1; i < grids.SideQuestions.Count; i++)
                {
                    q1 += PrepareString(grids.SideQuestions[i], isShort, true);
                }
            }

            if (grids.HeadQuestions.Count > 0)
            {
                q2 = PrepareString(grids.HeadQuestions[0], isShort, false);
                for (int i = 1; i < grids.HeadQuestions.Count; i++)
                {
                    q2 += PrepareString(grids.HeadQuestions[i], isShort, true);
                }
            }

            if (string.IsNullOrEmpty(q1))
                returnable = q2;
            else if (string.IsNullOrEmpty(q2))
                returnable = q1;
            else
                returnable = string.Format(CultureInfo.InvariantCulture, "{0} * {1}", q2, q1);

            if (returnable.Length > 50000)
            {
                returnable = returnable.Substring(0, 50000);
            }

            return returnable;
        }

        /// <summary>
        /// Keeps at most the first 8 characters; null and empty input pass through unchanged.
        /// </summary>
        private static string TruncateString(string input)
        {
            string returnable = input;

            if (!string.IsNullOrEmpty(returnable))
                returnable = returnable.Substring(0, Math.Min(8, returnable.Length));

            return returnable;
        }

        /// <summary>
        /// Optionally truncates non-empty input and prefixes it with " &amp; "; null or empty input
        /// gives an empty string with no prefix, so empty questions add nothing to a joined title.
        /// </summary>
        private static string PrepareString(string input, bool isShort, bool addAmp)
        {
            string returnable = input;

            if (!string.IsNullOrEmpty(returnable))
                returnable = (addAmp ? " & " : string.Empty) + (isShort ? TruncateString(returnable) : returnable);

            return returnable == null ? string.Empty : returnable;
        }

        /// <summary>
        /// Concatenates the cell texts of the first group of the first cross, each followed by the
        /// literal marker "newline"; e.g. cells "N" and "%" give "Nnewline%newline".
        /// </summary>
        private static string GetInlineHeader(TableElement table)
        {
            string inlineHeader = string.Empty;
            List<CellElement> cellList = null;

            if (table.Entries[0].Header.ThreeDimensional.Count > 0)
                cellList = table.Entries[0].Header.ThreeDimensional[0].Cross.CellGroup[0].Cells;
            else
                cellList = table.Entries[0].Header.Cross[0].CellGroup[0].Cells;

            foreach (CellElement cell in cellList)
                inlineHeader = inlineHeader + cell.Text + "newline";

            return inlineHeader;
        }

        /// <summary>
        /// Flattens the cell count of every group of every cross, using the 3-D crosses when
        /// present, into one list in header order. Example: crosses with groups of 3 and 2 cells,
        /// then 4 cells, give [3, 2, 4].
        /// </summary>
        private static List<int> GetGroupCellCounts(TableElement table)
        {
            List<int> cellCounts = new List<int>();
            if (table.Entries[0].Header.ThreeDimensional.Count > 0)
            {
                foreach (ThreeDimensionalElement cross3D in table.Entries[0].Header.ThreeDimensional)
                {
                    foreach (CellGroup group in cross3D.Cross.CellGroup)
                    {
                        cellCounts.Add(group.Cells.Count);
                    }
                }
            }
            else
            {
                foreach (CrossElement cross in table.Entries[0].Header.Cross)
                {
                    foreach (CellGroup group in cross.CellGroup)
                    {
                        cellCounts.Add(group.Cells.Count);
                    }
                }
            }

            return cellCounts;
        }

        /// <summary> De-Serialize XML into the TableSpec Model. </summary> 
        private TableSpec Convert(string xml)
        {
            // Deserialization failures are caught: the result is null, and the exception text plus
            // a summary line are added to Errors.
            TableSpec returnable = null;

            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    var xmlSerializer = new XmlSerializer(typeof(TableSpec));
                    returnable = xmlSerializer.Deserialize(reader) as TableSpec;
                }
            }
            catch (Exception ex)
            {
                _errors.Add(ex.ToString());
                _errors.Add("Error deserialising XML output");
            }

            return returnable;
        }

        /// <summary> Serialize the given TableSpec into MTD format. </summary> 
        private string FormatXml()
        {
            StringBuilder builder = new StringBuilder();
            using (TextWriter writer = new StringWriter(builder, CultureInfo.InvariantCulture))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(TableSpec));
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add("", "");
                serializer.Serialize(writer, _tableSpec, namespaces);
            }

            return builder.ToString();
        }
        /// <summary> Indented formatting of MTD. </summary> 
        private string FormatXml2(string srcXML)
        {
            // With XmlResolver set to null, the document resolves no external resources such as a
            // DTD while loading; it is then saved back out indented.
            System.Xml.XmlDocument sourceXML = new System.Xml.XmlDocument();
            sourceXML.XmlResolver = null;
            sourceXML.Load(new StringReader(srcXML));
            StringBuilder sb = new StringBuilder();
            using (System.Xml.XmlTextWriter formattedXML = new System.Xml.XmlTextWriter(new StringWriter(sb)))
            {
                formattedXML.Formatting = System.Xml.Formatting.Indented;
                sourceXML.Save(formattedXML);
            }

            return sb.ToString(); 
        }
        
        /// <summary> Rearrange the order of cross table subtables to cross by entry first order. </summary> 
        private string PrepareXml(string srcXml)
        {
            // Reorders group blocks so that within each cross the header groups appear by type
            // (uw, pb, ph, then all others), and each row's groups follow the same new order.
            // Header <g type=...> blocks are held in per-type buckets and emitted at </cross>, and
            // their type and cross are recorded in orderList in their original order. Untyped <g>
            // blocks inside a row are matched by position to orderList and emitted at </row>,
            // cross by cross in the same type order. Every other line is copied as it is.
            string tmp = string.Empty; 
            string[] groupCodes = { "uw", "pb", "ph", "cat" };  // index 3 is for common <g> group which is pure category group
            string[] grpIdxList = new string[groupCodes.Length];
            int grpCode = 0;
            List<string> orderList = new List<string>();
            int currCrossIdx = 0, l = 0;
            Hashtable rowSigList = new Hashtable();  // Row groups collected per group type and cross, emitted in header order
            string s, grpItem;
            int fromI;
            // The scan works on "\r\n"-separated lines, and every emitted line is followed by
            // "\r\n".
            List<string> lines = srcXml.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList(); 

            for (int i = 0; i < lines.Count; i++)
            {
                s = lines[i].TrimStart(new char[] { ' ' });
                if (s.StartsWith("<header level"))
                {
                    tmp += lines[i] + "\r\n";
                    // Cross numbering restarts at each header, so the codes in orderList are
                    // 1-based per header.
                    currCrossIdx = 0;
                }
                else if (s.StartsWith("<cross horvar"))
                {
                    tmp += lines[i] + "\r\n";
                    for (int k = 0; k < grpIdxList.Length; k++)
                       grpIdxList[k] = string.Empty;
                    // Buckets are cleared per cross, so each </cross> emits only its own groups.
                    currCrossIdx++;
                }
                else if (s.StartsWith("</cross>"))
                {
                    for (int k = 0; k < grpIdxList.Length; k++)
                        if (grpIdxList[k] != string.Empty)
                            tmp += grpIdxList[k];
                    tmp += lines[i] + "\r\n";
                }
                else if (s.StartsWith("<g type"))
                {
                    // The whole block, up to the line that is exactly "</g>" after trimming, is
                    // gathered, and the loop resumes after it.
                    grpItem = lines[i] + "\r\n";
                    fromI = i + 1;
                    while (lines[fromI].TrimStart(new char[] { ' ' }) != "</g>")
                        grpItem += lines[fromI++] + "\r\n";
                    grpItem += lines[fromI] + "\r\n";
                    i = fromI;

                    if (s.StartsWith("<g type=\"uw\">"))
                        grpCode = 0;
                    else if (s.StartsWith("<g type=\"pb\">"))
                        grpCode = 1;
                    else if (s.StartsWith("<g type=\"ph\">"))
                        grpCode = 2;
                    else
                        grpCode = 3;
                    grpIdxList[grpCode] += grpItem;

                    // Example: a cross holding a cat group then a ph group records "cat1", "ph1"
                    // and is written back ph first; a row's first <g> then lands under "cat1" and
                    // its second under "ph1", so the row is written ph first too. orderList is
                    // never cleared, so it accumulates the groups of every header while each row
                    // restarts its lookup at position 0.
                    orderList.Add(groupCodes[grpCode] + currCrossIdx);
                }
                else if (s.StartsWith("<row type"))
                {
                    tmp += lines[i] + "\r\n";
                    l = 0;
                    // Each row starts with empty buckets and at the first recorded group code.
                    rowSigList.Clear();
                }
                else if (s.StartsWith("</row>"))
                {
                    // Emitted for crosses 1 to currCrossIdx of the most recent header, each in uw,
                    // pb, ph, other order.
                    for (int j = 1; j <= currCrossIdx; j++)
                    {
                        for (int k = 0; k < grpIdxList.Length; k++)
                            if (rowSigList.ContainsKey(groupCodes[k]+j))
                                tmp += rowSigList[groupCodes[k]+j];
                    }
                    tmp += lines[i] + "\r\n";
                }
                else if (s.StartsWith("<g>"))
                {
                    grpItem = lines[i]+"\r\n";
                    fromI = i+1;
                    while (lines[fromI].TrimStart(new char[] { ' ' }) != "</g>")
                        grpItem += lines[fromI++]+"\r\n";
                    grpItem += lines[fromI]+"\r\n";
                    i = fromI;

                    // The l-th group of the row is filed under the code of the l-th recorded
                    // header group, after any earlier block with the same code.
                    if (rowSigList.ContainsKey(orderList[l]))
                        rowSigList[orderList[l]] += grpItem;
                    else
                        rowSigList[orderList[l]] = grpItem;
                    l++;
                }
                else
                    tmp += lines[i] + "\r\n";
            }

            return tmp;
        }

        /// <summary> Adds tables information to each xmltable for the chart. </summary> 
        private void AddChartTables(List<XmlTable> tables, DataSet dataset, TableElement currentTable)
        {
            // Builds one chart table per entry that has rows, all from the first entry's header.
            // The first cross with groups creates the DataTable and XmlTable, and every later
            // cross only extends that table's series. _seriesStart is reset per entry and stays 0
            // until a cross with groups has been seen, which selects the creating call.
            HeaderElement header = currentTable.Entries[0].Header;

            if (currentTable != null)
            {
                // table
                foreach (TableEntry entry in currentTable.Entries) {
                    if (entry.Rows.Count > 0) {
                        _seriesStart = 0;
                        if (header.Cross.Count > 0) {
                            foreach (CrossElement cross in header.Cross) {
                                if (_seriesStart == 0)
                                    AddChartTable(tables, dataset, cross, entry);
                                else
                                    ExtendSeries(tables[tables.Count - 1], cross, string.Empty);
                            }
                        } else if (header.ThreeDimensional.Count > 0) {
                            foreach (ThreeDimensionalElement cross in header.ThreeDimensional) {
                                if (_seriesStart == 0)
                                    AddChartTable(tables, dataset, cross.Cross, entry, " * " + cross.ThreeDText);
                                else
                                    ExtendSeries(tables[tables.Count - 1], cross.Cross, cross.ThreeDText);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one series per value-type group of the cross, recording its cross text, group
        /// text and, when present, its 3-D text with any leading " * " removed. _seriesStart
        /// advances for every group, value type or not, and SeriesWidth ends as the number of
        /// series.
        /// </summary>
        private void ExtendSeries(XmlTable table, CrossElement cross, string threeDText)
        {
            string text = threeDText.StartsWith(" * ", StringComparison.Ordinal) ? threeDText.Substring(3) : threeDText;
            foreach (CellGroup group in cross.CellGroup) {
                if (IsValueType(group)) {
                    table.CrossValues.Add(cross.CrossText);
                    table.SeriesValues.Add(group.GroupText);
                    if (!string.IsNullOrEmpty(text))
                        table.ThreeDValues.Add(text);
                }
                _seriesStart++;
            }
            table.SeriesWidth = table.SeriesValues.Count;
        }

        /// <summary>
        /// Two-dimensional case: the table name gets no third-dimension suffix.
        /// </summary>
        private void AddChartTable(List<XmlTable> tables, DataSet dataset, CrossElement cross, TableEntry entry)
        {
            AddChartTable(tables, dataset, cross, entry, string.Empty);
        }

        private void AddChartTable(List<XmlTable> tables, DataSet dataset, CrossElement cross, TableEntry entry, string thirdDimension)
        {
            // Example: with 2 tables already in the DataSet, entry "Gender", cross "Age" and 3-D
            // text " * Region" give "2: Gender * Age * Region"; the count prefix keeps names
            // distinct within the DataSet.
            string tableName = string.Format(
                CultureInfo.InvariantCulture,
                "{0}: {1} * {2}{3}",
                dataset.Tables.Count,
                entry.EntryText,
                cross.CrossText,
                thirdDimension);

            if (cross.CellGroup.Count > 0) {
                XmlTable xmlTable = new XmlTable();
                DataTable table = new DataTable(tableName);

                try {
                    table.Locale = CultureInfo.InvariantCulture;
                    // SeriesStart is 0 here, because this method is reached only while
                    // _seriesStart is 0; ExtendSeries then advances _seriesStart for the later
                    // crosses.
                    xmlTable.SeriesStart = _seriesStart;

                    ExtendSeries(xmlTable, cross, thirdDimension);
                    table.Columns.Add(new DataColumn(entry.EntryText, typeof(string)));
                    string crossText = cross.CrossText;
                    // DataTable column names must be unique, so a cross named like the entry gets
                    // a "Crossed " prefix.
                    if (entry.EntryText == cross.CrossText)
                        crossText = "Crossed " + cross.CrossText;
                    table.Columns.Add(new DataColumn(crossText, typeof(string)));

                    DataColumn column = null;
                    // One double column per cell of the first group, named by cell type, with the
                    // cell text kept as the ColumnValue property; the column is disposed only if
                    // adding it fails.
                    foreach (CellElement groupCell in cross.CellGroup[0].Cells) {
                        column = new DataColumn(groupCell.CellType, typeof(double));
                        try {
                            column.ExtendedProperties.Add(ExtendedPropertyKey.ColumnValue, groupCell.Text);
                            table.Columns.Add(column);
                            column = null;
                        } finally {
                            if (column != null)
                                column.Dispose();
                        }
                    }

                    // headname and sidename receive each row's cross text and entry text in
                    // AddChartData.
                    table.Columns.Add(new DataColumn("headname", typeof(string)));
                    table.Columns.Add(new DataColumn("sidename", typeof(string)));

                    table.ExtendedProperties.Add(ExtendedPropertyKey.IsSideSwitched, true);
                    table.ExtendedProperties.Add(ExtendedPropertyKey.CrossName, string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} * {1}",
                        entry.EntryText,
                        cross.CrossText));

                    dataset.Tables.Add(table);
                    table = null; // Pass table ownership
                } finally {
                    if (table != null)
                        table.Dispose();
                }

                // The XmlTable list stays in step with the DataTables added above; a cross with no
                // groups adds neither and only writes a log line.
                tables.Add(xmlTable);
            } else {
                string message = string.Format(CultureInfo.InvariantCulture, "Empty group encountered in '{0}'", tableName);
                ScreenLogger.Instance.Write(message);
            }
        }

        /// <summary>
        /// Adds one DataRow per value-type group of a value-type row: row text, series label, the
        /// group's cell values as doubles, then cross text and entry text. Which groups are value
        /// types is read from the header, flattened over all crosses. Example: groups A, B and C
        /// where only A and C are value types add two rows, labelled with the first and second
        /// series and filled from A and C.
        /// </summary>
        private static void AddChartData(RowElement row, XmlTable table, DataTable dataTable, HeaderElement header, TableEntry entry)
        {
            int index = 0;
            int valueIndex = 0;
            string series = string.Empty;
            double doublevalue = 0;
            DataRow dataRow = null;
            List<CellGroup> groups = row.CellGroup;
            int groupCellIndex = 0;
            bool[] valueTypeCells = new bool[row.CellGroup.Count];

            if (header.Cross.Count > 0) {
                foreach (CrossElement cross in header.Cross) {
                    foreach (CellGroup group in cross.CellGroup)
                        valueTypeCells[groupCellIndex++] = IsValueType(group);
                }
            } else {
                foreach (ThreeDimensionalElement cross in header.ThreeDimensional) {
                    foreach (CellGroup group in cross.Cross.CellGroup)
                        valueTypeCells[groupCellIndex++] = IsValueType(group);
                }
            }

            // The row's groups are read by position against the header groups recorded in
            // valueTypeCells.
            for (int i = 0; i < groups.Count; i++) {
                if (valueTypeCells[i]) {
                    index = 0;

                    if (IsValueType(row)) {
                        dataRow = dataTable.NewRow();
                        dataRow[index++] = row.RowText;

                        // valueIndex counts rows added, so it walks SeriesValues, ThreeDValues and
                        // CrossValues in the order ExtendSeries filled them.
                        if (table.SeriesValues.Count > valueIndex) {
                            if (table.ThreeDValues.Count > 0) {
                                // With 3-D values the label is "series - 3-D text".
                                series = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", table.SeriesValues[valueIndex], table.ThreeDValues[valueIndex]);
                            } else {
                                series = table.SeriesValues[valueIndex];
                            }
                            dataRow[index++] = series;

                            // Cells come from the row's group at i + SeriesStart; values that
                            // don't parse with any number style and the invariant culture are
                            // stored as 0.
                            foreach (CellElement cell in groups[i + table.SeriesStart].Cells) {
                                doublevalue = 0;
                                double.TryParse(cell.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out doublevalue);
                                dataRow[index++] = doublevalue;
                            }

                            dataRow[index++] = table.CrossValues[valueIndex];
                            dataRow[index++] = entry.EntryText;
                            valueIndex++;
                            dataTable.Rows.Add(dataRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the text equals the name of any AttributeValueType member, ignoring case.
        /// </summary>
        private static bool IsValueType(string sourceType)
        {
            bool returnable = false;
            string[] types = Enum.GetNames(typeof(AttributeValueType));

            foreach (string type in types) {
                if (sourceType.Equals(type, StringComparison.OrdinalIgnoreCase)) {
                    returnable = true;
                    break;
                }
            }

            return returnable;
        }

        private static bool IsValueType(CellGroup cellGroup)
        {
            return IsValueType(cellGroup.GroupType);
        }

        private static bool IsValueType(RowElement row)
        {
            return IsValueType(row.RowType);
        }

        /// <summary> Adds a grid table with its header rows for each entry. </summary> 
        private void AddGridTables(GridCollection grids, TableElement tableElement, bool hasSIGALL)
        {
            // Adds one grid per entry with rows, with header rows built from the first entry's
            // header. Rows are added in this order: the per-cross row (for 3-D: a 3-D title row, a
            // 3-D text row and a cross text row), the group row, the optional letter row, then the
            // column label row. AddStats and AddGridData depend on this order: they read row 0 or
            // 2 for per-cross spans and the last row for column types.
            string question = string.Empty;
            IGridRowCollection workingTable = null;
            HeaderElement header = tableElement.Entries[0].Header;
            GridRow topGroup = null;
            GridRow bottomGroup = null;
            GridRow columns = null;
            GridRow crossHeader = null;
            GridRow lowerHeader = null;        // Lower header row of a 3-d table
            GridElement element = null;
            int idxSIGVALL = 0;

            foreach (TableEntry entry in tableElement.Entries) {
                if (entry.Rows.Count > 0) 
                {
                    workingTable = new Grid(entry.EntryText);

                    // Group row
                    topGroup = new GridRow();
                    topGroup.Type = "groups";
                    // Every header row starts with one cell for the row label column, so data
                    // columns start at index 1.
                    topGroup.Add(GridElement.CreateBlank(ElementType.Header));

                    if (hasSIGALL)
                    {
                        // grouping row column letters {A}, {B}, {C} ... when SIGALL exists
                        bottomGroup = new GridRow();
                        bottomGroup.Type = "groups";
                        bottomGroup.Add(GridElement.CreateBlank(ElementType.Header));
                    }
                       
                    // Label row
                    columns = new GridRow();
                    columns.Type = "columns";
                    element = new GridElement(entry.EntryText, ElementType.Header);
                    element.ColumnType = "header";
                    element.Type = "header";
                    element.isLastInColspanParent = false;
                    columns.Add(element);

                    // Letter numbering restarts per entry and continues across its crosses.
                    idxSIGVALL = 0;
                    if (header.Cross.Count > 0) {
                        crossHeader = new GridRow();
                        crossHeader.Add(GridElement.CreateBlank(ElementType.Header));

                        for( int crossColumnIdx = 0; crossColumnIdx < header.Cross.Count; crossColumnIdx++ )
                        { CrossElement cross = header.Cross[crossColumnIdx];
                            // Groupless crosses add no header cell, which AddStats mirrors with
                            // tmp_k.
                            if (cross.CellGroup.Count == 0)
                                continue;

                            int span;
                            span = AddGridTable(cross, columns, topGroup, bottomGroup, idxSIGVALL);
                            // Advances by the group count, minus one for a ph group, in the same
                            // way as idxNum in AddStats.
                            idxSIGVALL += (cross.hasPH() ? cross.CellGroup.Count - 1 : cross.CellGroup.Count);
                            question = question + " & " + cross.CrossText;

                            element = new GridElement(cross.CrossText, ElementType.Header);
                            element.ColumnType = "header";
                            element.Span = span;
                            element.Type = "header";
                            element.isLastInColspanParent = true;
                            crossHeader.Add(element);
                        }

                        workingTable.AddHeader(crossHeader);
                    } else if (header.ThreeDimensional.Count > 0) {
                        crossHeader = new GridRow();
                        crossHeader.Add(GridElement.CreateBlank(ElementType.Header));
                        element = new GridElement(header.Text3DText, ElementType.Header);
                        element.ColumnType = "header";
                        // The 3-D title spans every data column, which is _maxSpan minus the row
                        // label column.
                        element.Span = _maxSpan - 1;
                        element.Type = "header";
                        element.isLastInColspanParent = true;
                        crossHeader.Add(element);
                        workingTable.AddHeader(crossHeader);

                        int trackUsedHeader = 1;

                        crossHeader = new GridRow();
                        crossHeader.Add(GridElement.CreateBlank(ElementType.Header));
                        lowerHeader = new GridRow();
                        lowerHeader.Add(GridElement.CreateBlank(ElementType.Header));

                        for( int threeDEntryIdx = 0; threeDEntryIdx < header.ThreeDimensional.Count; threeDEntryIdx++ )
                        { ThreeDimensionalElement cross3D = header.ThreeDimensional[threeDEntryIdx];
                            int span;
 
                            span = AddGridTable(cross3D.Cross, columns, topGroup, bottomGroup, idxSIGVALL);
                            idxSIGVALL += (cross3D.Cross.hasPH() ? cross3D.Cross.CellGroup.Count - 1 : cross3D.Cross.CellGroup.Count);

                            // Crosses with no cells get no element in the 3-D text and cross text
                            // rows; the letter index has already moved past them.
                            if (span == 0)
                                continue;

                            question = question + " & " + cross3D.Cross.CrossText;

                            element = new GridElement(cross3D.ThreeDText, ElementType.Header);
                            element.ColumnType = "header";
                            element.Span = span;
                            element.Type = "header";
                            // Only the element added when trackUsedHeader equals the number of 3-D
                            // entries is flagged as last.
                            if (trackUsedHeader == header.ThreeDimensional.Count)
                                element.isLastInColspanParent = true;

                            crossHeader.Add(element);

                            element = new GridElement(cross3D.Cross.CrossText, ElementType.Header);
                            element.ColumnType = "header";
                            element.Span = span;
                            element.Type = "header";
                            element.isLastInColspanParent = true;

                            lowerHeader.Add(element);
                            trackUsedHeader++;
                        }

                        workingTable.AddHeader(crossHeader);
                        workingTable.AddHeader(lowerHeader);
                    }

                    // Drops the leading " & " from the joined cross texts.
                    question = question.Length > 3 ? question.Substring(3) : question;

                    // Example: as the second grid, with crosses "Age" and "Region" and entry
                    // "Gender", the name is "2: Age & Region * Gender".
                    workingTable.TableName = string.Format(CultureInfo.InvariantCulture, "{0}: {1} * {2}", grids.Count + 1, question, entry.EntryText);
                    workingTable.AddHeader(topGroup);

                    if (bottomGroup != null)
                        workingTable.AddHeader(bottomGroup);

                    workingTable.AddHeader(columns);

                    grids.AddTable(workingTable);
                    // Reset because question is shared by every pass of the entry loop.
                    question = string.Empty;
                }
            }
        }

        /// <summary>
        /// Adds to the rows passed in one column label cell per cell, one group cell per group
        /// spanning its cells and, when siglets is given, one letter cell per group; returns the
        /// number of columns the cross covers. Groups and cells are checked against _cellCounts,
        /// and any excess throws.
        /// </summary>
        private int AddGridTable(CrossElement cross, GridRow columns, GridRow groups, GridRow siglets, int idxSIGVALL)
        {
            int crossColumnIndex = 0;
            // Position of this cross's first group within _cellCounts.
            int cellCountOffset = GetCellCountOffset(cross);
            int spanWidth = 0;
            int attIdx = 1;
            string msg;
            GridElement element;
            GridElement element2;
            
            // Compared with the total number of groups across all crosses, not with this cross's
            // own share.
            if (cross.CellGroup.Count > _cellCounts.Count)
            {
                msg = string.Format(CultureInfo.InvariantCulture, "Too many groups in {0}. {1} expected, {2} found", cross.CrossText, _cellCounts.Count, cross.CellGroup.Count);
                throw new Exception(msg);
            }

            int totalCols = 0;
            foreach (CellGroup group in cross.CellGroup) {
                totalCols += group.Cells.Count;
            }

            for( int crossGrpIdx = 0; crossGrpIdx < cross.CellGroup.Count; crossGrpIdx++ )
            {   CellGroup group = cross.CellGroup[crossGrpIdx];

                // Example: with _cellCounts [3, 2, 4], the second cross (offset 2) allows at most
                // 4 cells in its first group.
                if (group.Cells.Count > _cellCounts[cellCountOffset + crossColumnIndex])
                {
                    msg = string.Format(CultureInfo.InvariantCulture, "Too many cells in current group of {0}. {1} expected, {2} found", cross.CrossText, _cellCounts[cellCountOffset + crossColumnIndex], group.Cells.Count);
                    throw new Exception(msg);
                }

                int subGroupSpan = 0;
                bool isGroupStart = true;

                for( int groupCellIdx = 0; groupCellIdx < group.Cells.Count; groupCellIdx++ )
                {   CellElement groupCell = group.Cells[groupCellIdx];
                    element2 = new GridElement( groupCell.Text, ElementType.Header );
 
                    element2.ColumnType = group.GroupType;
                    element2.Type = groupCell.CellType;

                    // attIdx reaching totalCols marks the last cell of the whole cross.
                    if (attIdx == totalCols)
                        element2.isLastInColspanParent = true;
                    // Only the first cell of each group is marked as group start.
                    element2.IsGroupStart = isGroupStart;
                    isGroupStart = false;
                    columns.Add(element2);

                    subGroupSpan++;
                    spanWidth++;
                    attIdx++;
                }
                        
                element = new GridElement( group.GroupText, ElementType.Header );
                element.ColumnType = "header";
                element.Span = subGroupSpan;
                element.Type = group.GroupType;

                if (crossColumnIndex + 1 == cross.CellGroup.Count)
                    element.isLastInColspanParent = true;
                groups.Add(element);

                // SIGALL strings such as {A}, {B} and so on
                if (siglets != null)
                {
                    // ph groups get an empty letter cell and use no letter; other groups get
                    // "{A}", "{B}" and so on, continuing from idxSIGVALL. Example: idxSIGVALL 2
                    // with a ph group and two other groups gives "", "{C}", "{D}".
                    element = new GridElement(group.GroupType == "ph" ? string.Empty : "{" + IntToExcelColumn(++idxSIGVALL) + "}", ElementType.Header);
                    element.ColumnType = "header";
                    element.Span = subGroupSpan;
                    element.Type = group.GroupType;

                    if (crossColumnIndex + 1 == cross.CellGroup.Count)
                        element.isLastInColspanParent = true;
                    siglets.Add(element);
                }

                crossColumnIndex++;
            }

            return spanWidth;
        }

        /// <summary>
        /// Sums the group counts of the crosses before this one in the first table's first entry
        /// header, matched by reference; a cross not found there gives 0. Example: crosses with 2
        /// and 1 groups give offsets 0 and 2.
        /// </summary>
        private int GetCellCountOffset(CrossElement cross)
        {
            HeaderElement header = _tableSpec.Tables[0].Entries[0].Header;
            IEnumerable<CrossElement> crosses = header.ThreeDimensional.Count > 0 ? header.ThreeDimensional.Select(cross3D => cross3D.Cross) : header.Cross;
            int offset = 0;
            foreach (CrossElement current in crosses)
            {
                if (object.ReferenceEquals(current, cross))
                    return offset;
                offset += current.CellGroup.Count;
            }

            return 0;
        }
        /// <summary> Convert a one based integer to an excel column.  1 maps to A, 26 to Z, 
        /// 27 to AA etc</summary>
        /// <param name="column">The integer to be converted.</param>
        /// <returns>The string representing the excel column; throws for values below 1 </returns>
        private static string IntToExcelColumn(int column)
        {
            // Shifts to zero-based, then recurses on the quotient for the leading letters and on
            // the remainder for the last letter. Examples: 52 gives "AZ", 53 gives "BA", 703 gives
            // "AAA".
            column--;
            if (column >= 0 && column < 26)
                return ((char)('A' + column)).ToString();
            else if (column > 25)
                return IntToExcelColumn(column / 26) + IntToExcelColumn((column % 26) + 1);
            else
                throw new Exception("Invalid Column #" + (column + 1).ToString());
        }

        /// <summary>
        /// Columns of these types get no significance letters and don't advance phIndex in
        /// AddGridData.
        /// </summary>
        private static bool IsColumnPHPBUW(string columnType)
        {
            switch (columnType)
            {
                case "ph":
                case "pb":
                case "uw":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds one data row: a row label cell, then the row's cells group by group, capped by
        /// _cellCounts. Empty array values show as "--", cells closing a cross get colspan-end
        /// flags, and significance suffixes come from sigvalList when ifSIGALL is set. Column and
        /// cell types fall back to the column label row when the XML gives none.
        /// </summary>
        private void AddGridData(IGridRowCollection resultTable, RowElement row, int rowIdx, Hashtable sigvalList, bool bIsThreeD, List<Hashtable> swaps, bool bIsHPAndNotPV)
        {
            bool first = true;
            int colCount = 0;       // Number of cells taken from the current group
            int colIdx = 0;
            int groupIdx = 0;
            string value = string.Empty;
            GridRow re = new GridRow();
            re.Type = row.RowType;

            // the first gridelement is the row header
            GridElement element = new GridElement(row.RowText, ElementType.TableData);
            element.ColumnType = "var";
            element.Type = "var";
            re.Add(element);

            // Holds the last data column of each cross as the running sum of the per-cross header
            // spans; e.g. spans 3 and 2 give [3, 5].
            List<int> colIndexesForColspan = new List<int>();
            int maxSpan = 0;
            int hIdx = 0;
            foreach (GridElement headerChild in resultTable.Header[(bIsThreeD) ? 2 : 0])
            {
                if (hIdx > 0)
                {
                    maxSpan += headerChild.Span;
                    colIndexesForColspan.Add(maxSpan); // last column index of each spanning header
                }
                hIdx++;
            }

            colIdx = 1;
            // Counts groups whose first column is not ph, pb or uw, up to and including the
            // current group; it forms the column part of the sigvalList key.
            int phIndex = 0;
            for( int i1 = 0; i1 < row.CellGroup.Count; i1++ )
            {   CellGroup group = row.CellGroup[i1];
                first = true;
                colCount = 0;

                // Groups beyond the expected count are dropped with a warning.
                if (_cellCounts.Count <= groupIdx)
                {
                    Logger.Instance.Warn("Too many groups in row", new object[] { });
                    break;
                }

                // Checked on the group's first column in the column label row.
                if (!IsColumnPHPBUW(resultTable.Header[resultTable.Header.Count - 1][colIdx].ColumnType))
                    phIndex++;

                for( int j1 = 0; j1 < group.Cells.Count; j1++ )
                { CellElement cell = group.Cells[j1];
                    if (colCount < _cellCounts[groupIdx])
                    {
                        // Empty values in array-typed groups or rows show as "--" rather than
                        // blank.
                        bool isEmptyArrayValue = (group.GroupType == AttributeValueType.Array.ToString() || row.RowType == AttributeValueType.Array.ToString()) && string.IsNullOrEmpty(cell.Value);
                        if (isEmptyArrayValue)
                        {
                            value = "--";
                        }
                        else
                        {
                            value = cell.Value;
                        }

                        element = new GridElement(value, ElementType.TableData);
                        if (colIndexesForColspan.Contains(colIdx))
                            element.isLastInColspanParent = true;
                        if (!string.IsNullOrEmpty(cell.Suffix))
                            element.Suffix = cell.Suffix;

                        // SIGALL case: adding suffix to the shapedProperty's Suffix attribute
                        string cellKey = string.Format(CultureInfo.InvariantCulture, "r{0}c{1}", rowIdx.ToString(), phIndex.ToString());
                        // Letters go only on columns that are not ph, pb or uw and whose type
                        // isn't "freq"; the filter keeps upper-case letters and dots, then trims
                        // the dots. Example: "E.d" becomes "E", and "d" becomes an empty suffix.
                        if (GlobalSettings.Globals.ifSIGALL)
                                if (!IsColumnPHPBUW(resultTable.Header[resultTable.Header.Count - 1][colIdx].ColumnType) && resultTable.Header[resultTable.Header.Count - 1][colIdx].Type != "freq" && sigvalList.ContainsKey(cellKey))
                                      element.Suffix = new string(sigvalList[cellKey].ToString().Where(c => (c >= 'A' && c <= 'Z') || c == '.').ToArray()).Trim(new char[] { '.' });
                        re.Add(element);

                        // When the XML omits the group or cell type, the column label row cell at
                        // OriginalColOrdinal - 1 supplies it; this runs after re.Add.
                        element.ColumnType = group.GroupType == null ? resultTable.Header[resultTable.Header.Count - 1][element.OriginalColOrdinal - 1].ColumnType : group.GroupType;
                        element.Type = cell.CellType == null ? resultTable.Header[resultTable.Header.Count - 1][element.OriginalColOrdinal - 1].Type : cell.CellType;
                        element.IsGroupStart = first;
                        first = false;
                        colCount++;
                        colIdx++;
                    }
                    else
                    {
                        // Cells beyond the group's expected count are dropped with a warning.
                        Logger.Instance.Warn("Too many columns in group.", new object[] { });
                        break;
                    }
                }

                groupIdx++;
            }

            resultTable.AddRow(re);
        }
     }
}
