using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of PropertyChanging publication.
    /// </summary>
    public class PropertyChangingPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// The constructor is internal. Arguments reach the event in the order source, name, new
        /// value, old value. Both values are object, so a swapped pair would still compile.
        /// </summary>
        internal PropertyChangingPublication()
            : base("PropertyChanging")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the PropertyChangingPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="propertyName">The property name of the publication event.</param>
        /// <param name="newPropertyValue">The new value for the property of the publication event.</param>
        /// <param name="oldPropertyValue">The old value for the property of the publication event.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, string propertyName, object newPropertyValue, object oldPropertyValue)
        {
            //
            // Create the most derived object.
            //
            PropertyChangingPublicationEvent publicationEvent =
                new PropertyChangingPublicationEvent(this,
                                                    source,
                                                    propertyName,
                                                    newPropertyValue,
                                                    oldPropertyValue);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, false);
        }

        #endregion
    }

    /// <summary>
    /// PropertyChanging event arguments.
    /// </summary>
    public class PropertyChangingPublicationEvent : PublicationEvent
    {
        #region Private Members

        private string _propertyName;
        private object _newPropertyValue;
        private object _oldPropertyValue;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor never sets Subscribe, so it stays null. PropertyChangedPublicationEvent
        /// instead takes it from the source.
        /// </summary>
        internal PropertyChangingPublicationEvent(PropertyChangingPublication publication, object source, string propertyName, object newPropertyValue, object oldPropertyValue)
            : base(publication, source)
        {
            _propertyName = propertyName;
            _newPropertyValue = newPropertyValue;
            _oldPropertyValue = oldPropertyValue;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The name of the property that is broadcasting its value change.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
        }

        public override EPublicationType Type
        {
            get { return EPublicationType.PropertyChanging; }
        }

        /// <summary>
        /// The new value of the property.
        /// </summary>
        public object NewPropertyValue
        {
            get
            {
                return _newPropertyValue;
            }
        }

        /// <summary>
        /// The old value of the property.
        /// </summary>
        public object OldPropertyValue
        {
            get
            {
                return _oldPropertyValue;
            }
        }

        #endregion
    }
}
