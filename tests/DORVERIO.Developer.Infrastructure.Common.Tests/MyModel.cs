/*
 * Test types for the notification framework. MyBaseClass and MyBaseClassCollection keep their data
 * in the BaseObject property entries and change it through the BaseCollection add and remove
 * helpers. MyModel instead stores plain fields and raises PropertyChanging before and
 * PropertyChanged after each assignment itself. MySubscriber checks those events against the
 * values the tests set, picking its checks from the TestType given at construction.
 */
using System;
using System.Reflection;
using System.Threading;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
	public class MyBaseClass : BaseObject
	{
		public MyBaseClass(string property1, int property2)
		{
			// These keys are the ones the accessors below index with, so renaming one means
			// renaming both.
			Properties.Add("Property1", property1);
			Properties.Add("Property2", property2);
		}

		public string Property1
		{
			// The casts match the types stored in the constructor: string for Property1, int for
			// Property2.
			get { return (string) Properties["Property1"].CurrentValue; }
			set { Properties["Property1"].Value = value; }
		}

		public int Property2
		{
			get { return (int) Properties["Property2"].CurrentValue; }
			set { Properties["Property2"].Value = value; }
		}

		/// <summary>
		/// We don't do anything but return true...
		/// </summary>
		/// <returns></returns>
		protected override bool OnCommit(CommitState commitType, System.Collections.Generic.ICollection<PropertyItem> changedProperties)
		{
			Console.WriteLine("Committing MyBaseClass : {0}", commitType.ToString());
			// Every commit raises two error events through the WorkManager singleton, one Warning
			// and one None, so an error subscriber has messages to print.
			WorkManager.Instance.Publications.ErrorPublication.Raise(this, ErrorType.Warning, "testError.error1");
			WorkManager.Instance.Publications.ErrorPublication.Raise(this, ErrorType.None, "testError.error2");
			return true;
		}

		/// <summary>
		/// Simply return a name so we can check it...
		/// </summary>
		public override string Name
		{
			get { return "MyName"; }
		}
	}

	/// <summary>
	/// Specisl type of base class to be used for reentrant test...
	/// </summary>
	public class MyReEntrantClass : MyBaseClass
	{
		/// <summary>
		/// Property2 is fixed at 0. MyChangeSubscriber skips objects of this type when it adds one
		/// during an ObjectAdded event, so the nested add does not start another.
		/// </summary>
		public MyReEntrantClass(string property1):base(property1, 0)
		{
		}
	}

	public class MyBaseClassCollection : BaseCollection
	{
		public MyBaseClass Add(string property1, int property2)
		{
			MyBaseClass obj = new MyBaseClass(property1, property2);
			// Both Add overloads end in InternalAddObject and hand back the object added.
			return Add(obj);
		}

		public MyBaseClass Add (MyBaseClass obj)
		{
			InternalAddObject(obj);

			return obj;
		}

		public void Remove(MyBaseClass obj)
		{
			InternalRemoveObject(obj);
		}
	}

	public class MyModel
	{
		protected ObjectPublicationCollection _publicationManager;
		protected int _exampleProperty1;
		protected string _exampleProperty2;

		public MyModel()
		{
			_publicationManager = new ObjectPublicationCollection();
		}

		public ObjectPublicationCollection PublicationManager
		{
			get { return _publicationManager; }
		}

		public int ExampleProperty1
		{
			get { return _exampleProperty1; }
			set
			{
				int oldValue = _exampleProperty1;
				// Inside a setter, GetCurrentMethod().Name gives "set_ExampleProperty1", the name
				// MySubscriber asserts. If Raise returns true, the setter leaves before the field
				// changes and no changed event is raised. For example, in PropertyChangeCancel the
				// subscriber returns true and the value stays 0.
				if (_publicationManager.PropertyChangingPublication.Raise(this, MethodBase.GetCurrentMethod().Name, value, oldValue))
				{
					return;
				}

				_exampleProperty1 = value;

				// The first set from the default passes 100 as the new value and 0 as the old one.
				_publicationManager.PropertyChangedPublication.Raise(this, MethodBase.GetCurrentMethod().Name, _exampleProperty1, oldValue);
			}
		}

		public string ExampleProperty2
		{
			get { return _exampleProperty2; }
			set
			{
				string oldValue = _exampleProperty2;
				// Same cancel rule as ExampleProperty1; the old value is null on the first set.
				if (_publicationManager.PropertyChangingPublication.Raise(this, MethodBase.GetCurrentMethod().Name, value, oldValue))
				{
					return;
				}

				_exampleProperty2 = value;

				_publicationManager.PropertyChangedPublication.Raise(this, MethodBase.GetCurrentMethod().Name, _exampleProperty2, oldValue);
			}
		}

		public void DoSomeWork()
		{
			// 1000 sleeps of 100 ms block the calling thread for about 100 seconds.
			for (int i = 0, count = 1000; i < count; i++)
			{
				Thread.Sleep(100);
			}


			
		}
	}

	public class MySubscriber : ISubscriber
	{
		protected TestType _testType;
	

		public MySubscriber( TestType testType)
		{

            _testType = testType;
		}

		public bool OnEvent(IPublicationEvent[] events)
		{
			// These flags live only for one OnEvent call, so the order check spans only the events
			// delivered together in one batch.
			bool foundPropertyChange1 = false;
			bool foundPropertyChange2 = false;

			foreach (IPublicationEvent publicationEvent in events)
			{
				switch (_testType)
				{
					case TestType.propertyChange:
					// The exact runtime type is compared, so a subclass of either publication
					// would match neither branch.
					if (publicationEvent.Publication.GetType() == typeof(PropertyChangingPublication))
					{
						PropertyChangingPublicationEvent ev = (PropertyChangingPublicationEvent)publicationEvent;
						Assert.AreEqual(ev.PropertyName, "set_ExampleProperty1");
						// These values assume a single set from 0 to 100, as the tests do.
						Assert.AreEqual(ev.OldPropertyValue, 0);
						Assert.AreEqual(ev.NewPropertyValue, 100);
					}
					else if (publicationEvent.Publication.GetType() == typeof(PropertyChangedPublication))
					{
						PropertyChangedPublicationEvent  ev = (PropertyChangedPublicationEvent)publicationEvent;
						Assert.AreEqual<string>(ev.PropertyName, "set_ExampleProperty1");
						Assert.AreEqual(ev.OldPropertyValue, 0);
						Assert.AreEqual(ev.NewPropertyValue, 100);
					}
				
						break;
					
					
					case TestType.propertyChangeCancel:

					if (publicationEvent.Publication.GetType() == typeof(PropertyChangingPublication))
					{
						PropertyChangingPublicationEvent ev = (PropertyChangingPublicationEvent)publicationEvent;
						Assert.AreEqual(ev.PropertyName, "set_ExampleProperty1");
						Assert.AreEqual(ev.OldPropertyValue, 0);
						Assert.AreEqual(ev.NewPropertyValue, 100);
						// True here is what keeps ExampleProperty1 at 0 in PropertyChangeCancel.
						// Returning at once also skips any later events in the batch.
						return true;
					}
					else if (publicationEvent.Publication.GetType() == typeof(PropertyChangedPublication))
					{
						// Getting a changed event means the setter went ahead despite the true
						// returned above.
						Assert.Fail("Property change should be canceled.");
					}
					break;
					
					case TestType.propertyChangeQueued:
					if (publicationEvent.Publication.GetType() == typeof(PropertyChangingPublication))
					{
					}
					else if (publicationEvent.Publication.GetType() == typeof(PropertyChangedPublication))
					{
						PropertyChangedPublicationEvent ev = (PropertyChangedPublicationEvent)publicationEvent;

						// make sure they happened in the correct order
						if (ev.PropertyName == "set_ExampleProperty1")
						{
							foundPropertyChange1 = true;
						}

						if (ev.PropertyName == "set_ExampleProperty2")
						{
							foundPropertyChange2 = true;
						}

						// ExampleProperty1 is set before ExampleProperty2, so once the second
						// property's event is seen, the first must already have been seen in this
						// batch.
						if (foundPropertyChange2)
							Assert.IsTrue(foundPropertyChange1, "Make sure example property 1 is set.");
					}
						break;
				}

				
			}
			// False lets the property change go ahead for every case that reaches this line.
			return false;
		}
	}
}
