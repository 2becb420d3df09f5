/*
 * Assembles export strategies. For file exports it picks a document creator plus table and chart
 * strategies by export type. It also builds an HTML-only strategy around a given grid and a
 * chart-to-control strategy. Each builder uses try/finally so that disposable parts are disposed
 * if construction fails before ownership passes to the returned strategy.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports.Charts;
using System.Collections.Generic;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public static class ExportStrategyBuilder
    {
        #region Public Methods

        public static IDocumentExportStrategy FileExport(EExportType exportType)
        {
            IDocumentCreator creator = null;
            var strategyList = new List<IExportStrategy>();

            ITableExportStrategy tableStrategy = null;
            IChartExportStrategy chartStrategy = null;
            
            var success = false;
            try
            {
                // Csv sets no chart strategy, so chartStrategy stays null for that type.
                switch (exportType)
                {
                    case EExportType.Csv:
                        {
                            creator = new CSVDocumentCreator();
                            tableStrategy = new CSVTableStrategy();
                            break;
                        }
                    case EExportType.Excel:
                        {
                            creator = new ExcelDocumentCreator();
                            // The Excel table creator uses the calling thread's culture to choose
                            // the decimal separator.
                            tableStrategy = new ExcelTableStrategy(creator, System.Threading.Thread.CurrentThread.CurrentCulture);
                            chartStrategy = new ExcelChartStrategy(creator);
                            break;
                        }
                    case EExportType.Html:
                        {
                            creator = new HtmlDocumentCreator();
                            tableStrategy = new HtmlTableStrategy();
                            chartStrategy = new HtmlChartStrategy();
                            break;
                        }
                    case EExportType.PortableDocFormat:
                        {
                            creator = new PDFDocumentCreator();
                            tableStrategy = new PdfTableStrategy(creator);
                            chartStrategy = new PdfChartStrategy();
                            break;
                        }
                    case EExportType.PowerPoint:
                        {
                            creator = new PowerPointDocumentCreator();
                            tableStrategy = new PowerPointTableStrategy(creator as PowerPointDocumentCreator);
                            chartStrategy = new PowerPointChartStrategy(creator);
                            break;
                        }
                }
                strategyList.Add(tableStrategy);
                // Setting the local to null marks it as owned by the list, so the finally block
                // does not dispose it.
                tableStrategy = null;
                // Requires CurrentSettings, so this must run between StartExporting and EndExport.
                // With TablesOnly, the chart strategy stays unowned and is disposed in finally.
                if (ExportService.Instance.CurrentSettings.ExportOutputItems != EExportOutputType.TablesOnly)
                {
                    strategyList.Add(chartStrategy);
                    chartStrategy = null;
                }
                success = true;
            }
            finally
            {
                if (tableStrategy != null) tableStrategy.Dispose();
                if (chartStrategy != null) chartStrategy.Dispose();

                // The creator is disposed only when building failed. On success it passes to the
                // returned DocumentExportStrategy.
                if (!success && creator != null) creator.Dispose();
            }

            return new DocumentExportStrategy(strategyList, creator);
        }

        internal static DocumentExportStrategy HtmlExport(HtmlGrid grid)
        {
            var list = new List<IExportStrategy>(new IExportStrategy[] { new HtmlTableStrategy(grid) });
            DocumentExportStrategy retVal;
            IDocumentCreator creator = new HtmlDocumentCreator();

            try
            {
                retVal = new DocumentExportStrategy(list, creator);
                // Once the DocumentExportStrategy holds the creator, nulling the local stops
                // finally from disposing it.
                creator = null;
            }
            finally
            {
                if (creator != null) creator.Dispose();
            }

            return retVal;
        }

        public static ChartExportStrategy ChartExport()
        {
            ChartExportStrategy retVal;
            IChartExportCreator creator = new ControlChartCreator();
            
            try
            {
                retVal = new ChartExportStrategy(creator);
                // As in HtmlExport, the creator is disposed only if the strategy constructor
                // throws.
                creator = null;
            }
            finally
            {
                if (creator != null) creator.Dispose();
            }

            return retVal;
        }

        #endregion
    }
}
