using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of ObjectAdding publication.
    /// </summary>
    public class ObjectAddingPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// The constructor is internal, so only this assembly can create this publication.
        /// </summary>
        internal ObjectAddingPublication()
            : base("ObjectAdding")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the ObjectAddingPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="newValue">The object being added.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, object newValue)
        {
            //
            // Create the most derived object.
            //
            ObjectAddingPublicationEvent publicationEvent = new ObjectAddingPublicationEvent(this, source, newValue);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, false);
        }

        #endregion
    }

    /// <summary>
    /// Object adding event.
    /// </summary>
    public class ObjectAddingPublicationEvent : PublicationEvent
    {
        #region Private Members

        private object _newValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Unlike ObjectAddedPublicationEvent, this constructor never sets Subscribe. It stays null
        /// even when the new value implements ISubscribeable.
        /// </summary>
        internal ObjectAddingPublicationEvent(ObjectAddingPublication publication, object source, object newValue)
            : base(publication, source)
        {
            _newValue = newValue;
        }

        #endregion


	    #region Public Properties

        public override EPublicationType Type
	    {
		    get { return EPublicationType.ObjectAdding; }
	    }

	    public object NewValue
        {
            get
            {
                return _newValue;
            }
        }

        #endregion
    }
}
