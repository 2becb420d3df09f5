/*
 * Keeps the per-user size, dock side and visibility of the log panel. Each is read and written
 * through the inherited indexer by its property name, and the default shown in its attribute is
 * used until a value is saved.
 */
using System.Configuration;
using System.Diagnostics;

namespace DORVERIO.Developer.Common.App.Properties
{
	/// <summary>
	/// Log display options
	/// </summary>
	public class LogDisplaySettings : ApplicationSettingsBase
	{
		/// <summary>
		/// The default text "75" is converted to int by the settings system. The getter unboxes the
		/// stored object, so the stored value must be an int.
		/// </summary>
		[UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("75")]
		public int LogDisplayDimension
		{
			get
			{
				return (int)this["LogDisplayDimension"];
			}
			set
			{
				this["LogDisplayDimension"] = value;
			}
		}

		[UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Bottom")]
		public string LogDisplayDock
		{
			get
			{
				return (string)this["LogDisplayDock"];
			}
			set
			{
				this["LogDisplayDock"] = value;
			}
		}

		/// <summary>
		/// The default "Hidden" is parsed into the DockVisibility enum member of that name.
		/// </summary>
		[UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Hidden")]
		public DevExpress.XtraBars.Docking.DockVisibility LogDisplayVisibility
		{
			get
			{
				return (DevExpress.XtraBars.Docking.DockVisibility)this["LogDisplayVisibility"];
			}
			set
			{
				this["LogDisplayVisibility"] = value;
			}
		}
	}
}
