/*
 * Gives charts a line view; SetChartView is called once per chart from the base constructor's
 * InitializeControls, so it runs before this constructor's body.
 */
using System;

using DevExpress.XtraCharts;

using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts 
{
    public class VallenoChartLine : VallenoChart2DBase 
    {
        public VallenoChartLine(INavigationService navigationService, IExportable export) : base(navigationService, export) 
        {
        }

        #region Build
      
        protected override void SetChartView(ChartControl chart) 
        {
            if (chart == null) throw new ArgumentNullException("chart");

            // A single-series chart needs Series[0] to exist already; otherwise the view goes on
            // SeriesTemplate, which data-generated series take.
            if (IsSingleSeries) 
            {
                chart.Series[0].View = new LineSeriesView();
            }
            else 
            {
                chart.SeriesTemplate.View = new LineSeriesView();
            }
        }
        #endregion

    }
}
