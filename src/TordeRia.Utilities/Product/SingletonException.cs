/*
 * Base for the singleton instance exceptions. It derives from InvalidOperationException, so
 * handlers for that type also catch the singleton errors.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Product
{
    [Serializable]
    public class SingletonException : InvalidOperationException
    {
        public SingletonException()
        {
        }

        public SingletonException(string message)
            : base(message)
        {
        }

        public SingletonException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SingletonException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
