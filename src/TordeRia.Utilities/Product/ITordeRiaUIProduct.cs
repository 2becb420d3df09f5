using System;
using System.Drawing;

namespace TordeRia.Utilities.Product;

/// <summary>
/// Describes the general information of a product with a user interface.
/// </summary>
public interface ITordeRiaUIProduct : ITordeRiaProduct, IDisposable
{
	/// <summary>
	/// Gets the icon of the product.
	/// </summary>
	Image Icon { get; }
}
