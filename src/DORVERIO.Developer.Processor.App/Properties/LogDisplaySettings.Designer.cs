namespace DORVERIO.Developer.Processor.App.Properties
{
	internal sealed class LogDisplaySettings : global::DORVERIO.Developer.Common.App.Properties.LogDisplaySettings
	{

		private static LogDisplaySettings _instance;

		public static LogDisplaySettings Default
		{
			get
			{
				if ((LogDisplaySettings._instance == null))
				{
					LogDisplaySettings._instance = ((LogDisplaySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LogDisplaySettings())));
				}

				return LogDisplaySettings._instance;
			}
		}

		private LogDisplaySettings()
		{
		}
	}
}
