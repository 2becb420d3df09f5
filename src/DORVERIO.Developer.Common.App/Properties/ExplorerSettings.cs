/*
 * Holds per-user explorer state that ApplicationSettingsBase persists. Each property reads and
 * writes the inherited indexer under a key equal to its own name, so renaming a property without
 * also changing its key string breaks the lookup. Values are written to the user store only when
 * the inherited Save is called.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.Properties
{
	/// <summary>
	/// For explorer
	/// </summary>
	public class ExplorerSettings : ApplicationSettingsBase
	{
		[UserScopedSetting, DebuggerNonUserCode]
		public string SelectedOpenDocument
		{
			get
			{
				return (string)this["SelectedOpenDocument"];
			}
			set
			{
				this["SelectedOpenDocument"] = value;
			}
		}

		[UserScopedSetting, DebuggerNonUserCode]
		public string SelectedEnvironment
		{
			get
			{
				return (string)this["SelectedEnvironment"];
			}
			set
			{
				this["SelectedEnvironment"] = value;
			}
		}

		/// <summary>
		/// Until the user stores another value, the setting text "Top" is returned.
		/// </summary>
		[UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top")]
		public string DocumentsTabLocation
		{
			get
			{
				return (string)this["DocumentsTabLocation"];
			}
			set
			{
				this["DocumentsTabLocation"] = value;
			}
		}

		/// <summary>
		/// Stored as XML rather than as a plain string, so the dictionary type has to be
		/// XML-serializable for it to be saved and restored.
		/// </summary>
		[UserScopedSetting, DebuggerNonUserCode, SettingsSerializeAs(SettingsSerializeAs.Xml)]
		public DORVERIO.Developer.Common.App.Services.ManagerToDocumentDictionary OpenDocuments
		{
			get
			{
				return (ManagerToDocumentDictionary)this["OpenDocuments"];
			}
			set
			{
				this["OpenDocuments"] = value;
			}
		}

		[UserScopedSetting, DebuggerNonUserCode]
		public StringCollection RecentlyOpenedFiles
		{
			get
			{
				return (StringCollection)this["RecentlyOpenedFiles"];
			}
			set
			{
				this["RecentlyOpenedFiles"] = value;
			}
		}

		[UserScopedSetting, DebuggerNonUserCode]
		public string LastUsedDir
		{
			get
			{
				return (string)this["LastUsedDir"];
			}
			set
			{
				this["LastUsedDir"] = value;
			}
		}
	}
}
