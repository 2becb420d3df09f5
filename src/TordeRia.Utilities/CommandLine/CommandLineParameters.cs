namespace TordeRia.Utilities.CommandLine;

/// <summary>
/// The command line parameters of an application.
/// </summary>
public class CommandLineParameters
{
}
