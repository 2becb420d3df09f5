#region using

using System.Windows.Forms;

using DevExpress.XtraEditors;
using ICSharpCode.TextEditor.Util;

using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.App.CommandHandlers;

#endregion

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// The FindPopupHandler class defines a collection of event handlers associated with the FindPopup.
    /// </summary>
    /// <seealso cref="IFindPopupHandler" />
    public class FindPopupHandler : IFindPopupHandler
    {
        /// <summary>
        /// Each caption is read from the resources on every access; none is cached.
        /// </summary>
        private static string BeginningReached
        {
            get { return ResourceService.Manager.GetString(EResourceType.Error, "BeginningReached"); }
        }

        private static string EndReached
        {
            get { return ResourceService.Manager.GetString(EResourceType.Error, "EndReached"); }
        }

        private static string SearchTermNotFound
        {
            get { return ResourceService.Manager.GetString(EResourceType.Error, "SearchTermNotFound"); }
        }

        private static string QuestionCaption
        {
            get { return ResourceService.Manager.GetString(EResourceType.Error, "Question"); }
        }

        private static string WarningCaption
        {
            get { return ResourceService.Manager.GetString(EResourceType.Error, "Warning"); }
        }

        /// <summary>
        /// The FindNext operation applies new search attributs to the TextEditor control and execute a search for the next occurance.
        /// </summary>
        /// <param name="text">The search text.</param>
        /// <param name="matchWord">A value indicating match whole word only.</param>
        /// <param name="matchCase">A value indicating match case.</param>
        /// <param name="searchUp">A value indicating reverse the search direction.</param>
        /// <param name="regularExpression">A value indicating perform regular expression search.</param>
        public void FindNext(string text, bool matchWord, bool matchCase, bool searchUp, bool regularExpression)
        {
            // Nothing happens when no document view is open.
            if (DORVERIO.Developer.Common.App.TextEditor.DocView != null)
            {
                // False means no further match in the chosen direction, and searchUp decides which
                // end-reached message is shown.
                if (!DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.FindText(text, matchWord, matchCase, searchUp, regularExpression))
                {
                    string message = searchUp ? BeginningReached : EndReached;

                    System.Windows.Forms.DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(message, QuestionCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Prompt the user for a reset of the search location and then search the entire document again.
                    if (dialogResult == DialogResult.Yes)
                    {
                        // The position is reset for the same direction and the search is tried
                        // once more. A second miss reports the term as not found instead of
                        // prompting again, so the user is never asked in a loop.
                        DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.Reset(searchUp);

                        if (!DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.FindText(text, matchWord, matchCase, searchUp, regularExpression))
                        {
                            XtraMessageBox.Show(SearchTermNotFound, WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The MarkAll operation applies new search attribures to the TextEditor control and execute a search for all occurances of the search text.
        /// Those occurances are denoted by existing bookmarks.
        /// </summary>
        /// <param name="text">The search text.</param>
        /// <param name="matchWord">A value indicating match whole word only.</param>
        /// <param name="matchCase">A value indicating match case.</param>
        /// <param name="regularExpression">A value indicating perform a regular expression search.</param>
        /// <returns>
        /// If a match is found, a value of true is return; otherwise a value of false.
        /// </returns>
        public bool MarkAll(string text, bool matchWord, bool matchCase, bool regularExpression)
        {
            bool result = false;

            if (DORVERIO.Developer.Common.App.TextEditor.DocView != null)
            {
                // Marking runs between BeginUpdate and EndUpdate, so the editor repaints once
                // after all bookmarks are set.
                DORVERIO.Developer.Common.App.TextEditor.DocView.TextEditor.BeginUpdate();
                result = DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.MarkAll(text, matchWord, matchCase, regularExpression);
                DORVERIO.Developer.Common.App.TextEditor.DocView.TextEditor.EndUpdate();

                // The warning is shown only after EndUpdate, so the editor is redrawn before the
                // modal box opens.
                if (!result)
                {
                    XtraMessageBox.Show(SearchTermNotFound, WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return result;
        }

        /// <summary>
        /// The UnmarkAll operation unapppied any existing bookmarks.
        /// </summary>
        public void UnmarkAll()
        {
            if (DORVERIO.Developer.Common.App.TextEditor.DocView != null)
            {
                DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.UnMarkAll();
            }
        }

        /// <summary>
        /// The Cancel operation provides a method to clean-up any search or unapplied any existing bookmarks and hiding the active search control.
        /// </summary>
        public void Cancel()
        {
            if (DORVERIO.Developer.Common.App.TextEditor.DocView != null)
            {
                DORVERIO.Developer.Common.App.CommandHandlers.FindCommandHandler.Find.Cancel();
            }
        }


        /// <summary>
        /// The OnClose operation provides a method to handle the closure of the search control.
        /// </summary>
        public void OnClose()
        {
            // Only the visibility flag is cleared, and this happens even when no document view is
            // open.
            DORVERIO.Developer.Common.App.TextEditor.ShowFind = false;
        }
    }
}
