namespace DORVERIO.Developer.Processor.App.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.8.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string DefaultDockingState
		{
			get
			{
				return ((string)(this["DefaultDockingState"]));
			}
			set
			{
				this["DefaultDockingState"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string DefaultFileLocation
		{
			get
			{
				return ((string)(this["DefaultFileLocation"]));
			}
			set
			{
				this["DefaultFileLocation"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("None")]
		public global::DORVERIO.Developer.Common.FileType DefaultFileType
		{
			get
			{
				return ((global::DORVERIO.Developer.Common.FileType)(this["DefaultFileType"]));
			}
			set
			{
				this["DefaultFileType"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("800, 600")]
		public global::System.Drawing.Size ContainerClientSize
		{
			get
			{
				return ((global::System.Drawing.Size)(this["ContainerClientSize"]));
			}
			set
			{
				this["ContainerClientSize"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string DefaultTemplateLocation
		{
			get
			{
				return ((string)(this["DefaultTemplateLocation"]));
			}
			set
			{
				this["DefaultTemplateLocation"] = value;
			}
		}
	}
}
