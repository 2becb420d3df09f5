/*
 * Prints the message key of each error event it receives to the console and returns false; any
 * event that is not an ErrorPublicationEvent makes the cast throw.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
   
	public class MyErrorSubscriber : ISubscriber
	{
		public bool OnEvent(IPublicationEvent[] events)
		{
			foreach (IPublicationEvent publicationEvent in events)
			{
				ErrorPublicationEvent ev = (ErrorPublicationEvent) publicationEvent;

				System.Console.WriteLine("ErrorTest: {0}", ev.MessageKey);
			}

			return false;
		}
	}
}
