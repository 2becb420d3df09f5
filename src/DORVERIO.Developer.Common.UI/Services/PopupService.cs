using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Common.UI.Services
{
    /// <summary>
    /// Shows the program's error, warning and question popups.
    /// </summary>
    public class PopupService
    {
        private static readonly PopupService _instance = new PopupService();

        public static PopupService Instance
        {
            get { return _instance; }
        }

        public void PopupErrorOk(string message, string caption)
        {
            XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void PopupWarningOk(string message, string caption)
        {
            XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult PopupYesNo(string message, string caption)
        {
            return XtraMessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
