using System.Collections.Generic;
using System.Threading;

namespace TordeRia.Utilities;

/// <summary>
/// A queue shared between threads: Dequeue waits for an item and returns the default value once the queue is closed and empty.
/// </summary>
public class SynchronizedQueue<T>
{
	private readonly Queue<T> queue_ = new Queue<T>();

	/// <summary>
	/// Gets the object to lock on.
	/// </summary>
	public object SyncRoot { get; } = new object();

	/// <summary>
	/// Gets whether the queue is closed.
	/// </summary>
	public bool Closed { get; private set; }

	/// <summary>
	/// Adds an item and wakes a waiting reader.
	/// </summary>
	public void Enqueue(T item)
	{
		lock (SyncRoot)
		{
			queue_.Enqueue(item);
			Monitor.PulseAll(SyncRoot);
		}
	}

	/// <summary>
	/// Takes the next item, waiting for one while the queue is open.
	/// </summary>
	public T Dequeue()
	{
		lock (SyncRoot)
		{
			while (queue_.Count == 0 && !Closed)
				Monitor.Wait(SyncRoot);
			return queue_.Count > 0 ? queue_.Dequeue() : default(T);
		}
	}

	/// <summary>
	/// Closes the queue; readers get the remaining items, then the default value.
	/// </summary>
	public void Close()
	{
		lock (SyncRoot)
		{
			Closed = true;
			Monitor.PulseAll(SyncRoot);
		}
	}
}
