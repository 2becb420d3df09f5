using System;

namespace TordeRia.Utilities.Database;

/// <summary>
/// Defines the generic data-types that are supported.
/// </summary>
public enum SupportedDataType
{
	/// <summary>
	/// Data-type not supported.
	/// </summary>
	NotSupported = 0,
	/// <summary>
	/// Non-unicode (ANSI) string.
	/// </summary>
	AnsiString,
	/// <summary>
	/// Non-unicode (ANSI) fixed-length string.
	/// </summary>
	AnsiStringFixedLength,
	/// <summary>
	/// Non-unicode (ANSI) ntext.
	/// </summary>
	AnsiText,
	/// <summary>
	/// Boolean data.
	/// </summary>
	Boolean,
	/// <summary>
	/// Byte data.
	/// </summary>
	Byte,
	/// <summary>
	/// 16-bit signed integer data.
	/// </summary>
	Int16,
	/// <summary>
	/// 32-bit signed integer data.
	/// </summary>
	Int32,
	/// <summary>
	/// 64-bit signed integer data.
	/// </summary>
	Int64,
	/// <summary>
	/// 64-bit floating point data.
	/// </summary>
	Double,
	/// <summary>
	/// Fixed precision decimal data.
	/// </summary>
	Decimal,
	/// <summary>
	/// Date/time combination data.
	/// </summary>
	DateTime,
	/// <summary>
	/// Unicode string.
	/// </summary>
	UnicodeString,
	/// <summary>
	/// Unicode fixed-length string.
	/// </summary>
	UnicodeStringFixedLength,
	/// <summary>
	/// Unicode ntext.
	/// </summary>
	UnicodeText,
	/// <summary>
	/// Binary data.
	/// </summary>
	BinaryData,
	/// <summary>
	/// Guid data.
	/// </summary>
	Guid
}

/// <summary>
/// Callback delegate declaration to retrieve the supported type for a provider specific
/// BDBType.
/// </summary>
/// <param name="providerDbTypeName">Name of the type as recognized by the provider.</param>
/// <returns>Supported type matching this</returns>
internal delegate SupportedDataType SupportedTypeForProviderSpecificTypeCallback(string providerDbTypeName);

/// <summary>
/// Callback delegate definition for execution of operation (usually alteration of the database) which can
/// produce a <see cref="System.Data.Common.DbException"/> when there is not yet an internal transaction 
/// active and which are retried for an arbitrary amount of attempts.
/// </summary>
public delegate void RetryAction();
