namespace TordeRia.Utilities;

/// <summary>
/// Provides a reference count for the instances of classes which implement this interface.
/// </summary>
public interface IRefCountable
{
	/// <summary>
	/// Increments the reference count.
	/// </summary>
	void IncRefCount();
	
	/// <summary>
	/// Decrements the reference count.
	/// </summary>
	void DecRefCount();
}
