/*
 * Builds one XY chart per table of the export's DataSet and stacks the charts vertically in
 * panel2. The DataSet first passes through TransformDataSet, which subclasses may override. Each
 * table is then bound either as a single bar series or as one series per distinct value of its
 * first column, depending on whether its second column is a value column. Axis fonts, colors,
 * titles, tickmarks, gridlines and value labels come from Template. IsSingleSeries is set for each
 * table and read by the SetChartView overrides. Each finished chart is added to Charts, which
 * ImageChartCreator renders.
 */
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DORVERIO.Developer.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq; 

namespace DORVERIO.Developer.Infrastructure.Data.Exports.Charts
{
    /// <seealso cref="DORVERIO.Developer.Infrastructure.Data.Exports.Charts.VallenoChartBase" />
    public abstract class VallenoChart2DBase : VallenoChartBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VallenoChart2DBase"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="export">The export.</param>
        protected VallenoChart2DBase(INavigationService navigationService, IExportable export)
            : base(navigationService, export)
        {
            
        }

        /// <summary>
        /// Builds the charts.
        /// </summary>
        protected override void BuildCharts()
        {
            //Fields
            int currentY = 0;

            var label = string.Empty;
            ChartControl chart = null;
            XYDiagram diagram = null;

            Series singleSeries = null;

            // Category label shared by all charts; when it is empty, each table supplies its own
            // label further down.
            label = DataSet.ExtendedProperties[ExtendedPropertyKey.CategoryLabelName].ToString();

            // The horizontal bar subclass overrides this to reverse each table's row order; every
            // later step reads the transformed tables.
            DataSet tempDataSet = TransformDataSet(DataSet);
            // index counts tables and is passed to AddHeaders.
            int index = 0;
            foreach (DataTable table in tempDataSet.Tables)
            {
                chart = this.CreateChart();
                chart.DataSource = table;
                // If the second column is a value column, the first column holds the arguments and
                // one bar series named after the table carries all points. Otherwise the first
                // column names the series and the second holds the arguments, and the chart
                // generates one series per distinct name from SeriesTemplate.
                if (this.ValueColumns.Contains(table.Columns[1].ColumnName))
                {
                    // IsSingleSeries is object state, so after the loop it reflects only the last
                    // table.
                    this.IsSingleSeries = true;
                    singleSeries = new Series(table.TableName, ViewType.Bar);
                    chart.Series.Add(singleSeries);
                    singleSeries.DataSource = table;
                    singleSeries.ArgumentDataMember = table.Columns[0].ColumnName;

                }
                else
                {
                    this.IsSingleSeries = false;
                    chart.SeriesDataMember = table.Columns[0].ColumnName;

                    chart.SeriesTemplate.ArgumentDataMember = table.Columns[1].ColumnName;


                }


                // Value members go to the real series or to the template, matching the layout
                // chosen above.
                if (this.IsSingleSeries)
                {
                    chart.Series[0].ValueDataMembers.Clear();
                    chart.Series[0].ValueDataMembers.AddRange(GetValueColumn(table));
                }
                else
                {
                    chart.SeriesTemplate.ValueDataMembers.Clear();
                    chart.SeriesTemplate.ValueDataMembers.AddRange(GetValueColumn(table));
                }

                //Footers
                AddFooters(DataSet.ExtendedProperties[ExtendedPropertyKey.Footers] as Dictionary<string, string>, chart);

                //Headers
                AddHeaders(DataSet.ExtendedProperties[ExtendedPropertyKey.Headers] as Dictionary<string, string>, chart, index);

                //Diagram
                diagram = chart.Diagram as XYDiagram;

                //Axes Label Positions
                diagram.AxisX.Label.Angle = this.Template.XAxisTilt;
                diagram.AxisY.Label.Angle = this.Template.YAxisTilt;

                //Axes Label Fonts
                diagram.AxisX.Label.Font = Template.AxisLabelFont.Clone() as Font;
                // Both axes receive separate clones of the template font, so no axis shares a Font
                // instance with the template or with the other axis.
                diagram.AxisY.Label.Font = Template.AxisLabelFont.Clone() as Font;

                //Axes Label Colors
                diagram.AxisX.Label.TextColor = Template.AxisLabelFontColor;
                diagram.AxisY.Label.TextColor = Template.AxisLabelFontColor;

                //Axes Title Fonts
                diagram.AxisX.Title.Font = Template.AxisTitleFont.Clone() as Font;
                diagram.AxisY.Title.Font = Template.AxisTitleFont.Clone() as Font;

                //Axes Title Colors
                diagram.AxisX.Title.TextColor = Template.AxisTitleFontColor;
                diagram.AxisY.Title.TextColor = Template.AxisTitleFontColor;

                //Axes Label Visibility
                diagram.AxisX.Title.Visibility = DefaultBoolean.True;
                diagram.AxisY.Title.Visibility = DefaultBoolean.True;

                //Axes Titles
                diagram.AxisX.Title.Text = VallenoChartBase.BreakString(label, this.Template.AxisTitleFont.Size, 2);
                // The X title uses the shared label, which may be empty and is then replaced
                // below. The Y title is the template's value type name. Both pass through
                // BreakString at the axis title font size with 2 as its last argument.
                diagram.AxisY.Title.Text = VallenoChartBase.BreakString(this.Template.ChartValueType.ToString(), this.Template.AxisTitleFont.Size, 2);

                //Axes Tickmarks
                diagram.AxisX.Tickmarks.Visible = this.Template.ShowAxisTicks;
                diagram.AxisY.Tickmarks.Visible = this.Template.ShowAxisTicks;

                //Axes Gridlines
                switch (this.Template.ChartGridLines)
                {
                    // In this unrotated layout, HORIZONTAL lines come from the Y axis and VERTICAL
                    // lines from the X axis; any other enum value leaves gridline visibility
                    // unchanged.
                    case EChartGridLine.HORIZONTAL:
                        diagram.AxisX.GridLines.Visible = false;
                        diagram.AxisY.GridLines.Visible = true;
                        break;
                    case EChartGridLine.VERTICAL:
                        diagram.AxisX.GridLines.Visible = true;
                        diagram.AxisY.GridLines.Visible = false;
                        break;
                    case EChartGridLine.BOTH:
                        diagram.AxisX.GridLines.Visible = true;
                        diagram.AxisY.GridLines.Visible = true;
                        break;
                    case EChartGridLine.NONE:
                        diagram.AxisX.GridLines.Visible = false;
                        diagram.AxisY.GridLines.Visible = false;
                        break;
                }

                //Axis Label
                if (string.IsNullOrEmpty(label))
                {
                    // Fallback: the table's own category label is parsed around its first '*'.
                    label = table.ExtendedProperties[ExtendedPropertyKey.CategoryLabelName].ToString();

                    // If '*' is past the first character and is the second-to-last one, the text
                    // before it minus one more character is kept, e.g. "Region *A" gives "Region".
                    // Otherwise the text from two characters after it is kept, e.g. "Sales *
                    // Region" gives "Region". With no '*' (IndexOf gives -1) the whole label is
                    // trimmed, and with '*' first the text after it is trimmed.
                    if (label.IndexOf("*", StringComparison.Ordinal) > 0)
                    {
                        if (label.IndexOf("*", StringComparison.Ordinal) + 2 == label.Length)
                            label = label.Substring(0, label.IndexOf("*", StringComparison.Ordinal) - 1);
                        else
                            label = label.Substring(label.IndexOf("*", StringComparison.Ordinal) + 2, label.Length - (label.IndexOf("*", StringComparison.Ordinal) + 2));
                    }
                    else
                        label = label.Substring(label.IndexOf("*", StringComparison.Ordinal) + 1).Trim();
                    // Overwrites the X title that was set earlier from the empty shared label.
                    diagram.AxisX.Title.Text = VallenoChartBase.BreakString(label, diagram.AxisX.Title.Font.Size, 2);

                    // Clearing label again makes the next table take this fallback path too,
                    // instead of reusing this table's label.
                    label = string.Empty;
                }
                // The chart fills the panel only when the original DataSet has exactly one table;
                // with several tables, charts keep the fixed size and are placed by Top.
                chart.Dock = DataSet.Tables.Count == 1 ? DockStyle.Fill : DockStyle.None;
                // currentY stacks the charts: the first starts at 0, the second at ChartHeight,
                // the third at 2×ChartHeight.
                chart.Top = currentY;
                chart.Size = new System.Drawing.Size(ChartWidth, ChartHeight);
                if (this.IsSingleSeries)
                {
                    if (Template.ShowSeriesValues)
                    {
                        chart.Series[0].LabelsVisibility = DefaultBoolean.True;

                        // {V:F0} shows each point value with no decimals, e.g. 12.7 appears as 13.
                        chart.Series[0].Label.TextPattern = "{V:F0}";


                    }
                    else
                    {
                        chart.Series[0].LabelsVisibility = DefaultBoolean.False;
                    }
                }
                else
                {
                    if (Template.ShowSeriesValues)
                    {
                        chart.SeriesTemplate.LabelsVisibility = DefaultBoolean.True;

                        chart.SeriesTemplate.Label.TextPattern = "{V:F0}";


                    }
                    else
                    {
                        chart.SeriesTemplate.LabelsVisibility = DefaultBoolean.False;
                    }
                }

                    //Control Properties
                    panel2.AutoScroll = true;
                    // panel2 scrolls, so stacked charts that extend past its height can still be
                    // reached.
                    panel2.Controls.Add(chart);

                    //Add Chart To Collection
                    currentY += ChartHeight;
                    // Charts is the collection ImageChartCreator iterates for export.
                    this.Charts.Add(chart);

                //Increment Index
                ++index;
            }
        }
    }
}
