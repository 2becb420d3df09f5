/*
 * Holds the server and database names and the default login settings, including whether default
 * authentication is used.
 */
namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IDatabaseCommunicationHandler
	{
		string							ServerName { get; set; }
		string							DatabaseName { get; set; }
		bool							DefaultAuthentication { get; set; }
		string							DefaultUserName { get; set; }
		string							DefaultPassword { get; set; }
    }
}
