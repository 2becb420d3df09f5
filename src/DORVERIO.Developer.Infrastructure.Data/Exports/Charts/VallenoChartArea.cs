/*
 * Sets the series view of an area chart built by VallenoChart2DBase: plain or stacked areas, each
 * with Transparency 150. The view goes on the single series or on the series template, according
 * to IsSingleSeries. For stacked multi-series charts the Y axis maximum is fixed to the largest
 * total at any point index. In every other case the axis range is automatic.
 */
using System;
using DORVERIO.Developer.Common;
using DevExpress.XtraCharts;
using System.Collections.Generic;
namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts
{
    public class VallenoChartArea : VallenoChart2DBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VallenoChartArea" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="export">The export.</param>
        public VallenoChartArea(INavigationService navigationService, IExportable export)
            : base(navigationService, export)
        {
        }

        #endregion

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
                    // A single series has nothing to stack on, so its range stays automatic.
                    chart.Series[0].View = new StackedAreaSeriesView();
                    (chart.Series[0].View as StackedAreaSeriesView).Transparency = 150;
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
                else
                {
                    chart.SeriesTemplate.View = new StackedAreaSeriesView();
                    (chart.SeriesTemplate.View as StackedAreaSeriesView).Transparency = 150;
                    // Stacked maximum: values are grouped by point index across all generated
                    // series and each group is summed; the largest sum becomes the AxisY MaxValue.
                    // Only Values[0] of each point is used.
                    List<List<double>> MyListOfValues = new List<List<double>>();
                    List<double> Topbars = new List<double>();
                    int pointCount = 0;
                    // pointCount is the length of the longest series, so no index is skipped when
                    // series differ in length.
                    foreach (Series s in chart.Series) pointCount = Math.Max(pointCount, s.Points.Count);
                    // Example: series A with values 3 and 5 and series B with 4 give the groups
                    // [3,4] and [5], the sums 7 and 5, and a MaxValue of 7.
                    for (int i = 0; i < pointCount; i++)
                    {
                        List<double> Bars = new List<double>();
                        for (int j = 0; j < chart.Series.Count; j++)
                        {
                            // A series shorter than pointCount adds nothing to the later groups.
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
                    // After the ascending sort, the last element is the largest total.
                    Topbars.Sort();
                    // With no points at all, the range falls back to automatic.
                    if (Topbars.Count > 0)
                        (chart.Diagram as XYDiagram).AxisY.WholeRange.MaxValue = Topbars[Topbars.Count - 1];
                    else
                        (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
            }
            else
            {
                if (IsSingleSeries)
                {
                    chart.Series[0].View = new AreaSeriesView();
                    (chart.Series[0].View as AreaSeriesView).Transparency = 150;
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
                else
                {
                    // Unstacked areas overlap, so the axis is left to fit the values
                    // automatically.
                    chart.SeriesTemplate.View = new AreaSeriesView();
                    (chart.SeriesTemplate.View as AreaSeriesView).Transparency = 150;
                    (chart.Diagram as XYDiagram).AxisY.WholeRange.Auto = true;
                }
            }
        }

        #endregion
    }
}
