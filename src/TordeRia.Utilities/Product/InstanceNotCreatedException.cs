/*
 * Singleton exception for when an instance is needed but none has been created yet. It provides
 * the standard message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Product
{
    [Serializable]
    public class InstanceNotCreatedException : SingletonException
    {
        public InstanceNotCreatedException()
        {
        }

        public InstanceNotCreatedException(string message)
            : base(message)
        {
        }

        public InstanceNotCreatedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected InstanceNotCreatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
