using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
	[TestClass]
	public class NotificationTest
	{
		/// <summary>
		/// Test publishing changing an object property..
		/// </summary>
		[TestMethod]
		public void PropertyChange()
		{
			MySubscriber cs = new MySubscriber(TestType.propertyChange);

			MyModel model = new MyModel();

			model.PublicationManager.PropertyChangingPublication.Subscribe(cs);
			model.PublicationManager.PropertyChangedPublication.Subscribe(cs);

			// Both Changing and Changed reach cs, which asserts name set_ExampleProperty1, old 0,
			// new 100.
			model.ExampleProperty1 = 100;

			Assert.AreEqual(100, model.ExampleProperty1);
		}

		/// <summary>
		/// Test publishing changing an object property and stopping/cancelling the change by our return value.
		/// </summary>
		[TestMethod]
		public void PropertyChangeCancel()
		{
			MySubscriber cs = new MySubscriber(TestType.propertyChangeCancel);

			MyModel model = new MyModel();

			model.PublicationManager.PropertyChangingPublication.Subscribe(cs);
			model.PublicationManager.PropertyChangedPublication.Subscribe(cs);

			// cs returns true from Changing, so the field keeps its default 0 and Changed must
			// never fire.
			model.ExampleProperty1 = 100;

			Assert.AreEqual(0, model.ExampleProperty1);
		}

		/// <summary>
		/// Test publishing changing an object property using queued events..
		/// </summary>
		[TestMethod]
		public void PropertyChangeQueued()
		{
			MySubscriber cs = new MySubscriber(TestType.propertyChangeQueued);

			MyModel model = new MyModel();

			model.PublicationManager.PropertyChangingPublication.Subscribe(cs);
			model.PublicationManager.PropertyChangedPublication.Subscribe(cs);

			// Changes between BeginQueueEvents and EndQueueEvents are queued; cs checks that
			// property 1's Changed comes before property 2's.
			Publication.BeginQueueEvents();

			model.ExampleProperty1 = 100;
			model.ExampleProperty2 = "hello";

			Publication.EndQueueEvents();

			Assert.AreEqual(100, model.ExampleProperty1);
			Assert.AreEqual<string>("hello", model.ExampleProperty2);
            
		}



       
	}
}
