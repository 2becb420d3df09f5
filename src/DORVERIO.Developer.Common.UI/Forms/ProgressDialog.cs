using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Shows the progress of the running work, with pause, resume (Diamond jobs) and cancel.
    /// </summary>
    public partial class ProgressDialog : BaseForm
    {
        private readonly IProgressDialogHandler _handler;
        private bool _pauseEnabled;
        private bool _cancelRequested;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handler">Handler that pauses, resumes and cancels the running job.</param>
        public ProgressDialog(IProgressDialogHandler handler)
        {
            InitializeComponent();
            _handler = handler;
            ApplyResources();
        }

        /// <summary>
        /// Shows the pause button: the running work is a Diamond job that can be paused and resumed.
        /// </summary>
        public void EnablePause()
        {
            // Repeat calls do nothing.
            if (_pauseEnabled) return;
            _pauseEnabled = true;
            _buttonPause.Visible = true;
            _buttonResume.Visible = true;
            // If cancel was already asked for, Pause stays disabled so a cancelled job cannot be
            // paused.
            _buttonPause.Enabled = !_cancelRequested;
        }

        /// <summary>
        /// Disables the cancel button: the work can no longer be cancelled.
        /// </summary>
        public void DisableCancel()
        {
            _buttonCancel.Enabled = false;
        }

        /// <summary>
        /// Shows the message and position of the progress.
        /// </summary>
        /// <returns>True when the user asked to cancel the work.</returns>
        public bool UpdateProgress(string message, int minValue, int maxValue, int value)
        {
            // A disposed dialog still reports the cancel request, without touching its controls.
            if (IsDisposed) return _cancelRequested;
            if (InvokeRequired)
            {
                // From another thread the update is queued and this returns at once with the
                // current flag, which can be one update behind.
                BeginInvoke(new Action(() => ShowProgress(message, minValue, maxValue, value)));
            }
            else
            {
                ShowProgress(message, minValue, maxValue, value);
                // This work runs on the UI thread, so pending clicks such as Cancel are handled
                // here, letting the flag change before it is returned.
                Application.DoEvents();
            }
            return _cancelRequested;
        }

        private void ShowProgress(string message, int minValue, int maxValue, int value)
        {
            // The form can be disposed between queuing and running this call.
            if (IsDisposed) return;
            _labelMessage.Text = message ?? String.Empty;
            // A range of zero or less, such as 0 to 0, shows a marquee. The old Minimum, Maximum
            // and Position are left as they were.
            if (maxValue > minValue)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Minimum = minValue;
                _progressBar.Maximum = maxValue;
                _progressBar.Position = value;
            }
            else
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
            _labelMessage.Refresh();
            _progressBar.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A modeless window ignores CenterParent: centre it on its owner here.
            if (Owner != null)
            {
                // Example: an owner at Left 100 and 800 wide, with this dialog 420 wide, gives 100
                // + (800 - 420) / 2 = 290.
                Location = new System.Drawing.Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
            }
        }

        private void _buttonPause_Click(object sender, EventArgs e)
        {
            _handler.ExecutePause();
            _buttonPause.Enabled = false;
            _buttonResume.Enabled = true;
        }

        private void _buttonResume_Click(object sender, EventArgs e)
        {
            _handler.ExecuteResume();
            _buttonResume.Enabled = false;
            _buttonPause.Enabled = true;
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            // Set first, so the next UpdateProgress returns true even for work that is not a
            // Diamond job.
            _cancelRequested = true;
            _buttonCancel.Enabled = false;
            _buttonPause.Enabled = false;
            _buttonResume.Enabled = false;
            if (_pauseEnabled)
            {
                // A Diamond job is stopped through its job manager; other work stops when UpdateProgress returns true.
                _handler.ExecuteCancel();
            }
        }

        private void ApplyResources()
        {
            _buttonCancel.Text = LabelText(ETextResource.Cancel, _buttonCancel.Text);
        }
    }
}
