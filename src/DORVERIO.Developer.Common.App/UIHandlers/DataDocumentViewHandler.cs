/*
 * Builds the editor control for a document. A DatabaseTable gets a DataEditor over its data table.
 * A result document gets a DataViewer that wraps a browser grid from the export service. Any other
 * document gets null.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls.DataEditor;

using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:DataDocumentViewHandler"/> handles the data view for <see cref="T:DocumentViewHandler"/>.
    /// </summary>
    public class DataDocumentViewHandler : DORVERIO.Developer.Common.App.UIHandlers.DocumentViewHandler
    {
        /// <summary>
        /// <see cref="M:CreateEditor(DocumentBase)"/>
        /// </summary>
        /// <param name="document"><see cref="T:DocumentBase"/></param>
        public override UserControl CreateEditor(Common.IExplorerView document)
        {
            UserControl _control = null;

            // Table documents are checked first, so a document that is both a table and a result
            // is shown as a table.
            if(document is DatabaseTable)
            {
                DatabaseTable doc = document as DatabaseTable;
                _control = new DataEditor(doc.DataTable, false);
            }
            else
            {
                IDiamondResult result = document as IDiamondResult;
                if(result != null)
                {
                    #region live

                    DataViewer control = null;
                    try
                    {
                        WebBrowser grid = null;
                        do
                        {
                            // The grid is requested again and again until a non-null one comes
                            // back, so this method does not return before one is produced.
                            grid = ExportService.Instance.ExportToNvision.GetDisplayGrid(StateManager.Instance, result);
                        } while (grid == null);
                        // The browser's own context menu is turned off on the grid before the
                        // viewer wraps it.
                        grid.IsWebBrowserContextMenuEnabled = false;
                        control = new DataViewer(GlobalStateManager.Logger, grid);
                        _control = control;
                        // Once _control holds the viewer, this local is cleared so the finally
                        // block will not dispose a control that is being returned.
                        control = null;
                    }
                    finally
                    {
                        // The viewer is disposed only when an exception has left it created but
                        // not yet handed over.
                        if (control != null)
                        {
                            control.Dispose();
                        }
                    }

                    #endregion
                }
            }
            return _control;
        }
    }
}
