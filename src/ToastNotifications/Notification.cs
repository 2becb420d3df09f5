using System.Drawing;
using System.Windows.Forms;

namespace ToastNotifications
{
    /// <summary>
    /// How a notification comes onto the screen.
    /// </summary>
    public class FormAnimator
    {
        public enum AnimationMethod { Roll }

        public enum AnimationDirection { Up }
    }

    /// <summary>
    /// A small window in the screen's lower right corner with a title and a text, closed after its duration in seconds.
    /// </summary>
    public class Notification : Form
    {
        public Notification(string title, string body, int duration, FormAnimator.AnimationMethod animationMethod, FormAnimator.AnimationDirection animationDirection)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, 80);
            var area = Screen.PrimaryScreen.WorkingArea;
            // Leaves a 10 pixel margin inside the working area, which excludes the taskbar.
            Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
            Controls.Add(new Label { Text = body, Dock = DockStyle.Fill, Padding = new Padding(8) });
            // Added after the Fill label so this Top label docks first and the body fills what
            // remains below it.
            Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Font = new Font(Font, FontStyle.Bold), Padding = new Padding(8, 8, 8, 0) });
            // Interval is in milliseconds, so a duration of 5 gives 5000. A duration of zero or
            // less makes the Interval setter throw.
            var timer = new Timer { Interval = duration * 1000 };
            timer.Tick += (sender, e) => { timer.Dispose(); Close(); };
            timer.Start();
            Click += (sender, e) => Close();
        }
    }
}
