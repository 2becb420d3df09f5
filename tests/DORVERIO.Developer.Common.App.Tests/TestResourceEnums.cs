/*
 * Resource keys for the resource tests; GarbageNoIDontExistPlease is expected to match no resource
 * of any kind.
 */
namespace DORVERIO.Developer.Common.App.Tests {
	internal enum TestEnum {
		Close,
		TestBoth,
		TestBothIcon,
		TestOnly,
		TestOnlyIcon,
		GarbageNoIDontExistPlease
	}
}
