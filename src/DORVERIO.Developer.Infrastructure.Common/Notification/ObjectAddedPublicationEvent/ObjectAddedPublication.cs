/*
 * Carries the value added by an object-added publication. When that value implements
 * ISubscribeable, the event also exposes it through Subscribe.
 */
using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Object added event.
    /// </summary>
    public class ObjectAddedPublicationEvent : PublicationEvent
    {
        #region Private Members

        private object _newValue;

        #endregion

        #region Constructors

        public ObjectAddedPublicationEvent(ObjectAddedPublication publication, object source, object newValue)
            : base(publication, source)
        {
            _newValue = newValue;

            // The as cast gives null for a null value or one that does not implement
            // ISubscribeable, so Subscribe is null in those cases.
            Subscribe = newValue as ISubscribeable;
        }

	    #endregion

        #region Public Properties

	    public override EPublicationType Type
	    {
		    get { return EPublicationType.ObjectAdded;} 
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
