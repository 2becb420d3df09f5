using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// The main window of the program: the application fills its menus and tool bars and adds its container of panes and document tabs.
    /// </summary>
    public partial class FormMain : XtraForm
    {
        /// <summary>
        /// Created on first use of Instance; every later call returns that same window.
        /// </summary>
        private static FormMain _instance;
        private VallenoNavigationBar _lastExplorer;

        /// <summary>
        /// Gets the main window.
        /// </summary>
        public static FormMain Instance
        {
            get { return _instance ?? (_instance = new FormMain()); }
        }

        private FormMain()
        {
            // With Manual, the window opens at whatever Location the code sets instead of a place
            // the system picks.
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Gets or sets whether jobs run in the Diamond host's debug mode.
        /// </summary>
        public bool UseDebugDiamond { get; set; }

        /// <summary>
        /// Gets or sets whether the SPSS connector runs once the window is shown.
        /// </summary>
        public bool RunSPSSConnector { get; set; }

        /// <summary>
        /// Gets whether the window has a font of the user's own.
        /// </summary>
        public bool FontSet
        {
            // True as soon as any font other than the default one has been assigned.
            get { return !Font.Equals(DefaultFont); }
        }

        /// <summary>
        /// Gets the document tabs.
        /// </summary>
        public DocumentTabView ActiveDocTabView
        {
            // The first tab view found in the control tree, or null when there is none.
            get { return Find<DocumentTabView>(this).FirstOrDefault(); }
        }

        /// <summary>
        /// Gets the explorer bar that has, or last had, the focus.
        /// </summary>
        public VallenoNavigationBar ActiveVallenoExplorer
        {
            get
            {
                // Remembers the last focused bar, so it is still returned after the focus moves to
                // a document. Null until some bar has had the focus.
                var focused = Find<VallenoNavigationBar>(this).FirstOrDefault(bar => bar.ContainsFocus);
                if (focused != null) _lastExplorer = focused;
                return _lastExplorer;
            }
        }

        /// <summary>
        /// Gets the explorer bar that shows the given manager.
        /// </summary>
        public VallenoNavigationBar GetBarForExplorer(IControlManager manager)
        {
            // Null when no bar contains the manager.
            return Find<VallenoNavigationBar>(this).FirstOrDefault(bar => bar.ContainsManager(manager));
        }

        /// <summary>
        /// Walks the whole control tree depth first, each control before its children. The walk
        /// runs again on every enumeration.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found) yield return found;
                foreach (var child in Find<T>(control)) yield return child;
            }
        }

        /// <summary>
        /// Shows a notification that closes by itself, when the settings ask for notifications.
        /// </summary>
        public void showToastNotification(string title, string body, int duration, ToastNotifications.FormAnimator.AnimationMethod animationMethod, ToastNotifications.FormAnimator.AnimationDirection animationDirection)
        {
            // The setting is read on every call, so switching it off stops later notifications.
            if (!GlobalSettings.Globals.showToastNotifications) return;
            new ToastNotifications.Notification(title, body, duration, animationMethod, animationDirection).Show();
        }
    }
}
