using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of Progress publication.
    /// </summary>
    public class ProgressPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// Raise here is the only one shown that passes true as the second RaiseEvent argument;
        /// every other publication passes false. Value, minValue and maxValue are forwarded as
        /// given, with no check on their order.
        /// </summary>
        internal ProgressPublication()
            : base("Progress")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the ProgressPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="value">The current value of the operation.</param>
        /// <param name="minValue">The minimum value of the operation.</param>
        /// <param name="maxValue">The maximum value of the operation.</param>
        /// <param name="messageKey">The message title of the operation.</param>
        /// <param name="args">The message arguments of the operation.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, int value, int minValue, int maxValue, string messageKey, params object[] args)
        {
            //
            // Create the most derived object.
            //
            ProgressPublicationEvent publicationEvent = 
                new ProgressPublicationEvent(this, source, value, minValue, maxValue, messageKey, args);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, true);
        }

        #endregion
    }
}
