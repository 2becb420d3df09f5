/*
 * Builds DevExpress 2D pie charts from the tables of DataSet and adds each chart to panel2 and to
 * Charts. A table whose second column is one of ValueColumns becomes one pie that fills the panel.
 * Any other table is split by the distinct values of its second column, and each part gets its own
 * pie, stacked vertically in a scrolling panel. In both paths the rows are reversed before
 * binding, column 0 supplies slice arguments, and GetValueColumn picks the values. Template
 * settings decide colors, fonts, label text and label position, while footers and headers come
 * from the DataSet's extended properties.
 */
using System;
using DevExpress.XtraCharts;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using System.Data;
using System.Globalization;

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts
{
    public class VallenoChartPie2D : VallenoChartBase
    {
        #region -- CONSTRUCTOR --

        public VallenoChartPie2D(INavigationService navigationService, IExportable export)
            : base(navigationService, export)
        {
        }

        #endregion

        #region -- IMPLEMENTATION --

        #region BuildCharts
        protected override void BuildCharts()
        {
            #region Variable Declaration
            int chartCounter = 0;
            int ypos = 0;
            ChartTitle titleHead = null;
            ChartControl chart = null;
            DataTable dtTransposed = null;
            #endregion

            foreach (DataTable dtOrginal in DataSet.Tables)
            {
                #region Single Series Chart Creation...
                // Needs at least two columns. If the second column's name is a value column, the
                // table already holds a single series.
                if (ValueColumns.Contains(dtOrginal.Columns[1].ColumnName))
                {
                    IsSingleSeries = true;

                    #region Loop to Build charts
                    chart = CreateChart();
                    chart.BackColor = Template.ChartColor;
                    // Rows are bound in reverse order, so the last source row becomes the first
                    // slice.
                    dtTransposed = ReverseTable(dtOrginal);
                    chart.DataSource = dtTransposed;
                    // The series takes the reversed table's name, which Clone copies from the
                    // source table.
                    Series series = new Series(dtTransposed.TableName, ViewType.Pie);
                    // Until the chart takes the series, any binding failure disposes it in the
                    // finally block; once added, the chart owns it.
                    bool success = false;
                    try
                    {

                        #region Adding add values to each series
                        series.DataSource = dtTransposed;
                        series.ArgumentDataMember = dtTransposed.Columns[0].ColumnName;
                        series.ValueDataMembers.Clear();
                        series.ValueDataMembers.AddRange(GetValueColumn(dtTransposed));
                        chart.Series.Add(series);

                        success = true;
                    }
                    finally
                    {
                        if (!success) series.Dispose();
                    }
                    #endregion

                    #region Main-Section
                    (chart.Diagram as SimpleDiagram).Dimension = 2;
                    // The default label shows each slice's share as a whole percentage, for
                    // example 50 of a total of 200 reads 25%. The switch below replaces it for the
                    // three listed settings.
                    series.Label.TextPattern = "{VP:p0}";
                    (series.View as PieSeriesView).Rotation = 90;


                    (chart.Diagram as SimpleDiagram).Dimension = 2;
                    (chart.Diagram as SimpleDiagram).LayoutDirection = LayoutDirection.Horizontal;

                    #region  ReportFooters for Chart

                    // The as cast yields null when the extended property is missing or is not a
                    // string dictionary.
                    AddFooters(DataSet.ExtendedProperties[ExtendedPropertyKey.ReportFooters] as Dictionary<string, string>, chart);

                    #endregion

                    #region Report Headers for Chart
                    AddHeaders(DataSet.ExtendedProperties[ExtendedPropertyKey.ReportHeaders] as Dictionary<string, string>, chart, 0);

                    #endregion

                    #region Title
                    // The title is cleared after the chart takes it, so finally disposes it only
                    // if adding failed. The cloned font gives the title its own Font instance,
                    // separate from the template's.
                    titleHead = new ChartTitle();
                    try
                    {
                        SetTitlePosition(titleHead, Positioning.Center);
                        titleHead.Font = Template.TitleFont.Clone() as System.Drawing.Font;
                        titleHead.Text = Template.ChartValueType.ToString();
                        chart.Titles.Add(titleHead);
                        titleHead = null;
                    }
                    finally
                    {
                        if (titleHead != null) titleHead.Dispose();
                    }
                    #endregion

                    #region Chart values Display
                    // All three listed options label slices with the argument and the value to two
                    // decimals, such as "North - 12.50". Argument and ArgumentAndValues also set
                    // the legend to the argument alone. Values leaves the legend as it was, and
                    // any other setting keeps the percentage label.
                    switch (Template.ShowPieSeriesValues)
                    {
                        case EChartPieSeriesValuesShow.Argument:
                            series.Label.TextPattern = "{A} - {V:n2}";
                            series.LegendTextPattern = "{A}";
                            break;
                        case EChartPieSeriesValuesShow.Values:
                            series.Label.TextPattern = "{A} - {V:n2}";
                            break;
                        case EChartPieSeriesValuesShow.ArgumentAndValues:
                            series.Label.TextPattern = "{A} - {V:n2}";
                            series.LegendTextPattern = "{A}";

                            break;
                    }
                    #endregion

                    #region Place Pie-Labels
                    // Inside puts labels on the slices, OutSideWithoutConnector places them
                    // outside, and OutSideWithConnector uses the two-column layout. Other values
                    // keep the default position. The cast depends on the series having a pie view.
                    switch (Template.PieSeriesValuesDisplay)
                    {
                        case EChartPieSeriesValuesDisplay.Inside:
                            (series.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Inside;
                            break;
                        case EChartPieSeriesValuesDisplay.OutSideWithoutConnector:
                            (series.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Outside;
                            break;
                        case EChartPieSeriesValuesDisplay.OutSideWithConnector:
                            (series.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.TwoColumns;
                            break;
                    }
                    #endregion
                    #endregion

                    // The single chart fills the panel; only the multi-series path stacks charts
                    // with ypos.
                    chart.Dock = DockStyle.Fill;
                    chart.Size = new System.Drawing.Size(ChartWidth, ChartHeight);
                    panel2.Controls.Add(chart);
                    this.Charts.Add(chart);
                    #endregion
                }
                #endregion

                #region Multiple Series Chart Creation...
                else
                {
                    IsSingleSeries = false;
                    // Produces one sub-table per distinct second-column value, in order of first
                    // appearance, each tagged with HQ, HC and SQ for its titles.
                    DataSet dsSeriesSplitted = SplitSeriesResults(dtOrginal);

                    foreach (DataTable dt in dsSeriesSplitted.Tables)
                    {
                        chart = CreateChart();
                        chart.BackColor = Template.ChartColor;
                        dtTransposed = ReverseTable(dt);
                       
                        chart.DataSource = dtTransposed;
                        // Each sub-table holds one second-column value, so binding series by that
                        // column makes the template generate one pie series per chart.
                        chart.SeriesDataMember = dtTransposed.Columns[1].ColumnName;
                        // Clones keep the column names, so the original table's first column name
                        // also addresses the reversed sub-table.
                        chart.SeriesTemplate.ArgumentDataMember = dtOrginal.Columns[0].ColumnName;
                        
                        // Settings go on SeriesTemplate because these series are generated from it
                        // at binding time, not added by hand as in the single-series path.
                        chart.SeriesTemplate.View = new PieSeriesView();
                        (chart.SeriesTemplate.View as PieSeriesView).Rotation = 90;

                        chart.SeriesTemplate.ValueDataMembers.Clear();
                        chart.SeriesTemplate.ValueDataMembers.AddRange(GetValueColumn(dtTransposed));

                        // Sets percentage labels with the argument as legend text; the
                        // value-display switch below may set them again.
                        chart.SeriesTemplate.Label.TextPattern = "{VP:p0}"; 
                        chart.SeriesTemplate.LegendTextPattern = "{A}";


                        chart.Legend.Direction = LegendDirection.BottomToTop;

                        (chart.Diagram as SimpleDiagram).Dimension = 2;

                       
                        #region  ReportFooters for Chart

                        AddFooters(DataSet.ExtendedProperties[ExtendedPropertyKey.ReportFooters] as Dictionary<string, string>, chart);

                        #endregion

                        #region Report Headers for Chart
                        AddHeaders(DataSet.ExtendedProperties[ExtendedPropertyKey.ReportHeaders] as Dictionary<string, string>, chart, -1);

                        #endregion

                        #region Headers on Charts

                        // Each chart gets three stacked titles: the SQ text, a "for HQ = HC"
                        // subtitle, and the value type centered. SQ passes through BreakString
                        // twice, first with the template title size and then with the cloned
                        // font's size, which is the same value.
                        titleHead = new ChartTitle();
                        SetTitlePosition(titleHead, Template.TitlePlacement);
                        titleHead.Font = Template.TitleFont.Clone() as System.Drawing.Font;
                        titleHead.TextColor = Template.TitleFontColor;
                        titleHead.Text = VallenoChartBase.BreakString(VallenoChartBase.BreakString(dt.ExtendedProperties["SQ"].ToString(), Template.TitleFont.Size), titleHead.Font.Size);
                        chart.Titles.Add(titleHead);

                        titleHead = new ChartTitle();
                        SetTitlePosition(titleHead, Template.TitlePlacement);
                        // This is a new regular-style font in the title family at the axis-title
                        // size, so the subtitle can be smaller and plainer than the main title.
                        titleHead.Font = new System.Drawing.Font(Template.TitleFont.FontFamily, Template.AxisTitleFont.Size, System.Drawing.FontStyle.Regular);
                        // For HQ "Region" and HC "West", the subtitle reads "for Region = West",
                        // with each part passed through BreakString first.
                        titleHead.Text = string.Format(CultureInfo.InvariantCulture, "for {0} = {1}", VallenoChartBase.BreakString(dt.ExtendedProperties["HQ"].ToString(), Template.TitleFont.Size), VallenoChartBase.BreakString(dt.ExtendedProperties["HC"].ToString(), Template.TitleFont.Size));
                        titleHead.TextColor = Template.TitleFontColor;
                        chart.Titles.Add(titleHead);

                        titleHead = new ChartTitle();
                        SetTitlePosition(titleHead, Positioning.Center);
                        titleHead.Font = Template.TitleFont.Clone() as System.Drawing.Font;
                        titleHead.Text = Template.ChartValueType.ToString();
                        chart.Titles.Add(titleHead);

                        #endregion
                        #region Chart values Display
                        // With IsSingleSeries set false for this path, the template branches
                        // apply. Every listed option shows percentages, and Argument and
                        // ArgumentAndValues also set the legend to the argument.
                        switch (Template.ShowPieSeriesValues)
                        {
                            case EChartPieSeriesValuesShow.Argument:
                                if (IsSingleSeries)
                                {
                                    chart.Series[0].Label.TextPattern = "{VP:p0}";
                                    chart.Series[0].LegendTextPattern = "{A}";
                                }
                                else
                                {                                  
                                    chart.SeriesTemplate.Label.TextPattern = "{VP:p0}";
                                    chart.SeriesTemplate.LegendTextPattern = "{A}";
                                                                 
                                }
                                break;
                            case EChartPieSeriesValuesShow.Values:
                                if (IsSingleSeries)
                                {
                                    chart.Series[0].Label.TextPattern = "{VP:p0}";
                                }
                                else
                                {
                                    chart.SeriesTemplate.Label.TextPattern = "{VP:p0}";
                                }                             
                                break;
                            case EChartPieSeriesValuesShow.ArgumentAndValues:
                                if (IsSingleSeries)
                                {
                                    chart.SeriesTemplate.Label.TextPattern = "{VP:p0}";
                                    chart.SeriesTemplate.LegendTextPattern = "{A}";
                                }
                                else
                                {
                                    chart.SeriesTemplate.Label.TextPattern = "{VP:p0}";
                                    chart.SeriesTemplate.LegendTextPattern = "{A}";
                                }                              

                                break;
                        }
                        #endregion
                        #region Place Pie-Labels
                            // Maps the display option to a label position the same way as the
                            // single-series path, applied to the template while IsSingleSeries is
                            // false.
                            switch (Template.PieSeriesValuesDisplay)
                            {
                                case EChartPieSeriesValuesDisplay.Inside:
                                    if (IsSingleSeries)
                                      (chart.Series[0].Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Inside;
                                    else
                                     (chart.SeriesTemplate.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Inside;
                                    break;
                                case EChartPieSeriesValuesDisplay.OutSideWithoutConnector:
                                    if (IsSingleSeries)
                                      (chart.Series[0].Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Outside;
                                    else
                                     (chart.SeriesTemplate.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.Outside;
                                    break;
                                case EChartPieSeriesValuesDisplay.OutSideWithConnector:
                                    if (IsSingleSeries)
                                     (chart.Series[0].Label as PieSeriesLabel).Position = PieSeriesLabelPosition.TwoColumns;
                                    else
                                    (chart.SeriesTemplate.Label as PieSeriesLabel).Position = PieSeriesLabelPosition.TwoColumns;
                                    break;
                            }
                        #endregion
                        // Charts are stacked rather than docked. Each chart's top is ypos, which
                        // then grows by ChartHeight, so with a height of 300 the third chart
                        // starts at 600. AutoScroll lets the panel reach charts below its edge.
                        chart.Dock = DockStyle.None;
                        chart.Top = ypos;
                        chart.Size = new System.Drawing.Size(ChartWidth, ChartHeight);
                        panel2.AutoScroll = true;
                        panel2.Controls.Add(chart);

                        ypos += ChartHeight;

                        this.Charts.Add(chart);

                        chartCounter++;
                    }
                }
                #endregion                
            }
        }
        #endregion
        #region SetChartView
        /// <summary>
        /// Overrides the base hook without changing the chart; pie view settings are made in
        /// BuildCharts.
        /// </summary>
        protected override void SetChartView(ChartControl chart)
        {
        }
        #endregion

        #region SplitSeriesResults
        /// <summary>
        /// Walks the rows once. The first time a second-column value appears, it adds the sub-table
        /// of all rows with that value and tags it from that first row: HQ from column 4, HC from
        /// column 1 and SQ from column 5, so at least six columns are needed. Values A, B, A give
        /// two tables, A with two rows and B with one. These tags overwrite the ones SelectDistinct
        /// copied. On an exception the partial DataSet is disposed and the exception propagates.
        /// </summary>
        private static DataSet SplitSeriesResults(DataTable table)
        {
            DataSet dsSplitted = new DataSet();
            bool success = false;
            try
            {
                dsSplitted.Locale = CultureInfo.InvariantCulture;
                ArrayList arrSeriesName = new ArrayList();
                foreach (DataRow row in table.Rows)
                {
                    if (arrSeriesName.Contains(row[1].ToString()) == false)
                    {
                        arrSeriesName.Add(row[1].ToString());
                        dsSplitted.Tables.Add(SelectDistinct(row[1].ToString(), table));
                        dsSplitted.Tables[dsSplitted.Tables.Count - 1].ExtendedProperties["HQ"] = row[4].ToString();
                        dsSplitted.Tables[dsSplitted.Tables.Count - 1].ExtendedProperties["HC"] = row[1].ToString();
                        dsSplitted.Tables[dsSplitted.Tables.Count - 1].ExtendedProperties["SQ"] = row[5].ToString();
                    }
                }
                success = true;
            }
            finally
            {
                if (!success) dsSplitted.Dispose();
            }
            return dsSplitted;
        }
        #endregion
        #region SelectDistinct
        /// <summary>
        /// Builds a table named after the series with the source's column names and types, then
        /// imports every row whose second column equals SeriesName. HQ, HC and SQ come only from
        /// the first column's extended properties, because the key check passes just once.
        /// </summary>
        private static DataTable SelectDistinct(String SeriesName, DataTable SourceTable)
        {
            DataTable dt = new DataTable(SeriesName);
            bool success = false;
            try
            {
                dt.Locale = CultureInfo.InvariantCulture;
                foreach (DataColumn dc in SourceTable.Columns)
                {
                    dt.Columns.Add(dc.ColumnName, dc.DataType);

                    if (dt.ExtendedProperties.ContainsKey("HQ") == false)
                    {
                        dt.ExtendedProperties.Add("HQ", dc.ExtendedProperties["HQ"]);
                        dt.ExtendedProperties.Add("HC", dc.ExtendedProperties["HC"]);
                        dt.ExtendedProperties.Add("SQ", dc.ExtendedProperties["SQ"]);
                    }
                }
                // The value is quoted inside a DataTable.Select filter, so a name such as O'Neil
                // is written as 'O''Neil' and the quote does not end the literal.
                string findRule = string.Format(CultureInfo.InvariantCulture, "[{0}] = '{1}'", SourceTable.Columns[1], EscapeChars(SeriesName));
                foreach (DataRow dr in SourceTable.Select(findRule))
                {
                    dt.ImportRow(dr);
                }
                success = true;
            }
            finally
            {
                if (!success) dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// Doubles single quotes, the escape that Select expressions use inside string literals.
        /// </summary>
        private static string EscapeChars(string source)
        {
            return source.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Returns a copy with the same columns and the rows in reverse order: rows r0, r1, r2 come
        /// back as r2, r1, r0. Columns are not swapped with rows.
        /// </summary>
        private static DataTable ReverseTable(DataTable table)
        {
            //make a new table
            DataRow row = null;
            DataTable tblNew = table.Clone();
            // Clone copies only the schema, so the new table starts empty before the rows are
            // added.
            tblNew.Clear();
            //iterate backwards through the rows
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                //create a new row
                row = tblNew.NewRow();
                //set its content to that of the specified row
                row.ItemArray = table.Rows[i].ItemArray;
                tblNew.Rows.Add(row);//add the row to the end
            }
            return tblNew;
        }

        #endregion
    }
}
