using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Serves to rise event for <see cref="BaseCollection"/>
    /// </summary>
    public class PublicationManagerCollection : PublicationCollection, IPublicationManagerCollection
    {
        private IPublication _objectAddedPublication;
        private IPublication _objectAddingPublication;
        private IPublication _objectRemovedPublication;
        private IPublication _objectRemovingPublication;
        /// <summary>
        /// Create new instance of <see cref="PublicationManagerCollection"/>
        /// </summary>
        public PublicationManagerCollection()
        {
            // Each publication is built and registered here once per manager. The instance
            // returned by AddPublication is kept so the typed properties below can hand it out
            // directly.
            _objectAddedPublication = AddPublication(new ObjectAddedPublication());
            _objectAddingPublication = AddPublication(new ObjectAddingPublication());
            _objectRemovedPublication = AddPublication(new ObjectRemovedPublication());
            _objectRemovingPublication = AddPublication(new ObjectRemovingPublication());
        }

        /// <summary>
        /// Gets the object added publication.
        /// </summary>
        /// <value>The object added publication.</value>
        public IPublication ObjectAddedPublication
        {
            get { return _objectAddedPublication; }
        }

        /// <summary>
        /// Gets the object adding publication.
        /// </summary>
        /// <value>The object adding publication.</value>
        public IPublication ObjectAddingPublication
        {
            get { return _objectAddingPublication; }
        }

        /// <summary>
        /// Gets the object removed publication.
        /// </summary>
        /// <value>The object removed publication.</value>
        public IPublication ObjectRemovedPublication
        {
            get { return _objectRemovedPublication; }
        }

        /// <summary>
        /// Gets the object removing publication.
        /// </summary>
        /// <value>The object removing publication.</value>
        public IPublication ObjectRemovingPublication
        {
            get { return _objectRemovingPublication; }
        }
    }
}
