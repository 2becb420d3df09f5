using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   static contains common functions used for data file editing
    /// </summary>
    internal static class DataEditor
    {
        #region Properties
        /// <summary>
        /// Gets the current data document view.
        /// </summary>
        /// <value>The doc view.</value>
        public static DataDocumentView DocView
        {
            // Returns null when there is no active tab view or when its selected view is not a
            // data view, so callers must check for null.
            get
            {
                DataDocumentView docView = null;
                var documentTab = FormMain.Instance.ActiveDocTabView;
                if (documentTab != null)
                {
                    docView = documentTab.GetSelectedOpenDocumentView as DataDocumentView;
                }
                return docView;
            }
        }
        #endregion
    }
}
