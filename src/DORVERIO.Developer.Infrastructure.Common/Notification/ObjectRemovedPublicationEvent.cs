/*
 * Carries the value removed by an object-removed publication. Its constructor is internal, so only
 * code in this assembly, such as ObjectRemovedPublication.Raise, creates it.
 */
using System;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Object removed event.
    /// </summary>
    public class ObjectRemovedPublicationEvent : PublicationEvent
    {
        #region Private Members

        private object _oldValue;

        #endregion

        #region Constructors

        internal ObjectRemovedPublicationEvent(ObjectRemovedPublication publication, object source, object oldValue)
            : base(publication, source)
        {
            _oldValue = oldValue;

            // A removed value that implements ISubscribeable is exposed through Subscribe. For
            // null or any other value, Subscribe is null.
            Subscribe = oldValue as ISubscribeable;
        }

        #endregion

        #region Public Properties

        public override EPublicationType Type
        {
            get { return EPublicationType.ObjectRemoved; }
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
