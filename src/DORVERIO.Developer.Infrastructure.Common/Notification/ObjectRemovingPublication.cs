using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of ObjectRemoving publication.
    /// </summary>
    public class ObjectRemovingPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// The constructor is internal. Raise passes its newValue argument through as the event's
        /// OldValue.
        /// </summary>
        internal ObjectRemovingPublication()
            : base("ObjectRemoving")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the ObjectRemovingPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="newValue">The object being removed.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, object newValue)
        {
            //
            // Create the most derived object.
            //
            ObjectRemovingPublicationEvent publicationEvent = new ObjectRemovingPublicationEvent(this, source, newValue);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, false);
        }

        #endregion
    }

    /// <summary>
    /// Object removing event.
    /// </summary>
    public class ObjectRemovingPublicationEvent : PublicationEvent
    {
        #region Private Members

        private object _oldValue;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor never sets Subscribe, so it is always null for this event, unlike
        /// ObjectRemovedPublicationEvent.
        /// </summary>
        internal ObjectRemovingPublicationEvent(ObjectRemovingPublication publication, object source, object oldValue)
            : base(publication, source)
        {
            _oldValue = oldValue;
        }

        #endregion

        #region Public Properties

        public override EPublicationType Type
        {
            get { return EPublicationType.ObjectRemoving; }
        }

        public object OldValue
        {
            get
            {
                return _oldValue;
            }
        }

        #endregion
    }
}
