using System;
using TordeRia.Utilities.CommandLine;
using TordeRia.Utilities.Logging;

namespace TordeRia.Utilities.Product;

/// <summary>
/// Describes the common objects every application provides.
/// </summary>
public interface ITordeRiaApplication : ITordeRiaProduct, IDisposable
{
	/// <summary>
	/// Gets the parameters passed on the command-line.
	/// </summary>
	CommandLineParameters CommandLineParameters { get; }

	/// <summary>
	/// Gets the build description string.
	/// </summary>
	string Build { get; }

	/// <summary>
	/// Gets the log of the application.
	/// </summary>
	IActionsLog Log { get; }

	/// <summary>
	/// Gets the configuration of the application.
	/// </summary>
	XmlConfiguration Configuration { get; }

	/// <summary>
	/// Gets the user the application is licensed to.
	/// </summary>
	string LicensedUser { get; }

	/// <summary>
	/// Gets the company the application is licensed to.
	/// </summary>
	string LicensedCompany { get; }

	/// <summary>
	/// Gets the full path of the executable file.
	/// </summary>
	string ApplicationPath { get; }
}
