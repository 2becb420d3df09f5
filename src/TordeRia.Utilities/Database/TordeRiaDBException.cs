/*
 * Database-layer exception with the standard constructors. It adds one that wraps an inner
 * exception under a fixed message saying a retried database action failed, for callers that have
 * only the underlying error.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Database
{
    [Serializable]
    public class TordeRiaDBException : Exception
    {
        public TordeRiaDBException()
        {
        }

        public TordeRiaDBException(String message)
            : base(message)
        {
        }

        public TordeRiaDBException(Exception innerException)
            : base("Failure while retrying database action, see inner exception for details", innerException)
        {
        }

        public TordeRiaDBException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TordeRiaDBException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
