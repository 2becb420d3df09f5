/*
 * Exception for invalid table definitions, such as a duplicate field added through
 * TableDefinition.AddField. It provides the standard message, inner-exception and serialization
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Database
{
    [Serializable]
    public class TableDefinitionException : Exception
    {
        public TableDefinitionException()
        {
        }

        public TableDefinitionException(String message)
            : base(message)
        {
        }

        public TableDefinitionException(String message, Exception inner)
            : base(message, inner)
        {
        }

        protected TableDefinitionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
