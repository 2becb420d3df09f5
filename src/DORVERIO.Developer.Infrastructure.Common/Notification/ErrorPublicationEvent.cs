using DORVERIO.Developer.Common;
using System;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Serves to transfer error information by the <see cref="ErrorPublication"/>    
    /// </summary>    
    public class ErrorPublicationEvent : PublicationEvent
    {
        /// <summary>
        /// These fields are assigned only in the constructor and have no setters, so an event's
        /// details never change after it is raised.
        /// </summary>
        private ErrorType _errorType;
        private string _messageKey;
        private object[] _args;
        /// <summary>
        /// Initializes a new instance of the ErrorPublicationEvent class.
        /// </summary>
        /// <param name="publication">The publication.</param>
        /// <param name="source">The source.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="messageKey">The message key.</param>
        /// <param name="args">The arguments.</param>
        public ErrorPublicationEvent(ErrorPublication publication, object source, ErrorType errorType, string messageKey, params object[] args)
            : base(publication, source)
        {
            _errorType = errorType;
            _messageKey = messageKey;
            // The array reference is stored as given, so later changes by the caller show through
            // Args. With no extra arguments, params passes an empty array.
            _args = args;
        }

        /// <summary>
        /// Gets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        public ErrorType ErrorType { get { return _errorType; } }
        /// <summary>
        /// Gets the message key.
        /// </summary>
        /// <value>The message key.</value>
        public string MessageKey { get { return _messageKey; } }
        /// <summary>
        /// Gets the args.
        /// </summary>
        /// <value>The args.</value>
        public object[] Args { get { return _args; } }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value></value>
        public override EPublicationType Type
        {
            // Always Error for this event, so handlers can tell the kind from Type alone.
            get { return EPublicationType.Error; }
        }
    }
}
