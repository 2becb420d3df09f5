/*
 * Builds a publication collection that starts with a property-changed and a property-changing
 * publication. It keeps direct references to both, so callers can raise or subscribe without
 * searching the collection.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Provides notification services to objects.
    /// </summary>
    public class ObjectPublicationCollection : PublicationCollection, IObjectPublicationCollection
    {
        #region Private Members

        private IPublication _propertyChangedPublication;
        private IPublication _propertyChangingPublication;

        #endregion

        #region Constructors

        /// <summary>
        /// AddPublication returns its argument, so each field is the same object as its collection
        /// entry. Changed is added first and sits at index 0, with changing at index 1.
        /// </summary>
        public ObjectPublicationCollection()
        {
            _propertyChangedPublication = AddPublication(new PropertyChangedPublication());
            _propertyChangingPublication = AddPublication(new PropertyChangingPublication());
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the PropertyChangedPublication object.
        /// </summary>
        public IPublication PropertyChangedPublication
        {
            get
            {
                return _propertyChangedPublication;
            }
        }

        /// <summary>
        /// Gets the PropertyChangingPublication object.
        /// </summary>
        public IPublication PropertyChangingPublication
        {
            get
            {
                return _propertyChangingPublication;
            }
        }

        #endregion
    }
}
