using System.Runtime.Remoting.Messaging;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
	/// <summary>
	/// Test subscriber; the constructor flags choose veto, cancel, or a nested WorkManager job
	/// started from an ObjectAdded event.
	/// </summary>
	public class MyChangeSubscriber : ISubscriber
	{
		protected bool _cancel;
		protected bool _veto;
		protected CommitState _reEnter;

		/// <summary>
		/// Subscribes to everything the parent publishes
		/// </summary>
		/// <param name="parent"></param>
		public MyChangeSubscriber(MyBaseClassCollection parent)
		{
			parent.Publications.ObjectAddedPublication.Subscribe(this);
			parent.Publications.ObjectAddingPublication.Subscribe(this);
			parent.Publications.ObjectRemovedPublication.Subscribe(this);
			parent.Publications.ObjectRemovingPublication.Subscribe(this);

			// Only items present now get property subscriptions; items added later are not
			// watched.
			foreach (MyBaseClass obj in parent)
			{
				obj.Publications.PropertyChangedPublication.Subscribe(this);
				obj.Publications.PropertyChangingPublication.Subscribe(this);
			}
		}

		/// <summary>
		/// Subscribes to everything the parent publishes
		/// </summary>
		/// <param name="parent"></param>
		public MyChangeSubscriber(MyBaseClassCollection parent, bool veto, CommitState reEnter): this(parent)
		{
			_veto = veto;
			_reEnter = reEnter;
		}

		/// <summary>
		/// Subscribes to everything the parent publishes
		/// </summary>
		/// <param name="parent"></param>
		public MyChangeSubscriber(MyBaseClassCollection parent, bool veto, CommitState reEnter, bool cancel) : this(parent, veto, reEnter)
		{
			_cancel = cancel;
		}

		public bool OnEvent(IPublicationEvent[] events)
		{
			foreach (IPublicationEvent publicationEvent in events)
			{
				// Check for veto actions here...
				ObjectAddingPublicationEvent ev = publicationEvent as ObjectAddingPublicationEvent;
				// With CommitState.None any event trips this; otherwise only an ObjectAdding event
				// carrying a MyBaseClass does. Either way the rest of the batch is skipped.
				if (_veto || _cancel)
				{

					// first check for the veto/cancel case
					if((_reEnter == CommitState.None) || (ev != null && (ev.NewValue is MyBaseClass)))
					{
						if (_cancel)
						{
							WorkManager.Instance.Cancel();
							return false;
						}
						else
						{
							// we just do nothing which is the same as veto
							return true;
						}
					}
				}

				ObjectAddedPublicationEvent objiAddedEvent = publicationEvent as ObjectAddedPublicationEvent;
				if(publicationEvent.Type == EPublicationType.ObjectAdded&& objiAddedEvent != null)
				{
					MyBaseClass obj = objiAddedEvent.NewValue as MyBaseClass;
					MyBaseClassCollection parent =  objiAddedEvent.Source as MyBaseClassCollection ;

					// MyReEntrantClass is excluded so the nested add's own ObjectAdded event does
					// not start another nested add.
					if ((_reEnter == CommitState.ExecuteCommit) &&
						obj != null && !(obj is MyReEntrantClass) && parent != null)
					{
						// for this test make sure we are pristine..
						// we are because otherwise this set would not have raised the event...
						WorkManager.Instance.Prepare("TestJob.ReEntrant");
						parent.Add(new MyReEntrantClass("reentrant class"));
						WorkManager.Instance.Commit();
					}
					else if (_reEnter == CommitState.Committed && obj != null)
					{
						WorkManager.Instance.Prepare("TestJob.ReEntrant");
						// The suffix check keeps the text from growing each time this runs for the
						// same object.
						if(!(obj.Property1.EndsWith(" reEntrant change")))
						{
							obj.Property1 = obj.Property1 + " reEntrant change";
						}
						WorkManager.Instance.Commit();
					}
					else if ((_reEnter == CommitState.Removed) &&
						obj != null && parent != null)
					{
						// now lets remove this object.  
						WorkManager.Instance.Prepare("TestJob.ReEntrant");
						parent.Remove(obj);
						WorkManager.Instance.Commit();
					}
				}
			}
			// False lets the change go ahead; true is what the veto path returns to block it.
			return false;
		}
	}

}
