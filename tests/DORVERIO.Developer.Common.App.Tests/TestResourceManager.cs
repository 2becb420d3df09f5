/*
 * Resource manager for the test assembly that reads resources under the given base name and
 * accepts TestEnum keys as well as any key the base check allows.
 */
using System;
using System.Resources;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.Tests {
	public class TestResourceManager : ResourceManagerBase {
		public TestResourceManager()
			: base("DORVERIO.Developer.Common.App.Tests.Properties") { }

		protected override bool IsValidEnum(Enum resource) {
			return resource is TestEnum || base.IsValidEnum(resource);
		}
	}
}
