/*
 * Nests a two-value enum, file or text, inside a static class.
 */
namespace SPSSConnector
{
    public static class Helpers
    {
        public enum VarModes 
        {
            file,
            text
        }

    }
}
