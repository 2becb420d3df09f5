/*
 * Exposes one read-write flag that turns export merge codes on or off.
 */
namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface ICommunicationsPreferencesHandler
	{
		bool CurrentExportMergeCodesEnabled { get; set; }
	}
}
