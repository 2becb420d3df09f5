/*
 * Horizontal variant of the grouped bar chart. It reverses each table's rows before the charts are
 * built, then uses the same stacked or side-by-side bar views as the vertical variant. Finally it
 * rotates the diagram so the bars run horizontally. Because of the rotation, the gridline option
 * is remapped to the swapped axes and the legend lists its items bottom to top.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Data;

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts
{
    /// <seealso cref="DORVERIO.Developer.Infrastructure.Data.Exports.Charts.VallenoChartBase" />
    public class VallenoChartBarSideBySideHorizontal : VallenoChart2DBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VallenoChartBarSideBySideHorizontal" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="export">The export.</param>
        public VallenoChartBarSideBySideHorizontal(DORVERIO.Developer.Common.INavigationService navigationService, DORVERIO.Developer.Common.IExportable export)
            : base(navigationService, export)
        {
        }

        #endregion

        /// <summary>
        /// Transforms the data set.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">dataSet</exception>
        protected override DataSet TransformDataSet(DataSet dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException("dataSet");
            // Clone copies the schema only. Its cloned tables are removed so each source table's
            // own clone can be added under the same name without a duplicate-name clash.
            DataSet modifyDataSet = dataSet.Clone();

            DataTable newTable = null;
            DataRow newRow = null;
            modifyDataSet.Tables.Clear();
            foreach (DataTable table in dataSet.Tables)
            {
                // newTable has the source columns but no rows.
                newTable = table.Clone();
                newTable.Clear();
                modifyDataSet.Tables.Add(newTable);

                // Rows are copied last to first, so rows A, B, C become C, B, A. Only values are
                // copied, via ItemArray, and the source DataSet is not changed.
                for (int i = table.Rows.Count - 1; i > -1; i--)
                {
                    newRow = newTable.NewRow();
                    newRow.ItemArray = table.Rows[i].ItemArray;
                    newTable.Rows.Add(newRow);
                }
            }

            return modifyDataSet;
        }

        #region VallenoChartBase Overrides

        /// <summary>
        /// Sets the chart view.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <exception cref="System.ArgumentNullException">chart</exception>
        protected override void SetChartView(ChartControl chart)
        {
            if (chart == null) throw new ArgumentNullException("chart");

            if (this.Template.IsStacked)
            {
                if (IsSingleSeries)
                {
                    chart.Series[0].View = new StackedBarSeriesView();
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
                else
                {
                    // Same stacked maximum as the vertical bars: per-index sums across series,
                    // with the largest becoming the Y maximum.
                    chart.SeriesTemplate.View = new StackedBarSeriesView();
                    List<List<double>> MyListOfValues = new List<List<double>>();
                    List<double> Topbars = new List<double>();
                    int pointCount = 0;
                    // pointCount is the length of the longest series; shorter series add nothing
                    // at indexes they lack.
                    foreach (Series s in chart.Series) pointCount = Math.Max(pointCount, s.Points.Count);
                    // Example: series [1, 4] and [2, 2] give the totals 3 and 6, so MaxValue is 6.
                    for (int i = 0; i < pointCount; i++)
                    {
                        List<double> Bars = new List<double>();
                        for (int j = 0; j < chart.Series.Count; j++)
                        {
                            if (i < chart.Series[j].Points.Count)
                                Bars.Add(chart.Series[j].Points[i].Values[0]);
                        }
                        MyListOfValues.Add(Bars);
                    }
                    foreach (List<double> l in MyListOfValues)
                    {
                        double f = 0d;
                        foreach (double j in l)
                        {
                            f += j;
                        }
                        Topbars.Add(f);
                    }
                    // After sorting, the last element is the largest total.
                    Topbars.Sort();
                    // With no points, MaxValue keeps its earlier value, whereas the area and
                    // vertical bar charts switch to automatic in that case.
                    if (Topbars.Count > 0)
                        (chart.Diagram as XYDiagram).AxisY.WholeRange.MaxValue = Topbars[Topbars.Count - 1];
                }
            }
            else
            {
                if (IsSingleSeries)
                {
                    chart.Series[0].View = new SideBySideBarSeriesView();
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
                else
                {
                    chart.SeriesTemplate.View = new SideBySideBarSeriesView();
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
            }
            // The legend direction is set for every view, stacked or not.
            chart.Legend.Direction = LegendDirection.BottomToTop;


            XYDiagram diagram = null;
            diagram = chart.Diagram as XYDiagram;

            // Rotated puts the argument (X) axis vertical and the value (Y) axis horizontal.
            diagram.Rotated = true;

            // Because of the rotation, this mapping is the inverse of the one in
            // VallenoChart2DBase.BuildCharts: HORIZONTAL now shows the X-axis lines. For these
            // four values it overwrites whatever gridline visibility the diagram had before.
            switch (this.Template.ChartGridLines)
            {
                case DORVERIO.Developer.Common.EChartGridLine.HORIZONTAL:
                    diagram.AxisX.GridLines.Visible = true;
                    diagram.AxisY.GridLines.Visible = false;
                    break;
                case DORVERIO.Developer.Common.EChartGridLine.VERTICAL:
                    diagram.AxisX.GridLines.Visible = false;
                    diagram.AxisY.GridLines.Visible = true;
                    break;
                case DORVERIO.Developer.Common.EChartGridLine.BOTH:
                    diagram.AxisX.GridLines.Visible = true;
                    diagram.AxisY.GridLines.Visible = true;
                    break;
                case DORVERIO.Developer.Common.EChartGridLine.NONE:
                    diagram.AxisX.GridLines.Visible = false;
                    diagram.AxisY.GridLines.Visible = false;
                    break;
            }
        }

        #endregion

    }
}
