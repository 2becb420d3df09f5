using System;

namespace TordeRia.Utilities;

/// <summary>
/// Base for classes that hold resources and must be disposed once.
/// </summary>
public abstract class DisposableObject : IDisposable
{
	/// <summary>
	/// Gets whether the object has been disposed.
	/// </summary>
	public bool IsDisposed { get; private set; }

	/// <summary>
	/// Disposes the object.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		// Dispose(true) has already released everything, so a finalizer has nothing left to do.
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Releases the resources of the object; derived classes call the base last.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		// IsDisposed turns true only when an override reaches this base call. Overrides therefore
		// call it last.
		IsDisposed = true;
	}

	/// <summary>
	/// Throws when the object has been disposed.
	/// </summary>
	protected void EnsureNotDisposed()
	{
		if (IsDisposed)
			throw new ObjectDisposedException(GetType().Name);
	}
}
