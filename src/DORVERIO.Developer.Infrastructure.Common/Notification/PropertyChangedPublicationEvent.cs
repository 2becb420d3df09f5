using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Property changed event.
    /// </summary>
    public class PropertyChangedPublicationEvent : PublicationEvent
    {
        #region Private Members

        private string _propertyName;
        private object _newPropertyValue;
        private object _oldPropertyValue;

        #endregion

        #region Constructors

        internal PropertyChangedPublicationEvent(PropertyChangedPublication publication, object source, string propertyName, object newPropertyValue, object oldPropertyValue)
            : base(publication, source)
        {
            _propertyName = propertyName;
            _newPropertyValue = newPropertyValue;
            _oldPropertyValue = oldPropertyValue;

            // Subscribe comes from the source, not from either property value. It is null when the
            // publishing object does not implement ISubscribeable.
            Subscribe = source as ISubscribeable;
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
		    get { return EPublicationType.PropertyChanged; }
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
