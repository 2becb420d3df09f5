/*
 * Exception for failures while loading or processing license files. It provides the standard
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TordeRia.Utilities.Licensing
{
    [Serializable]
    public class LicenseException : Exception
    {
        public LicenseException()
        {
        }

        public LicenseException(String message)
            : base(message)
        {
        }

        public LicenseException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected LicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
