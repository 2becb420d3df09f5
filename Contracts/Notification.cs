using System;
using System.Collections.Generic;

namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// A publication that subscribers register with and that raises events to them.
    /// </summary>
    public interface IPublication
    {
        void Subscribe(ISubscriber subscriber);
        void Unsubscribe(ISubscriber subscriber);
        IList<IPublicationEvent> EventsByPublication(IPublication publication);
        bool Raise(object source, object newValue);
        bool Raise(object source, string propertyName, object newPropertyValue, object oldPropertyValue);
        bool Raise(object source, int value, int minValue, int maxValue, string messageKey, params object[] args);
        bool Raise(object source, ErrorType errorType, string messageKey, Exception innerException = null, params object[] args);
    }

    public interface IPublicationEvent
    {
        IPublication Publication { get; }
        EPublicationType Type { get; }
        object Source { get; }
        ISubscribeable Subscribe { get; }
    }

    public interface ISubscriber
    {
        bool OnEvent(IPublicationEvent[] events);
    }

    public interface ISubscribeable
    {
        bool SubscribeTo(ISubscriber subscriber, EPublicationType type);
        bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType type);
    }

    public interface IPublicationCollection : ICollection<IPublication>
    {
    }

    public interface IObjectPublicationCollection : IPublicationCollection
    {
        IPublication PropertyChangedPublication { get; }
        IPublication PropertyChangingPublication { get; }
    }

    public interface IWorkPublicationCollection : IPublicationCollection
    {
        IPublication ProgressPublication { get; }
        IPublication ErrorPublication { get; }
    }

    public interface IPublicationManagerCollection : IPublicationCollection
    {
        IPublication ObjectAddedPublication { get; }
        IPublication ObjectAddingPublication { get; }
        IPublication ObjectRemovedPublication { get; }
        IPublication ObjectRemovingPublication { get; }
    }

    /// <summary>
    /// The kinds of publication events; the explorer and application layers name some of them in their own words.
    /// </summary>
    public enum EPublicationType
    {
        ObjectAdded, ObjectAdding, ObjectRemoved, ObjectRemoving, PropertyChanged, PropertyChanging, Progress, Error,
        AddObject, RemoveObject, ChildAdded, ChildRemoved, Cleared, PropertyChangePublication,
        All, NodeAdded, NodeRemoved, Update,
        // The Diamond job manager and its jobs and results read the explorers' subscriptions to added and removed nodes under these names.
        Add = ObjectAdded, Remove = ObjectRemoved, InformationAdditionPublication = ObjectAdded, InformationRemovalPublication = ObjectRemoved
    }
}
