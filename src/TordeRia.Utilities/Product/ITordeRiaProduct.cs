using System;

namespace TordeRia.Utilities.Product;

/// <summary>
/// Describes the general information of a product.
/// </summary>
public interface ITordeRiaProduct : IDisposable
{
	/// <summary>
	/// Gets the name of the product.
	/// </summary>
	string Name { get; }

	/// <summary>
	/// Gets the version of the product.
	/// </summary>
	string Version { get; }

	/// <summary>
	/// Gets the copyright information of the product.
	/// </summary>
	string CopyrightInformation { get; }

	/// <summary>
	/// Gets the information about how to get support for the product.
	/// </summary>
	string SupportInformation { get; }
}
