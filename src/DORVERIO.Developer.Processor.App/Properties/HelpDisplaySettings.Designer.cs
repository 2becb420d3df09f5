namespace DORVERIO.Developer.Processor.App.Properties
{
	internal sealed class HelpDisplaySettings : global::DORVERIO.Developer.Common.App.Properties.HelpDisplaySettings
	{

		private static HelpDisplaySettings _instance;

		public static HelpDisplaySettings Default
		{
			get
			{
				if ((HelpDisplaySettings._instance == null))
				{
					HelpDisplaySettings._instance = ((HelpDisplaySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new HelpDisplaySettings())));
				}

				return HelpDisplaySettings._instance;
			}
		}

		private HelpDisplaySettings()
		{
		}
	}
}
