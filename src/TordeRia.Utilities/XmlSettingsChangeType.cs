namespace TordeRia.Utilities;

/// <summary>
/// Defines the kinds of changes that can be made to an XML setting.
/// </summary>
public enum XmlSettingsChangeType
{
	/// <summary>
	/// The value of the setting was changed.
	/// </summary>
	Change = 0,
	/// <summary>
	/// The setting was removed.
	/// </summary>
	Remove = 1
}
