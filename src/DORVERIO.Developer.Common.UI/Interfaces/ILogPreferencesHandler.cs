/*
 * Log preferences: error popups, an integer log level, and whether script lines and print output
 * are shown.
 */
namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface ILogPreferencesHandler
	{
		bool							PopupErrors { get; set; }
		int								LogLevel { get; set; }
		bool							ShowScriptLines { get; set; }
		bool							ShowPrint { get; set; }
    }
}
