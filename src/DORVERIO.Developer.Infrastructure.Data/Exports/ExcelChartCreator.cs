/*
 * Builds charts for one exportable object inside an Excel workbook through Office interop.
 * AddImages either copies each grid's header and data cells into an embedded chart sheet as
 * records that link back to the exported table sheet and then adds native Excel charts over those
 * ranges, or, when embedded charts are off, renders bitmaps with ImageChartCreator and places them
 * as pictures. Each cell record is an object[,,,] whose only slot along the last dimension holds
 * row, column, reference formula and text, in that order. Position state lives on the shared
 * ExcelDocumentCreator ranges, and each helper advances those ranges as it writes, so the helpers
 * must run in the order AddImages calls them. Temporary bitmap files are kept until Dispose
 * deletes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Result carries nothing; the charts are written straight into the workbook held by the
    /// document creator.
    /// </summary>
    public class ExcelChartCreator : IChartExportCreator, IDisposable
    {
        /// <summary>
        /// Cells in columns of these two types pass CanWriteElement only when OnlyAddOfType accepts
        /// their display type.
        /// </summary>
        private const string _category = "cat";
        private const string _naCategory = "na";
        /// <summary>
        /// Compared against a cell's Type. "header" cells can stand in as a pie label. "var" cells
        /// are always accepted by OnlyAddOfType and fan out to every pie series in
        /// AddPieDataElements.
        /// </summary>
        private const string _header = "header";
        private const string _varHeader = "var";

        private readonly ExcelDocumentCreator _excelDocumentCreator;
        /// <summary>
        /// Flat list of records for the grid currently charted by AddOtherCharts. It is emptied
        /// after each grid so the begin and end cells only ever span that grid.
        /// </summary>
        private readonly List<object[,,,]> _otherChartCells = new List<object[,,,]>();
        /// <summary>
        /// One record list per pie or single-series chart. AddPieHeaderElements and
        /// AddPieDataElements build these lists, and they are rebuilt for every grid.
        /// </summary>
        private readonly List<List<object[,,,]>> _pieChartList = new List<List<object[,,,]>>();
        private IExportable _export;
        /// <summary>
        /// Sheet name put into every reference formula. It is only set on the embedded-chart path,
        /// so it stays empty for picture exports.
        /// </summary>
        private string _tableSheetName = string.Empty;
        /// <summary>
        /// Temporary bitmap files that must outlive the picture insertion. They are deleted only in
        /// Dispose.
        /// </summary>
        private readonly List<string> _imagePaths = new List<string>();
        /// <summary>
        /// Number of grids laid out since the last reset. A value of 1 marks the first grid, whose
        /// header records are stored for the grids that follow.
        /// </summary>
        private int _verticallyLinkedTablesOnPage;
        /// <summary>
        /// Header records of that first grid. Later grids take their reference formula, slot 2,
        /// from the entry at the same position, so their headers point at the first table's cells.
        /// </summary>
        private readonly List<object[,,,]> _verticallyLinkedHeader = new List<object[,,,]>();

        /// <summary>
        /// Set once the temp files have been removed, so a second Dispose or the finalizer does
        /// nothing.
        /// </summary>
        private bool disposed_;

        public ExcelChartCreator(IDocumentCreator documentCreator)
        {
            // The as-cast yields null for any other creator. Every later call on it then throws,
            // and AddImages catches and logs that.
            _excelDocumentCreator = documentCreator as ExcelDocumentCreator;
        }

        #region IChartExportCreator Members

        /// <summary>
        /// Resets per-export state, then picks a path from the ExcelEmbeddedChart setting and the
        /// template's chart type. Errors are logged and swallowed, so a failed chart never stops
        /// the caller.
        /// </summary>
        public void AddImages(INavigationService navigationService, IExportable exportingObject)
        {
            if (exportingObject == null)
                throw new ArgumentNullException("exportingObject");

            try
            {
                // Clears what an earlier call left behind, so records from a previous exportable
                // cannot leak into this one.
                _otherChartCells.Clear();
                _pieChartList.Clear();
                _tableSheetName = string.Empty;
                _export = exportingObject;

                if (ExportService.Instance.CurrentSettings.ExcelEmbeddedChart)
                {
                    // Must be known before any SaveRef call, because every reference formula names
                    // this sheet.
                    _tableSheetName = _excelDocumentCreator.TableSheetNameForExport(exportingObject);
                    // With chart type None nothing is drawn, but the mapper is still reset below.
                    if (_export.Template.DefaultChartType != EChartType.None)
                    {
                        // Pie charts, and data whose second column is a single statistic, get one
                        // chart per series. Everything else gets one chart per grid.
                        if (_export.Template.DefaultChartType == EChartType.Pie || IsSingleSeries(exportingObject.ChartDataSet))
                            AddPieAndSingleSeriesCharts();
                        else
                            AddOtherCharts();

                        // Leaves a two-row gap in the embedded chart sheet before whatever is
                        // written next.
                        _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex += 2;
                    }
                }
                else AddNVisionImages();

                // This sits inside the try, so a failure earlier in the block skips the mapper
                // reset.
                _excelDocumentCreator.ResetMapper();
            }
            catch (Exception exc)
            {
                // The screen message names the object but not the exception; the exception itself
                // goes to the warning log below.
                ScreenLogger.Instance.Write(string.Format(
                    CultureInfo.InvariantCulture,
                    "FAILED adding {0} {1}: {2}",
                    EExportType.Excel,
                    "Chart",
                    exportingObject.ShortDisplayName));

                Logger.Instance.Warn("Error processing export");
                Logger.Instance.Warn(exc);
            }
        }

        /// <summary>
        /// Always empty, because the charts live in the workbook rather than in a returned value.
        /// </summary>
        public object Result
        {
            get { return string.Empty; }
        }

        #endregion

        private string TableSheetName
        {
            get { return _tableSheetName; }
        }

        /// <summary>
        /// Used when embedded charts are off. Each chart is rendered as a bitmap and dropped onto
        /// the current worksheet as a picture; every image after the first gets a new page entry.
        /// </summary>
        private void AddNVisionImages()
        {
            // Reset to zero so PreparePage registers this export as the first table on the page.
            _verticallyLinkedTablesOnPage = 0;
            PreparePage(true);
            _excelDocumentCreator.CurrentWorkSheetRange.Reset();

            using (var imageChartCreator = new Charts.ImageChartCreator())
            {
                // Rendering runs with a null navigation service. A Result that is not a
                // List<Image> adds nothing.
                imageChartCreator.AddImages(null, _export);

                var images = imageChartCreator.Result as List<Image>;
                if (images != null)
                {
                    int imageCount = 0;
                    bool newPage = false;
                    foreach (Image image in images)
                    {
                        if (newPage)
                            NewPage();

                        var excelSheet = _excelDocumentCreator.CurrentWorkSheet;
                        // The bitmap goes through a temporary file because AddPicture takes a file
                        // path.
                        var tempFile = DiskHelper.RandomTemporaryFile("bmp");
                        image.Save(tempFile, System.Drawing.Imaging.ImageFormat.Bmp);
                        // The row comes from the used-row count. On a new sheet the first image
                        // sits at that count and later ones one row lower; otherwise the first is
                        // pulled up two rows. For example, 20 used rows on a shared sheet put the
                        // first image at row 18.
                        if (ExportService.Instance.CurrentSettings.ExportSheetType == EExportSheetType.NewSheet)
                            _excelDocumentCreator.CurrentWorkSheetRange.RowIndex =
                                _excelDocumentCreator.CurrentWorkSheet.UsedRange.Rows.Count + (imageCount == 0 ? 0 : 1);

                        else _excelDocumentCreator.CurrentWorkSheetRange.RowIndex =
                                _excelDocumentCreator.CurrentWorkSheet.UsedRange.Rows.Count + (imageCount == 0 ? -2 : 0);

                        _export.GridCollection.ChartsTitles.Add(_export.GridCollection.SideQuestions.Count > imageCount ? _export.GridCollection.SideQuestions[imageCount] : _export.Name); // the index's title of this chart, as AddChart records it
                        imageCount++;
                        // Pictures anchor at column C of that row, and the cell's point offsets
                        // become the picture's position.
                        var range = _excelDocumentCreator.CurrentWorkSheet.Range["C" + _excelDocumentCreator.CurrentWorkSheetRange.RowIndex];
                        var top = (double)range.Top;
                        var left = (double)range.Left;

                        // Size comes from the ChartImageWidth and ChartImageHeight settings, in
                        // points.
                        var picture = excelSheet.Shapes.AddPicture(tempFile, Office.MsoTriState.msoTrue,
                            Office.MsoTriState.msoTrue, (float)left, (float)top,
                            ExportService.Instance.CurrentSettings.ChartImageWidth,
                            ExportService.Instance.CurrentSettings.ChartImageHeight);

                        // add space under image
                        _excelDocumentCreator.CurrentWorkSheet.Cells[picture.BottomRightCell.Row + 1, 2] = " ";
                        // Kept so Dispose can delete the file afterwards.
                        _imagePaths.Add(tempFile);
                        picture.ScaleHeight(1.0f, Office.MsoTriState.msoFalse, Office.MsoScaleFrom.msoScaleFromTopLeft);
                        picture.ScaleWidth(1.0f, Office.MsoTriState.msoFalse, Office.MsoScaleFrom.msoScaleFromTopLeft);
                        newPage = true;
                    }
                }
            }
        }

        /// <summary>
        /// Makes one chart per series. For each grid, the header and data records are split across
        /// _pieChartList, and each non-empty list is written as its own embedded table and charted
        /// by columns. chartHeaderDataIndex follows the grid for the title. seriesIndex counts
        /// charts across all grids, so only the very first chart gets AddChart's first-chart row
        /// offset.
        /// </summary>
        private void AddPieAndSingleSeriesCharts()
        {
            bool newPage = false;
            _verticallyLinkedTablesOnPage = 0;
            var chartHeaderDataIndex = 0;
            var seriesIndex = 0;
            PreparePage(true);
            foreach (IGridRowCollection grid in _export.GridCollection)
            {
                // Incremented before the header is built, so the first grid sees the value 1 and
                // stores its header records.
                _verticallyLinkedTablesOnPage++;
                AddPieHeaderElements(grid.Header);
                AddPieDataElements(grid);
                foreach (var series in _pieChartList)
                {
                    if (series.Count > 0)
                    {
                        // Every chart after the first opens a new page entry.
                        if (newPage) NewPage();
                        _excelDocumentCreator.AddEmbeddedTable(series);
                        // The range starts one column left of the first record and ends at the
                        // last record's column; slot 1 is the column and slot 0 the row. For
                        // example, a first record at row 5, column 4 and a last at row 9, column 7
                        // give C5:G9.
                        var beginCell = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}{1}",
                            ColumnIndexToColumnLetter((int)series[0][0, 0, 0, 1] - 1),
                            series[0][0, 0, 0, 0]);

                        var endCell = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}{1}",
                            ColumnIndexToColumnLetter((int)series[series.Count - 1][0, 0, 0, 1]),
                            series[series.Count - 1][0, 0, 0, 0]);

                        object plotBy = Excel.XlRowCol.xlColumns;
                        // Lines are split with carriage returns. The title needs a side question
                        // for this grid and at least two records, whose texts fill the brackets.
                        string chartTitle = string.Format(
                                CultureInfo.InvariantCulture,
                                "{0}\rfor [{1}] =\r[{2}]",
                                _export.GridCollection.SideQuestions[chartHeaderDataIndex],
                                series[0][0, 0, 0, 3],
                                series[1][0, 0, 0, 3]);

                        AddChart(plotBy, beginCell, endCell, seriesIndex, chartTitle);
                        seriesIndex++;

                        newPage = true;
                    }
                }

                // Emptied per grid so the next grid builds fresh series lists.
                _pieChartList.Clear();
                _otherChartCells.Clear();
                chartHeaderDataIndex++;
            }
        }

        /// <summary>
        /// Makes one chart per grid. Each grid's filtered header and data records become one
        /// embedded table, charted by rows. seriesCount both counts charts and picks the side
        /// question used as the title, so there must be one side question per grid.
        /// </summary>
        private void AddOtherCharts()
        {
            _verticallyLinkedTablesOnPage = 0;
            var seriesCount = 0;
            foreach (IGridRowCollection row in _export.GridCollection)
            {
                // The first grid prepares the page and every later grid opens a new one; both end
                // in PreparePage with the current count.
                if (_verticallyLinkedTablesOnPage == 0)
                    PreparePage(true);
                else NewPage();

                _verticallyLinkedTablesOnPage++;

                AddChartHeaderElements(row.Header);
                AddChartDataElements(row);
                _excelDocumentCreator.AddEmbeddedTable(_otherChartCells);
                // The range runs from the first record to the last. Unlike the pie path, the first
                // column is not widened by one.
                var beginCell = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}",
                    ColumnIndexToColumnLetter((int)_otherChartCells[0][0, 0, 0, 1]),
                    _otherChartCells[0][0, 0, 0, 0]);

                var endCell = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}",
                    ColumnIndexToColumnLetter((int)_otherChartCells[_otherChartCells.Count - 1][0, 0, 0, 1]),
                    _otherChartCells[_otherChartCells.Count - 1][0, 0, 0, 0]);

                object plotBy = Excel.XlRowCol.xlRows;
                AddChart(plotBy, beginCell, endCell, seriesCount, _export.GridCollection.SideQuestions[seriesCount]);
                seriesCount++;
                _otherChartCells.Clear();
            }
        }

        /// <summary>
        /// Places a native chart below the worksheet's current content, points it at
        /// beginCell:endCell on the embedded chart sheet and styles it from the template. chartIdx
        /// matters only as zero or non-zero, which selects the first-chart row offset.
        /// </summary>
        private void AddChart(object plotBy, string beginCell, string endCell, int chartIdx, string chartTitle)
        {
            // The title is recorded before anything can fail, so the titles list grows with every
            // call even when no chart object is created.
            _export.GridCollection.ChartsTitles.Add(chartTitle);
            var charts = _excelDocumentCreator.CurrentWorkSheet.ChartObjects() as Excel.ChartObjects;
            Excel.ChartObject chart = null;
            if (charts != null)
            {
                // Same row rule as for pictures: the used-row count plus one on a new sheet after
                // the first chart, and minus two for the first chart on a shared sheet.
                if (ExportService.Instance.CurrentSettings.ExportSheetType == EExportSheetType.NewSheet)
                    _excelDocumentCreator.CurrentWorkSheetRange.RowIndex =
                        _excelDocumentCreator.CurrentWorkSheet.UsedRange.Rows.Count + (chartIdx == 0 ? 0 : 1);
                else _excelDocumentCreator.CurrentWorkSheetRange.RowIndex =
                        _excelDocumentCreator.CurrentWorkSheet.UsedRange.Rows.Count + (chartIdx == 0 ? -2 : 0);

                var range = _excelDocumentCreator.CurrentWorkSheet.Range["C" + _excelDocumentCreator.CurrentWorkSheetRange.RowIndex];
                var top = range.Top;
                var left = range.Left;
                // The chart uses the same width and height settings as picture exports.
                chart = charts.Add(left, top, ExportService.Instance.CurrentSettings.ChartImageWidth, ExportService.Instance.CurrentSettings.ChartImageHeight);
                if (chart != null)
                {
                    // add space under image
                    _excelDocumentCreator.CurrentWorkSheet.Cells[chart.BottomRightCell.Row + 1, 2] = " ";

                    // get ref to data series
                    var embeddedChartSheetData =
                            _excelDocumentCreator.EmbeddedChartSheet.Range[
                            string.Format(CultureInfo.InvariantCulture, "{0}:{1}", beginCell, endCell)];

                    // channels all drilled content into the graph
                    chart.Chart.ChartWizard(embeddedChartSheetData, Excel.XlChartType.xlLine, 2, plotBy, 2, 1, true);

                    // setup chart settings
                    chart.Chart.PlotVisibleOnly = false;
                    // The wizard call above starts as a line chart with two rows or columns of
                    // category labels and one of series labels. The real type is set further down
                    // from the template, and SetSourceData repeats the range with the same
                    // orientation.
                    chart.Chart.SetSourceData(embeddedChartSheetData, plotBy);

                    // Pies have no value axis, so the axis title is skipped for them. Any interop
                    // failure while setting it is ignored.
                    if (_export.Template.DefaultChartType != EChartType.Pie)
                    {
                        // try and format the axis to show the data type
                        try
                        {
                            // The value axis is labelled with the ChartValueType name. The text is
                            // upright for bar charts, where the value axis runs horizontally, and
                            // turned 90 degrees otherwise.
                            var catAxis = chart.Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary) as Excel.Axis;
                            catAxis.HasTitle = true;
                            catAxis.AxisTitle.Text = _export.Template.ChartValueType.ToString();
                            catAxis.AxisTitle.Orientation = (_export.Template.DefaultChartType == EChartType.Bar) ? 0 : 90;
                        }
                        catch (Exception)
                        {
                            // do nothing
                        }
                    }
                    // get correct chart type
                    chart.Chart.ChartType = XLChartType;

                    // setup legend position
                    SetXLLegendPosition(chart);
                    // In Excel's ApplyDataLabels argument order, the sixth argument is
                    // ShowCategoryName, the seventh ShowValue and the last the separator. Non-pie
                    // charts show values only if ShowSeriesValues is set. For pies, the category
                    // name shows unless the setting is Name and the value unless it is Value, and
                    // ": " joins them when the setting is None.
                    if (_export.Template.DefaultChartType != EChartType.Pie)
                    {
                        // turn on series values
                        if (_export.Template.ShowSeriesValues)
                            chart.Chart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, true, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        // turn on pie data labels
                        chart.Chart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowNone,
                                                    Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, (_export.Template.ShowPieSeriesValues != EChartPieSeriesValuesShow.Name),
                                                    _export.Template.ShowPieSeriesValues != EChartPieSeriesValuesShow.Value,
                                                    Type.Missing, Type.Missing,
                        (_export.Template.ShowPieSeriesValues == EChartPieSeriesValuesShow.None) ? ": " : null
        );

                        // get labels on inside if necessary
                        if (_export.Template.PieSeriesValuesDisplay != EChartPieSeriesValuesDisplay.Value) PutLabelsInside(chart.Chart);
                    }

                    // get temp references
                    var seriesCollection = chart.Chart.SeriesCollection();
                    // Palette colours go out in series order and wrap through the modulo; an empty
                    // palette throws a divide-by-zero that AddImages catches. Types without a
                    // case, such as xlAreaStacked or the xl3DColumn default, keep Excel's own
                    // colours and labels.
                    var paletteIndex = 0;
                    switch (XLChartType)
                    {
                        case Excel.XlChartType.xlBarClustered:
                        case Excel.XlChartType.xlBarStacked:
                            // Bar series are coloured from last to first, so palette entry 0 lands
                            // on the last series. The category axis is then reversed so the
                            // categories read top-down in data order.
                            for (var idx = seriesCollection.Count; idx > 0; idx--)
                            {
                                seriesCollection.Item(idx).Interior.Color =
                                    _export.Template.Palette[paletteIndex %
                                                             _export.Template.Palette.Count].Color;

                                // show values
                                seriesCollection.Item(idx).ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                seriesCollection.Item(idx).HasDataLabels = true;
                                paletteIndex++;
                            }

                            var xAxis = chart.Chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary) as Excel.Axis;
                            xAxis.ReversePlotOrder = true;
                            break;
                        case Excel.XlChartType.xlArea:
                        case Excel.XlChartType.xlColumnClustered:
                        case Excel.XlChartType.xlColumnStacked:
                            foreach (Excel.Series s in seriesCollection)
                            {
                                s.Interior.Color = _export.Template.Palette[paletteIndex %
                                                        _export.Template.Palette.Count].Color;

                                // show values
                                s.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                s.HasDataLabels = true;
                                paletteIndex++;
                            }
                            break;
                        case Excel.XlChartType.xlLine:
                            foreach (Excel.Series s in seriesCollection)
                            {
                                // Line series take their colour on the border, since a line has no
                                // interior fill.
                                s.Border.Color = _export.Template.Palette[paletteIndex %
                                                        _export.Template.Palette.Count].Color;

                                // show values
                                s.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                s.HasDataLabels = true;
                                paletteIndex++;
                            }
                            break;

                        case Excel.XlChartType.xlPie:
                            // Only the first series gets value labels.
                            seriesCollection.Item(1).ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowValue,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            seriesCollection.Item(1).HasDataLabels = true;
                            break;
                    }

                    // add chart title
                    chart.Chart.HasTitle = true;
                    // The title font is fixed at 11 points.
                    chart.Chart.ChartTitle.Font.Size = 11;
                    chart.Chart.ChartTitle.Caption = chartTitle;

                    // keep last values for spacing
                    _excelDocumentCreator.CurrentWorkSheetRange.Height += ExportService.Instance.CurrentSettings.ChartImageHeight;
                }
            }
        }

        /// <summary>
        /// Puts labels inside area and other formatting options.
        /// </summary>
        /// <param name="chart">The chart.</param>
        private static void PutLabelsInside(Excel.Chart chart)
        {
            // Walks every point of every series with 1-based indices, as Excel collections use.
            // Each label moves to the inside end and gets a solid fill; the label count is taken
            // from the length of the series' Values array.
            var seriesCollection = chart.SeriesCollection() as Excel.SeriesCollection;
            for (int seriesIndex = 1; seriesIndex <= seriesCollection.Count; seriesIndex++)
            {
                var series = seriesCollection.Item(seriesIndex);
                var valuesLength = series.Values.Length;
                for (int dataLabelIndex = 1; dataLabelIndex <= valuesLength; dataLabelIndex++)
                {
                    Excel.DataLabel dataLabel = (Excel.DataLabel)series.DataLabels(dataLabelIndex);

                    // position inside
                    dataLabel.Position = Excel.XlDataLabelPosition.xlLabelPositionInsideEnd;

                    // solid fill
                    dataLabel.Interior.Pattern = Excel.XlPattern.xlPatternSolid;
                }
            }
        }

        /// <summary>
        /// Turns a grid's header rows into header records for each pie series. One series list is
        /// created per cell of the second-to-last header row, minus one, so at least two header
        /// rows are needed. Upper rows spread each header over as many series as its span covers,
        /// and the last row gives each series its own label cell. Consecutive series sit three
        /// columns apart.
        /// </summary>
        private void AddPieHeaderElements(List<IGridElementCollection> headers)
        {
            // The first grid on the page stores its header records. Later grids reuse those
            // references, matched in headerRef order.
            var firstRow = _verticallyLinkedTablesOnPage == 1;
            var headerRef = 0;
            if (firstRow)
            {
                _verticallyLinkedHeader.Clear();
            }
            for (int idx = 0; idx < headers[headers.Count - 2].Count - 1; idx++)
            {
                _pieChartList.Add(new List<object[,,,]>());
            }
            int totalElements = 0;
            // totalElements is the summed span of the top header row, less one. For example, spans
            // 1, 3, 3 give 6; with three series each series covers 2 columns, so a header of span
            // 4 maps to two series. If totalElements divided by the series count is zero, the span
            // division below throws.
            if (headers.Count > 0)
            {
                foreach (GridElement gridElement in headers[0])
                {
                    totalElements += gridElement.Span;
                }
                totalElements--;
            }
            // This loop runs exactly once.
            for (int idx = 0; idx < 1; idx++)
            {
                // normalHeader turns true once an upper-row header with text is met. Until then,
                // firstElement keeps the last textless header record so the last row can give it a
                // label.
                bool normalHeader = false;
                int rowIdx = 0;
                object[,,,] firstElement = null;
                object[,,,] previuslyFound = null;
                foreach (List<IGridElement> row in headers)
                {
                    // Each header row starts again at the default column, with chartIdx back at
                    // the first series.
                    _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex = _excelDocumentCreator.CurrentEmbeddedChartRange.DefaultColumnIndex;
                    int chartIdx = 0; // will use PieChartList[chartIdx]
                    foreach (IGridElement cell in row)
                    {
                        // In every row but the last, blank cells take one column and other cells
                        // are assigned to series.
                        if (rowIdx < headers.Count - 1)
                        {
                            if (cell.IsBlank)
                                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex++; // empty space
                            else
                            {
                                // column/row header
                                var span = cell.Span / (totalElements / _pieChartList.Count);
                                // A header covering n series writes one record per series,
                                // stepping three columns each time and stopping after the last
                                // series.
                                while (span > 0 && chartIdx < _pieChartList.Count)
                                {
                                    previuslyFound = SaveRef(cell, true);
                                    // Only headers with text become records. Their position in
                                    // headerRef order is what links them to the first grid's
                                    // headers.
                                    if (!string.IsNullOrEmpty(cell.Text))
                                    {
                                        if (firstRow)
                                        {
                                            _verticallyLinkedHeader.Add(previuslyFound);
                                        }
                                        else
                                        {
                                            var prevElement = _verticallyLinkedHeader[headerRef];
                                            // Slot 2 is the reference formula; copying it points
                                            // this header at the first grid's header cell.
                                            previuslyFound[0, 0, 0, 2] = prevElement[0, 0, 0, 2];
                                        }
                                        _pieChartList[chartIdx].Add(previuslyFound);
                                        headerRef++;
                                    }

                                    chartIdx++;
                                    _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex += 3;
                                    span--;
                                }

                                // normal table pie header is usually column header varlabel and in second row no total element. this we add.
                                if (!normalHeader)
                                {
                                    if (!string.IsNullOrEmpty(cell.Text))
                                    {
                                        normalHeader = true;
                                        firstElement = null;
                                    }
                                    else
                                        firstElement = previuslyFound;
                                }
                            }
                        }
                        else
                        {
                            // In the last header row, each accepted value cell becomes the label
                            // of the next series in order.
                            if (OnlyAddOfType(cell.Type))
                            {
                                // column element (total) or other; other is a row header which is there twice or not at all
                                previuslyFound = SaveRef(cell, true);
                                if (firstRow)
                                {
                                    if (!normalHeader)
                                        firstElement = previuslyFound;

                                    _verticallyLinkedHeader.Add(previuslyFound);
                                }
                                else
                                {
                                    var prevElement = _verticallyLinkedHeader[headerRef];
                                    previuslyFound[0, 0, 0, 2] = prevElement[0, 0, 0, 2];
                                }

                                headerRef++;

                                // chartIdx advances with each accepted cell, so there can be no
                                // more such cells than series.
                                _pieChartList[chartIdx++].Add(previuslyFound);
                                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex += 3;
                            }
                            else if (cell.IsBlank || _header == cell.Type)
                            {
                                // as last resort take one header
                                if (!string.IsNullOrEmpty(cell.Text) && !normalHeader && firstElement != null)
                                {
                                    var save = SaveRef(cell, true);
                                    firstElement[0, 0, 0, 2] = save[0, 0, 0, 2];
                                    _pieChartList[chartIdx].Add(firstElement);
                                    firstElement = null;
                                    normalHeader = true;
                                }

                                // Blank and header cells each occupy one column.
                                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex++;
                            }
                        }
                    }
                    rowIdx++;
                    // One embedded sheet row per header row.
                    _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex++;
                }
            }
        }

        /// <summary>
        /// Copies the grid's data rows into the series lists, then drops every series that holds a
        /// statistic. Total rows are skipped but still advance the row, so each grid row keeps one
        /// embedded row.
        /// </summary>
        private void AddPieDataElements(IGridRowCollection dataElements)
        {
            List<int> statsData = new List<int>();
            foreach (IGridElementCollection row in dataElements)
            {
                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex = _excelDocumentCreator.CurrentEmbeddedChartRange.DefaultColumnIndex;
                if (!row.IsTotal)
                {
                    int idx = 0;
                    foreach (IGridElement cell in row)
                    {
                        // A "var" cell is the row label and is written once per series, three
                        // columns apart. The column then resumes one to the right of it, so series
                        // k has its label at c+3k and its value at c+3k+1.
                        if (_varHeader == cell.Type)
                        {
                            int pSave = _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex;
                            foreach (var seriesList in _pieChartList)
                            {
                                seriesList.Add(SaveRef(cell, false));
                                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex += 3;
                            }
                            _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex = pSave + 1;
                        }
                        else if (OnlyAddOfType(cell.Type))
                        {
                            // idx is the series an accepted cell belongs to. A series is marked
                            // for removal if any of its cells is a statistic.
                            if (cell.IsStats && !statsData.Contains(idx))
                            {
                                statsData.Add(idx);
                            }
                            _pieChartList[idx++].Add(SaveRef(cell, false));
                            _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex += 3;
                        }
                    }
                }
                _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex++;
            }
            statsData.Sort();
            // Removal runs from the highest index down so earlier removals do not shift later
            // ones. For example, marks at 1 and 3 remove series 3 and then series 1.
            for (int xAxisIdx = statsData.Count - 1; xAxisIdx >= 0; xAxisIdx--)
            {
                _pieChartList.RemoveAt(statsData[xAxisIdx]);
            }
        }

        /// <summary>
        /// An element is written only when it spans at least one column. In category or na columns
        /// its type must also pass OnlyAddOfType; in other columns, var and stats elements are left
        /// out. A null element is never written.
        /// </summary>
        private bool CanWriteElement(IGridElement element)
        {
            bool canWrite = false;
            if (element != null)
            {
                canWrite = element.Span > 0;
                if (canWrite)
                {
                    if (element.ColumnType == _category || element.ColumnType == _naCategory)
                    {
                        if (!OnlyAddOfType(element.Type))
                        {
                            canWrite = false;
                        }
                    }
                    else if (element.IsVar || element.IsStats)
                    {
                        canWrite = false;
                    }
                }
            }
            return canWrite;
        }

        /// <summary>
        /// Returns cloned header rows whose spans shrink by the number of unwritable cells beneath
        /// them; the input rows are left untouched. For each upper row, it tracks the element above
        /// the current last-row cell and how many columns that row has consumed. It moves on once
        /// consumed columns plus the element's span reach the number of cells seen so far.
        /// </summary>
        private List<IGridElementCollection> RecalculateHeaderSpans(List<IGridElementCollection> headers)
        {
            List<IGridElementCollection> result = new List<IGridElementCollection>();
            foreach (IGridElementCollection headerRow in headers)
            {
                IGridElementCollection resultRow = new GridRow();
                foreach (IGridElement headerElement in headerRow)
                {
                    resultRow.Add(headerElement.Clone());
                }
                result.Add(resultRow);
            }

            List<int> spanIndexes = new List<int>();
            List<int> spanCounts = new List<int>();
            // One pointer and one count per upper header row; the last row is the one being
            // walked.
            for (int idx = 0; idx < result.Count - 1; idx++)
            {
                spanIndexes.Add(0);
                spanCounts.Add(0);
            }
            int rowSize = 0;
            // At least one header row is required; an empty list throws here.
            foreach (IGridElement rowElement in result[result.Count - 1])
            {
                rowSize++;
                bool canWrite = CanWriteElement(rowElement);
                for (int headerIdx = 0; headerIdx < spanIndexes.Count; headerIdx++)
                {
                    IGridElementCollection headerList = result[headerIdx];
                    int headerIndex = spanIndexes[headerIdx];
                    // Zero-span elements cover no column and are skipped.
                    while (headerIndex < headerList.Count && headerList[headerIndex].Span == 0)
                    {
                        spanIndexes[headerIdx]++;
                        headerIndex++;
                    }
                    if (headerIndex < headerList.Count)
                    {
                        // An unwritable column shrinks the covering header by one but still counts
                        // as consumed.
                        if (!canWrite)
                        {
                            headerList[headerIndex].Span--;
                            spanCounts[headerIdx]++;
                        }
                        // Take a span-3 header over data, stats, data. After the stats column the
                        // span is 2 and the count 1. At the third column 1 + 2 <= 3, so the count
                        // becomes 3, the pointer moves on, and the header ends with span 2.
                        if (spanCounts[headerIdx] + headerList[headerIndex].Span <= rowSize)
                        {
                            spanCounts[headerIdx] += headerList[headerIndex].Span;
                            spanIndexes[headerIdx]++;
                        }
                    }
                }
            }
            return result;
        }
        

        /// <summary>
        /// Writes the recalculated headers as records into _otherChartCells, with each writable
        /// cell moving the column by its adjusted span. Every header record except the one in the
        /// first cell slot of the last header row takes part in the vertical linking to the first
        /// grid's headers.
        /// </summary>
        private void AddChartHeaderElements(List<IGridElementCollection> headers)
        {
            var firstRow = _verticallyLinkedTablesOnPage == 1;
            var headerRef = 0;
            if (firstRow)
            {
                _verticallyLinkedHeader.Clear();
            }
            int rowCount = 0;
            foreach (List<IGridElement> row in RecalculateHeaderSpans(headers))
            {
                int rowSize = 0;
                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex = _excelDocumentCreator.CurrentEmbeddedChartRange.DefaultColumnIndex;
                foreach (IGridElement cell in row)
                {
                    if (cell != null)
                    {
                        bool canWrite = CanWriteElement(cell);
                        if (canWrite)
                        {
                            object[,,,] objArray = SaveRef(cell, true);
                            if (rowCount != headers.Count - 1 || rowSize != 0)
                            {
                                if (firstRow)
                                {
                                    _verticallyLinkedHeader.Add(objArray);
                                }
                                else
                                {
                                    objArray[0, 0, 0, 2] = _verticallyLinkedHeader[headerRef][0, 0, 0, 2];
                                }
                                headerRef++;
                            }
                            _otherChartCells.Add(objArray);
                            // Advancing by span keeps each header above the data columns it
                            // covers, since data cells advance by one.
                            _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex += cell.Span;
                        }
                    }
                    rowSize++;
                }
                rowCount++;
                _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex++;
            }
        }

        /// <summary>
        /// Each non-total data row contributes its accepted, non-statistic cells, one column each.
        /// Total rows still take a row.
        /// </summary>
        private void AddChartDataElements(IGridRowCollection dataElements)
        {
            foreach (IGridElementCollection row in dataElements)
            {
                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex = _excelDocumentCreator.CurrentEmbeddedChartRange.DefaultColumnIndex;
                if (!row.IsTotal)
                {
                    foreach (IGridElement cell in row)
                    {
                        if (OnlyAddOfType(cell.Type) && !cell.IsStats)
                        {
                            _otherChartCells.Add(SaveRef(cell, false));
                            _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex++;
                        }
                    }
                }
                _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex++;
            }
        }

        /// <summary>
        /// Builds a record at the current embedded chart position: slot 0 is the row, 1 the column,
        /// 2 a formula referring to the cell's place on the table sheet, and 3 the text. The text
        /// is the cell text for headers and empty for data.
        /// </summary>
        private object[,,,] SaveRef(IGridElement cell, bool isHeader)
        {
            var colIndex = _excelDocumentCreator.CurrentReferenceRange.ColumnIndex;
            var rowIndex = _excelDocumentCreator.CurrentReferenceRange.RowIndex;

            // if reference has been made to saved cell use that index instead
            if (_excelDocumentCreator.MapperHasCell(cell))
            {
                var mapperCell = _excelDocumentCreator.MapperCell(cell);
                // A mapped cell uses its stored offset, X from the default reference column and Y
                // from the current reference row. For example, X 2, Y 3, default column 2 and row
                // 10 give column 4, row 12, so the formula points at D12 on TableSheetName.
                colIndex = mapperCell.X + _excelDocumentCreator.CurrentReferenceRange.DefaultColumnIndex;
                rowIndex = mapperCell.Y + _excelDocumentCreator.CurrentReferenceRange.RowIndex - 1;
            }

            var reference = string.Empty;
            if (cell.ElementType == ElementType.Data && cell.IsFirst)
                reference = ""; // not add link correct cell is not at beginning
            else
                reference = string.Format(
                    CultureInfo.InvariantCulture,
                    "='{0}'!{1}{2}",
                    TableSheetName,
                    ColumnIndexToColumnLetter(colIndex),
                    rowIndex
                );

            // A "-" percentage under a percent-valued chart becomes a record whose text is 0%, for
            // data cells as well as headers.
            if (GlobalSettings.Globals.addPercentSignToValues && cell.ElementType == ElementType.Perc && cell.Text == "-")
            {
                if (_export.Template.ChartValueType == EChartValueDisplay.Percent)
                {
                    return new object[,,,]{ { { {
                        _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex,
                        _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex,
                        reference,
                        "0%"
                 }}}};
                }
            }

            var result = new object[,,,] {{{{ 
                _excelDocumentCreator.CurrentEmbeddedChartRange.RowIndex,
                _excelDocumentCreator.CurrentEmbeddedChartRange.ColumnIndex,
                reference,
                null // text get added onto the end
            }}}};
            
            result[0,0,0,3] = isHeader ? cell.Text : "";
            
            return result;
        }

        /// <summary>
        /// Converts a 1-based column number to Excel letters in bijective base 26. 1 gives A and 26
        /// gives Z. 28 gives remainder 1 (B) with 1 left, then remainder 0 (A), so AB. Zero or
        /// negative numbers give an empty string.
        /// </summary>
        private static string ColumnIndexToColumnLetter(int colIndex)
        {
            var index = colIndex;
            var retVal = string.Empty;
            var rem = 0;
            while (index > 0)
            {
                rem = (index - 1) % 26;
                retVal = ((char)(65 + rem)) + retVal;
                index = (index - rem) / 26;
            }
            return retVal;
        }

        /// <summary>
        /// Decides which display types reach a chart: data and var always, plus the one family
        /// matching the template's ChartValueType. With All, or any value that has no case, only
        /// data and var pass.
        /// </summary>
        private bool OnlyAddOfType(string displayType)
        {
            bool result = "data".Equals(displayType) || _varHeader == displayType;
            
            if (!result)
            {
                switch (_export.Template.ChartValueType)
                {
                    case EChartValueDisplay.All:
                        // do nothing
                        break;
                    case EChartValueDisplay.Percent:
                        result = "perc".Equals(displayType);
                        break;
                    case EChartValueDisplay.Frequency:
                        result = "abs".Equals(displayType) || "freq".Equals(displayType);
                        break;
                    case EChartValueDisplay.Mean:
                        result = "rm".Equals(displayType) || "av".Equals(displayType);
                        break;
                    case EChartValueDisplay.StdDeviation:
                        result = "sd".Equals(displayType);
                        break;
                    case EChartValueDisplay.CumulativePercentFreq:
                        result = "crc".Equals(displayType);
                        break;
                    case EChartValueDisplay.Value:
                        result = "val".Equals(displayType);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the template chart type to an Excel chart type, honouring IsStacked for bar, column
        /// and map, which becomes an area chart. Any other type, including None, falls back to
        /// xl3DColumn.
        /// </summary>
        private Excel.XlChartType XLChartType
        {
            get
            {
                var result = Excel.XlChartType.xl3DColumn;
                switch (_export.Template.DefaultChartType)
                {
                    case EChartType.Bar:
                        result = _export.Template.IsStacked
                                     ? Excel.XlChartType.xlBarStacked
                                     : Excel.XlChartType.xlBarClustered;
                        break;
                    case EChartType.Column:
                        result = _export.Template.IsStacked
                                     ? Excel.XlChartType.xlColumnStacked
                                     : Excel.XlChartType.xlColumnClustered;
                        break;
                    case EChartType.Line:
                        result = Excel.XlChartType.xlLine;
                        break;
                    case EChartType.Pie:
                        result = Excel.XlChartType.xlPie;
                        break;
                    case EChartType.Map:
                        result = _export.Template.IsStacked
                                     ? Excel.XlChartType.xlAreaStacked
                                     : Excel.XlChartType.xlArea;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Sets the legend exactly as the cases list them. Top and Bottom use the left position and
        /// also move the legend's top edge, to 0 or to the chart height. TopLeft uses the right
        /// position and moves the top edge to the chart height.
        /// </summary>
        private void SetXLLegendPosition(Excel.ChartObject chart)
        {
            switch (_export.Template.ChartLegendLocation)
            {
                case Positioning.Top:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionLeft;
                    chart.Chart.Legend.Top = 0;
                    break;
                case Positioning.TopRight:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionLeft;
                    break;
                case Positioning.Bottom:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionLeft;
                    chart.Chart.Legend.Top = chart.Height;
                    break;
                case Positioning.Right:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionCorner;
                    break;
                case Positioning.BottomRight:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionRight;
                    break;
                case Positioning.TopLeft:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionRight;
                    chart.Chart.Legend.Top = chart.Height;
                    break;
                case Positioning.Left:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionBottom;
                    break;
                default:
                    chart.Chart.Legend.Position = Excel.XlLegendPosition.xlLegendPositionTop;
                    break;
            }
        }

        /// <summary>
        /// Registers a further table for the same export, using the current linked-table count.
        /// </summary>
        private void NewPage()
        {
            PreparePage(false);
        }

        /// <summary>
        /// Names the embedded table and adds a chart entry to the index for this export, both keyed
        /// by how many linked tables are on the page.
        /// </summary>
        private void PreparePage(bool firstPrepare)
        {
            _excelDocumentCreator.AddEmbeddedTableName(_export, _verticallyLinkedTablesOnPage);
            _excelDocumentCreator.UpdateIndexList(ExportObjectType.Chart, _export, _verticallyLinkedTablesOnPage);
        }

        /// <summary>
        /// True when the second column of the first table in the chart data set is named after a
        /// single statistic. A data set with no tables or fewer than two columns throws, and
        /// AddImages catches that.
        /// </summary>
        private static bool IsSingleSeries(DataSet chartDataSet)
        {
            List<string> columnsInOneSeries = new List<string>(new string[] 
            {
                "abs",
                "freq",
                "av",
                "rm",
                "sd",
                "perc",
                "crc",
                "val",
            });
            return columnsInOneSeries.Contains(chartDataSet.Tables[0].Columns[1].ColumnName);
        }

        #region Dispose

        /// <summary>
        /// Temporary bitmap files are deleted on both the Dispose and finalizer paths. The lists
        /// are only cleared when called from Dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed_)
            {
                this.disposed_ = true;
                foreach (string image in _imagePaths)
                {
                    DiskHelper.Delete(image);
                }
                if (disposing)
                {
                    _imagePaths.Clear();
                    _verticallyLinkedHeader.Clear();
                }
            }

        }

        public void Dispose()
        {
            Dispose(true);
            // Once the files are gone the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes leftover temporary files if Dispose was never called.
        /// </summary>
        ~ExcelChartCreator()
        {
            Dispose(false);
        }

        #endregion
    }
}
