using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Provides the base for all publication objects.
    /// 
    /// Objects that create derived classes should have an internal constructor.
    /// The constructor should take a string - the name of the publication.
    /// The objects can add a factory method to create the derived publication
    /// classes.  The factory method should be the only way to create a derived publication class.
    /// This is done to insure that derived publications are created with proper parameters.
    /// </summary>
    public abstract class Publication : IPublication
    {
        #region Private Members

        private string _name;

        private List<ISubscriber> _subscribers = new List<ISubscriber>();
        /// <summary>
        /// Nesting depth of BeginQueueEvents calls. Events are queued while it is above zero and
        /// delivered when EndQueueEvents brings it back to zero.
        /// </summary>
        private static int _eventsQueuedRequestCount;

        /// <summary>
        /// Both queues are static, so they are shared by every publication. Entries are added only
        /// together with their first event, so a stored list is never empty.
        /// </summary>
        private static Dictionary<ISubscriber, IList<IPublicationEvent>> 
            _eventsBySubscriber = new Dictionary<ISubscriber, IList<IPublicationEvent>>();

        private static Dictionary<IPublication, IList<IPublicationEvent>> 
            _eventsByPublication = new Dictionary<IPublication, IList<IPublicationEvent>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Derived classes construct the publication class with a name.
        /// </summary>
        /// <param name="name">The name of the publication.</param>
        protected Publication(string name)
        {
            _name = name;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the publication.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This reads the shared static queue, so any instance can look up the events queued by
        /// another publication. A known publication returns the stored list, so adding to it adds
        /// to the queue. An unknown one gets a new empty list that is not stored.
        /// </summary>
        public IList<IPublicationEvent> EventsByPublication(IPublication publication)
        {
            IList<IPublicationEvent> publicationEvents = null;

            if (_eventsByPublication.ContainsKey(publication))
            {
                publicationEvents = _eventsByPublication[publication];
            }
            else
            {
                publicationEvents = new List<IPublicationEvent>();
            }

            return publicationEvents;
        }

        /// <summary>
        /// Returns the stored list if the subscriber has one. Otherwise it returns a new empty list
        /// that is not stored; callers use Count == 0 to detect this and register the list.
        /// </summary>
        public static IList<IPublicationEvent> EventsBySubscriber(ISubscriber subscriber)
        {
            IList<IPublicationEvent> publicationEvents = null;

            if (_eventsBySubscriber.ContainsKey(subscriber))
            {
                publicationEvents = _eventsBySubscriber[subscriber];
            }
            else
            {
                publicationEvents = new List<IPublicationEvent>();
            }

            return publicationEvents;
        }
        /// <summary>
        /// Subscribe to a publication.
        /// </summary>
        public void Subscribe(ISubscriber subscriber)
        {
            //
            // If the subscriber is already registered, then ignore the request.
            //
            if (_subscribers.Contains(subscriber))
            {
                return;
            }

            //
            // Add the subscriber.
            //
            _subscribers.Add(subscriber);

            //
            // Check if the subscriber should be placed on the notification queue.
            //
            IList<IPublicationEvent> publicationEventsFromPublication = EventsByPublication(this);
            // A subscriber joining while events are queued also receives everything this
            // publication has queued so far, delivered at flush time.
            if (publicationEventsFromPublication.Count > 0)
            {
                //
                // Check to see if the subscriber is in the global subscriber list.
                //
                IList<IPublicationEvent> publicationEventsOnSubscriber = EventsBySubscriber(subscriber);
                if (publicationEventsOnSubscriber.Count == 0)
                {
                    _eventsBySubscriber.Add(subscriber, publicationEventsOnSubscriber);
                }

                //
                // Add all notifications for which the subscriber might be interested.
                //
                ((List<IPublicationEvent>)publicationEventsOnSubscriber).AddRange(publicationEventsFromPublication);
            }
        }

        /// <summary>
        /// Unsubscribe from the publication.
        /// </summary>
        public void Unsubscribe(ISubscriber subscriber)
        {
            // Unsubscribing does not remove events already queued for this subscriber; they are
            // still delivered at flush.
            if (_subscribers.Contains(subscriber))
            {
                _subscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// Starts queuing publication events.
        /// </summary>
        public static void BeginQueueEvents()
        {
            _eventsQueuedRequestCount++;
        }

        /// <summary>
        /// Throws when called without a matching BeginQueueEvents. Returns true only if this call
        /// brings the count to zero and a subscriber's OnEvent returns true during delivery. Both
        /// queues are then cleared, so events not yet delivered are dropped.
        /// </summary>
        public static bool EndQueueEvents()
        {
            if (_eventsQueuedRequestCount == 0)
            {
                throw new MemberAccessException("_eventsQueuedRequestCount cannot be decremented below zero");
            }

            _eventsQueuedRequestCount--;
            bool retVal = false;

            if (_eventsQueuedRequestCount == 0)
            {
                Dictionary<ISubscriber, IList<IPublicationEvent>> unprocessedEventsBySubscriber = null;
                IList<IPublicationEvent> subscriberPublicationEvents = null;
                IPublicationEvent[] array = null;

                //
                // Loop until either a consumer sets retVal to true, or 
                // there are no cascaded events.
                //
                while (_eventsBySubscriber.Count > 0)
                {
                    //
                    // Create a dictionary of unprocessed events.  Cascaded
                    // events will be added to _eventsBySubscriber because 
                    // we want to step out of the loop here.
                    //
                    unprocessedEventsBySubscriber = 
                        new Dictionary<ISubscriber, IList<IPublicationEvent>>(_eventsBySubscriber);

                    // Iterates a copy of the map because entries are removed from
                    // _eventsBySubscriber inside the loop. Removing entries from a Dictionary
                    // while enumerating it would throw.
                    foreach (ISubscriber subscriber in unprocessedEventsBySubscriber.Keys)
                    {
                        subscriberPublicationEvents = EventsBySubscriber(subscriber);
                        // The entry is removed before OnEvent is called. Events queued for this
                        // subscriber during the call form a new entry, which the next pass of the
                        // while loop picks up.
                        _eventsBySubscriber.Remove(subscriber);

                        array = new IPublicationEvent[subscriberPublicationEvents.Count];
                        ((List<IPublicationEvent>) subscriberPublicationEvents).CopyTo(array);

                        retVal = subscriber.OnEvent(array);
                        if (retVal)
                        {
                            //
                            // Release all resources.
                            //
                            _eventsBySubscriber.Clear();
                            _eventsByPublication.Clear();

                            return retVal;
                        }
                    }
                }

                //
                // Release all resources.
                //
                _eventsBySubscriber.Clear();
                _eventsByPublication.Clear();
            }

            // Also reached while the count is still above zero: inner EndQueueEvents calls never
            // deliver anything.
            return false;
        }

        /// <summary>
        /// The base overloads do nothing and return false. Each derived publication overrides the
        /// overload that matches its event type.
        /// </summary>
        public virtual bool Raise(object source, ErrorType errorType, string messageKey, Exception innerException, params object[] args)
        {
            return false;
        }

        public virtual bool Raise(object source, int value, int minValue, int maxValue, string messageKey, params object[] args)
        {
            return false;
        }

        public virtual bool Raise(object source, string propertyName, object newPropertyValue, object oldPropertyValue)
        {
            return false;
        }

        public virtual bool Raise(object source, object newValue)
        {
            return false;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises a publication event.
        /// </summary>
        protected bool RaiseEvent(IPublicationEvent publicationEvent, bool forceNoQueue)
        {
            //
            // Check to see if the event should be queued.
            // 
            if (_eventsQueuedRequestCount > 0 && forceNoQueue == false)
            {
                IList<IPublicationEvent> publicationEvents = null;

                // While queuing, each current subscriber gets the event in its own list. The
                // publication keeps a copy as well, so later subscribers receive it and callers
                // can inspect it before the flush.
                foreach (ISubscriber subscriber in _subscribers)
                {
                    publicationEvents = EventsBySubscriber(subscriber);
                    if (publicationEvents.Count == 0)
                    {
                        _eventsBySubscriber.Add(subscriber, publicationEvents);
                    }

                    publicationEvents.Add(publicationEvent);
                }

                publicationEvents = EventsByPublication(this);
                if (publicationEvents.Count == 0)
                {
                    _eventsByPublication.Add(this, publicationEvents);
                }

                publicationEvents.Add(publicationEvent);

                // A queued raise always reports false; the result comes later from EndQueueEvents.
                return false;
            }
            else
            {
                bool retVal = false;

                // Iterates a copy so subscribers can subscribe or unsubscribe inside OnEvent. The
                // first subscriber that returns true stops delivery to the rest.
                foreach (ISubscriber subscriber in _subscribers.ToArray())
                {
                    retVal = subscriber.OnEvent(new IPublicationEvent[] { publicationEvent });
                    if (retVal)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
