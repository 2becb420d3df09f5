using System;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.File.UI.Interfaces;

namespace DORVERIO.File.UI.FileExplorers.ExtraInfoPanel
{
    /// <summary>
    /// The extra information panel under a file explorer: shows the name and the full description of the selected object.
    /// </summary>
    public partial class ContextInfoPanel : DORVERIOUserControl
    {
        private delegate void UpdateTextCallback(string title, string description);

        public ContextInfoPanel(IExtraInfoPanelHandler handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));

            InitializeComponent();
            handler.Initialize(this);
        }

        /// <summary>
        /// Shows the title (the selected object's name) and its description (e.g. its full path).
        /// </summary>
        public void UpdateText(string title, string description)
        {
            // Updates that arrive after disposal are dropped.
            if (IsDisposed) return;

            if (InvokeRequired)
            {
                // A call from another thread is posted to the UI thread without waiting, and this
                // method runs again there.
                BeginInvoke(new UpdateTextCallback(UpdateText), title, description);
                return;
            }

            // A null value shows as empty text.
            _labelTitle.Text = title ?? string.Empty;
            _labelDescription.Text = description ?? string.Empty;
        }
    }
}
