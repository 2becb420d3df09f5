/*
 * Saves the document given as the first argument, or else the explorer's current open view.
 * Read-only and temporary documents cannot be saved in place, so they go through
 * BeginSaveAsCommandHandler, which shows the Save As dialog. Other documents are saved by the
 * DocumentView on their tab in the active tab view. GetIsEnabled follows the same split: it
 * enables the command only for a dirty view that is writable or temporary.
 */
#region

using System;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer;

#endregion

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Save data file
    /// </summary>
    public class SaveCommandHandler : CommandHandlerBase
    {
        protected static IExplorerState ExplorerManager
        {
            get
            {
                return StateManager.Instance.ApplicationStateManager.ExplorerState;
            }
        }

        #region Run Methods

        protected override void DoCommand(params object[] args)
        {
            if (args == null)
                throw new ArgumentNullException("args");

            IExplorerView view = null;
            if (args.Length != 0)
            {
                view = args[0] as IExplorerView;
            }

            // A missing or non-view first argument falls back to the current open view; if that is
            // also null, nothing happens.
            if (view == null)
            {
                view = ExplorerManager.CurrentOpenView;
            }

            if (view != null)
            {
                var doc = view as Document;

                // Handle read-only documents and temporary documents
                if (view.IsReadOnly
                    || IsTempDoc(doc))
                {
                    // Dispatch and instantiate a locally scoped new handler and execute
                    using (var saveAs = new BeginSaveAsCommandHandler())
                    {
                        // Execute gets no arguments, so the dialog takes its default name,
                        // encoding and folder from the current open view, not from view.
                        saveAs.Execute();
                    }
                }
                else
                {
                    FormMain mainForm = FormMain.Instance;
                    var tbElement = mainForm.ActiveDocTabView;

                    if (tbElement != null)
                    {
                        // A view without a tab in the active tab view is not saved, and no message
                        // is shown; the tab's first control is expected to be the DocumentView.
                        if (tbElement.OpenViews.ContainsKey(view))
                        {
                            DevExpress.XtraTab.XtraTabPage page = tbElement.OpenViews[view];
                            var docView = page.Controls[0] as UI.Controls.DocumentView;
                            if (docView != null)
                            {
                                docView.Save();
                            }
                        }
                    }
                }
            }
        }

        #endregion Run Methods

        #region Validation Methods

        public override bool GetIsEnabled(object source)
        {
            var retVal = false;

            if (ExplorerManager != null)
            {
                var view = ExplorerManager.CurrentOpenView;

                if (view != null
                    && view.IsDirty)
                {
                    // A temporary document counts even when it is read-only, because DoCommand
                    // sends it to Save As. For example, a dirty, read-only, non-temporary view
                    // gives false.
                    if (!view.IsReadOnly || IsTempDoc(view as Document))
                    {
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        protected static bool IsTempDoc(Document doc)
        {
            return doc != null && doc.IsTemporary;
        }

        #endregion Validation Methods
    }
}
