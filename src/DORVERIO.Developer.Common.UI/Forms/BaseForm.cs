using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Base of the program's dialogs and popups: a fixed, centred window that is not shown in the task bar.
    /// </summary>
    public class BaseForm : XtraForm
    {
        /// <summary>
        /// Initialises the form with the dialog defaults; the derived form's InitializeComponent may override them.
        /// </summary>
        public BaseForm()
        {
            // Font scaling resizes the layout with the system font, so designer sizes are base
            // values, not fixed pixels.
            AutoScaleMode = AutoScaleMode.Font;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// A popup shown beside its owner (find, replace) gives the keyboard back to the owner as it closes, as Windows does: Mono's X11,
        /// after a message box of the popup, can take the owner for active already and leave the keyboard nowhere.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Only modeless popups that have an owner are handled; a modal dialog's focus return
            // is left to ShowDialog.
            if (!Modal && Owner != null && Owner.ActiveControl != null) Owner.ActiveControl.Focus();
        }

        /// <summary>
        /// Gets the label text of the resource, or the fallback when the resources have none.
        /// </summary>
        protected static string LabelText(ETextResource resource, string fallback)
        {
            // Both a null and an empty resource text give the fallback, usually the designer text
            // of the control.
            string text = ResourceService.GetLabelText(resource);
            return String.IsNullOrEmpty(text) ? fallback : text;
        }
    }
}
