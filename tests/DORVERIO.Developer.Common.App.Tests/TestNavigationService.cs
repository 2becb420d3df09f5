/*
 * Subclasses NavigationService only to expose its inherited BarManager through a public property
 * that tests can read.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.Tests {
    public class TestNavigationService : NavigationService {
        public TestNavigationService()
            : base() {
        }

        public BarManager TestManager {
            get { return BarManager; }
        }

    }
}
