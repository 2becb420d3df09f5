namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    /// <summary>
    /// Es el tipo de objetos que se desea exportar
    /// </summary>
    public enum ExportObjectType
    {
        /// <summary>
        /// Values are implicit from 0; reordering changes any stored numbers.
        /// </summary>
        Table,
        Chart,
        TableAndChart
    };
}
