using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Base class for all publication events.
    /// </summary>
    public abstract class PublicationEvent : IPublicationEvent
    {
        #region Private Members

        private IPublication _publication;
        private object _source;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Creates a new instance of the PublicationEvent class.
        /// </summary>
        /// <param name="publication">The publication of the event.</param>
        /// <param name="source">The source of the event.</param>
        protected PublicationEvent(IPublication publication, object source)
        {
            // Neither argument is checked for null. Subscribe is not set here; derived events that
            // attach an object set it in their own constructor after this runs.
            _publication = publication;
            _source = source;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the publication.
        /// </summary>
        public IPublication Publication
        {
            get
            {
                return _publication;
            }
        }

        /// <summary>
	    /// The publication type.
	    /// </summary>
	    public abstract EPublicationType Type
	    {
		    get;
	    }

        /// <summary>
        /// The source of the event.  If a class publishes to itself it can use this property
        /// name to tell the difference between itself and other publishers.  For example
        /// it can tell that an instance of itself published PropertyChanging="Customer".
        /// This is useful if the publisher publishes properties for more than one
        /// instance of itself.
        /// </summary>
        public object Source
        {
            get
            {
                return _source;
            }
        }

        /// <summary>
        /// Gets the subscribe reference to the object. If null, there is no object attached
        /// to the publication event.
        /// </summary>
        public ISubscribeable Subscribe { get; protected set; }
        #endregion
    }
}
