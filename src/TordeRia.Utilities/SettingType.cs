/*
 * Declares the two kinds of setting: optional and required.
 */
namespace TordeRia.Utilities;

internal enum SettingTypes
{
	Optional,
	Required
}
