/*
 * Binds the base chart export flow to an Excel chart creator that wraps the supplied document
 * creator.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    internal class ExcelChartStrategy:ChartExportStrategy
    {
        public ExcelChartStrategy(IDocumentCreator documentCreator):base(new ExcelChartCreator(documentCreator))
        {

        }
        
    }
}
