using System;

namespace TordeRia.Utilities.Product;

/// <summary>
/// Describes the common objects every application with a user interface provides.
/// </summary>
public interface ITordeRiaUIApplication : ITordeRiaApplication, ITordeRiaProduct, IDisposable, ITordeRiaUIProduct
{
	/// <summary>
	/// Gets the callback that creates the splash-screen of the application.
	/// </summary>
	SplashScreenCreator SplashConstructor { get; }
}
