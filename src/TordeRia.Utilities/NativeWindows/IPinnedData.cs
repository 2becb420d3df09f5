using System;

namespace TordeRia.Utilities.NativeWindows;

/// <summary>
/// Describes a block of data that is pinned in memory for use by native code.
/// </summary>
public interface IPinnedData : IDisposable
{
	/// <summary>
	/// Gets the pointer to the pinned data.
	/// </summary>
	IntPtr PointerToData { get; }

	/// <summary>
	/// Gets the pinned data.
	/// </summary>
	byte[] Data { get; }
}
