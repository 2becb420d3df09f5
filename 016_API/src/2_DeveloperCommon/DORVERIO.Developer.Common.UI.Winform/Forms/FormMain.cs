using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// The main window of the program.
    /// </summary>
    public partial class FormMain : Form
    {
        private static FormMain _instance;

        /// <summary>
        /// Gets the main window.
        /// </summary>
        public static FormMain Instance
        {
            get { return _instance ?? (_instance = new FormMain()); }
        }

        /// <summary>
        /// Gets or sets whether jobs run in the Diamond host's debug mode.
        /// </summary>
        public bool UseDebugDiamond { get; set; }

        /// <summary>
        /// Shows a notification that closes by itself, when the settings ask for notifications.
        /// </summary>
        public void showToastNotification(string title, string body, int duration, ToastNotifications.FormAnimator.AnimationMethod animationMethod, ToastNotifications.FormAnimator.AnimationDirection animationDirection)
        {
            if (!GlobalSettings.Globals.showToastNotifications) return;
            new ToastNotifications.Notification(title, body, duration, animationMethod, animationDirection).Show();
        }
    }
}
