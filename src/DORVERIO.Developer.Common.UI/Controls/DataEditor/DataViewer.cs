using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Common.UI.Controls.DataEditor
{
    /// <summary>
    /// Summary description for DataViewer.
    /// </summary>
    public partial class DataViewer : XtraUserControl
    {
        /// <summary>
        /// Set once in the constructor and used to log a failed context menu assignment.
        /// </summary>
        private readonly ILogger _logger = null;
        /// <summary>
        /// Added to Controls in the constructor, so Dispose disposes it with the other children.
        /// </summary>
        private readonly System.Windows.Forms.Control _htmlControl = null;

        // Lets Listener be marshalled onto the thread that created this control.
        private delegate void ListenerDelegate();
    }
}
