/*
 * Binds the CSV table creator to the generic table export strategy, so table results come out as
 * CSV lines.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class CSVTableStrategy : TableExportStrategy
    {
        public CSVTableStrategy()
            :base(new CSVTableCreator())
        {
            
        }
    }
}
