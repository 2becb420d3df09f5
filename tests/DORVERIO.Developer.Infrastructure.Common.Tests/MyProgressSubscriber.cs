/*
 * Subscribes itself to the WorkManager singleton's progress publication when constructed, then
 * prints each progress event's value, maximum and message key. It always returns false.
 */
using System.Runtime.Remoting.Messaging;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
	public class MyProgressSubscriber
		: ISubscriber
	{
		public MyProgressSubscriber()
		{
            WorkManager.Instance.Publications.ProgressPublication.Subscribe(this);
		}

		public bool OnEvent(IPublicationEvent[] events)
		{
			foreach (IPublicationEvent publicationEvent in events)
			{
                // A hard cast, so any other event type reaching this subscriber throws.
                ProgressPublicationEvent ev = (ProgressPublicationEvent)publicationEvent;

				System.Console.WriteLine("Progress {0}:{1}:{2}",ev.Value, ev.MaxValue, ev.MessageKey);
			}

			return false;
		}
	}
}
