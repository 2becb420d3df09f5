using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// This publication is usualy using by the <see cref="WorkManager" />
    /// </summary>
    public class ErrorPublication : Publication
    {
        /// <summary>
        /// Only this assembly can create it. It is registered under the name "Error".
        /// </summary>
        internal ErrorPublication()
            : base("Error")
        {

        }
        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="messageKey">The message key.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public override bool Raise(object source, ErrorType errorType, string messageKey, Exception innerException, params object[] args)
        {
            // Wraps the error details in an ErrorPublicationEvent so subscribers can read them
            // through its properties.
            var args2 = new ErrorPublicationEvent(this, source, errorType, messageKey, args);
            return RaiseEvent(args2, false);
        }
    }
}
