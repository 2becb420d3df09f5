using System.Configuration;

namespace DORVERIO.Developer.Common.App.Properties
{
	/// <summary>
	/// Help display options
	/// </summary>
	public class HelpDisplaySettings : ApplicationSettingsBase
	{
	}
}
