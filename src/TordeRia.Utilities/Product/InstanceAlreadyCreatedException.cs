/*
 * Singleton exception for when an instance is requested to be created but already exists. It
 * provides the standard message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Product
{
    [Serializable]
    public class InstanceAlreadyCreatedException : SingletonException
    {
        public InstanceAlreadyCreatedException()
        {
        }

        public InstanceAlreadyCreatedException(string message)
            : base(message)
        {
        }

        public InstanceAlreadyCreatedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected InstanceAlreadyCreatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
