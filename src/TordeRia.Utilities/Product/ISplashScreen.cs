using System.Drawing;

namespace TordeRia.Utilities.Product;

/// <summary>
/// Describes a splash-screen shown while a product starts.
/// </summary>
public interface ISplashScreen
{
	/// <summary>
	/// Gets or sets the status text shown on the splash-screen.
	/// </summary>
	string Status { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether the status represents an error.
	/// </summary>
	bool StatusIsError { get; set; }

	/// <summary>
	/// Adds a product to the splash-screen.
	/// </summary>
	/// <param name="icon">Icon of the product.</param>
	/// <param name="name">Name of the product.</param>
	void AddProduct(Image icon, string name);

	/// <summary>
	/// Brings the splash-screen to the top.
	/// </summary>
	void SetTopmost();

	/// <summary>
	/// Shows the splash-screen.
	/// </summary>
	/// <param name="icon">Icon of the window.</param>
	/// <param name="caption">Caption of the window.</param>
	void Show(Icon icon, string caption);

	/// <summary>
	/// Closes the splash-screen.
	/// </summary>
	/// <param name="timeout">Timeout before closing.</param>
	void Close(object timeout);
}

/// <summary>
/// Callback that creates a splash-screen.
/// </summary>
public delegate ISplashScreen SplashScreenCreator();
