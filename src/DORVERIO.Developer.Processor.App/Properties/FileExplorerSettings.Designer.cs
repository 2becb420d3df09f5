namespace DORVERIO.Developer.Processor.App.Properties
{
	internal sealed class FileExplorerSettings : global::DORVERIO.Developer.Common.App.Properties.ExplorerSettings
	{

		private static FileExplorerSettings _instance;

		public static FileExplorerSettings Default
		{
			get
			{
				if ((FileExplorerSettings._instance == null))
				{
					FileExplorerSettings._instance = ((FileExplorerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FileExplorerSettings())));
				}

				return FileExplorerSettings._instance;
			}
		}

		private FileExplorerSettings()
		{
		}
	}
}
