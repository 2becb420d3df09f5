/*
 * Declares a parameterless delegate with no return value, for callback subscribers.
 */
namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public delegate void ExportListener();
}
