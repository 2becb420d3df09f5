/*
 * Combines an ExcelTableCreator for the given culture with a TableExportHelper bound to the shared
 * document creator. All other behaviour comes from TableExportStrategy.
 */
using System.Globalization;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    internal class ExcelTableStrategy : TableExportStrategy
    {
        public ExcelTableStrategy(IDocumentCreator creator, CultureInfo culture) :
            base(new ExcelTableCreator(culture), new TableExportHelper(creator))
        {
        }
    }
}
