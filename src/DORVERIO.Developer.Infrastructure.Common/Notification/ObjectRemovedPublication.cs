using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of ObjectRemoved publication.
    /// </summary>
    public class ObjectRemovedPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// The constructor is internal. Raise names its argument newValue but passes it on as the
        /// removed object, which the event exposes as OldValue.
        /// </summary>
        internal ObjectRemovedPublication()
            : base("ObjectRemoved")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the ObjectRemovedPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="newValue">The object that was removed.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, object newValue)
        {
            //
            // Create the most derived object.
            //
            ObjectRemovedPublicationEvent publicationEvent = new ObjectRemovedPublicationEvent(this, source, newValue);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, false);
        }

        #endregion
    }
}
