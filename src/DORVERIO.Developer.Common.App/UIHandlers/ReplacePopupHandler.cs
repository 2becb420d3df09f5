/*
 * Carries out find and replace commands from the replace popup on the active text editor.
 * Searching goes through ReplaceCommandHandler.Replace and editing through
 * FindReplace.ReplaceText. The popup's SearchSelection, SelectionEnabled and ReplaceEnabled flags
 * are read and reset here to track whether the next action is limited to the selection. Each
 * command does nothing when no document view is open, and edits are bracketed by SetUndoState and
 * CombineEditActions.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Services;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    public class ReplacePopupHandler : IReplacePopupHandler
    {
        /**** Variables ****/
        private static string EndReached
        {
            // Each of these resource strings is looked up again on every access.
            get { return ResourceService.Manager.GetString(EResourceType.IText, "EndReached"); }
        }

        private static string EndSelectionReached
        {
            get { return ResourceService.Manager.GetString(EResourceType.IText, "EndSelectionReached"); }
        }

        private static string SearchTermNotFound
        {
            get { return ResourceService.Manager.GetString(EResourceType.IText, "SearchTermNotFound"); }
        }

        private static string QuestionCaption
        {
            get { return ResourceService.Manager.GetString(EResourceType.IText, "Question"); }
        }

        private static string WarningCaption
        {
            get { return ResourceService.Manager.GetString(EResourceType.IText, "Warning"); }
        }

        /// <summary>
        /// Number of replacements in the current ReplaceAll run; it is reset to 0 at the start of
        /// each run and also incremented by SelectionMatches.
        /// </summary>
        int _replaceCount = -1;


        /**** Functions ****/
        #region IReplacePopupHandler Members

        public void FindNext(string text, bool matchWord, bool matchCase, bool regularExpression)
        {
            if (TextEditor.DocView != null)
            {
                var found = false;
                var message = string.Empty;
                // A selection search happens once: after one FindSelection both flags are cleared,
                // so the next FindNext searches the whole text.
                if (ReplaceCommandHandler.ReplacePopup.SearchSelection)
                {
                    found = ReplaceCommandHandler.Replace.FindSelection(text, matchWord, matchCase, regularExpression);
                    message = EndSelectionReached;
                    ReplaceCommandHandler.ReplacePopup.SelectionEnabled = false;
                    ReplaceCommandHandler.ReplacePopup.SearchSelection = false;
                }
                else
                {
                    found = ReplaceCommandHandler.Replace.FindText(text, matchWord, matchCase, searchUp: false,
                        regularExpression: regularExpression);
                    message = EndReached;
                }

                if (found)
                    ReplaceCommandHandler.ReplacePopup.ReplaceEnabled = true;
                else
                {
                    // When nothing more is found the user may wrap around. Yes resets the search
                    // and starts again from the beginning, warning if that also fails; No disables
                    // Replace.
                    var result = XtraMessageBox.Show(message, QuestionCaption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ReplaceCommandHandler.Replace.Reset();
                        if (!ReplaceCommandHandler.Replace.FindText(text, matchWord, matchCase, searchUp: false,
                            regularExpression: regularExpression))
                            XtraMessageBox.Show(SearchTermNotFound, WarningCaption, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    }
                    else
                        ReplaceCommandHandler.ReplacePopup.ReplaceEnabled = false;
                }
            }
        }

        public void ReplaceNext(string oldString, string newString, bool matchWord, bool matchCase,
            bool regularExpression)
        {
            if (TextEditor.DocView != null)
            {
                // The currently selected match is replaced and CombineEditActions(2) groups its
                // edit actions; the next match is then searched for so that Replace can be pressed
                // again.
                TextEditor.SetUndoState();
                FindReplace.ReplaceText(newString);
                TextEditor.CombineEditActions(2);

                if (!ReplaceCommandHandler.Replace.FindText(oldString, matchWord, matchCase, searchUp: false,
                    regularExpression: regularExpression))
                {
                    var result = XtraMessageBox.Show(EndReached, QuestionCaption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ReplaceCommandHandler.Replace.Reset();
                        if (!ReplaceCommandHandler.Replace.FindText(oldString, matchWord, matchCase, searchUp: false,
                            regularExpression: regularExpression))
                            XtraMessageBox.Show(SearchTermNotFound, WarningCaption, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    }
                }
            }
        }

        public void ReplaceAll(string oldString, string newString, bool matchWord, bool matchCase,
            bool regularExpression)
        {
            if (TextEditor.DocView != null)
            {
                // The selection bounds are saved so the selection can be restored after a
                // selection-limited replace.
                var start = TextEditor.SelectionStart;
                var end = TextEditor.SelectionEnd;
                TextEditor.SetUndoState();
                _replaceCount = 0;

                var again = false;
                if (!ReplaceCommandHandler.ReplacePopup.SelectionEnabled)
                {
                    // Whole-document mode starts searching at offset 0 and replaces until FindText
                    // fails.
                    TextEditor.Offset = 0;

                    while (ReplaceCommandHandler.Replace.FindText(oldString, matchWord, matchCase, false,
                        regularExpression))
                    {
                        bool empty = !TextEditor.HasSomethingSelected;
                        FindReplace.ReplaceText(newString);
                        _replaceCount++;
                        // When the match selected nothing, the search steps past the current
                        // offset so the loop does not keep matching the same spot.
                        if (empty)
                            FindReplace.StepPast(TextEditor.Offset);
                    }

                    again = false;
                }
                else
                {
                    // Selection mode replaces inside the saved selection, restores the selection,
                    // turns selection mode off, and then offers to continue beyond it.
                    TextEditor.Offset = start;
                    SelectionMatches(oldString, newString, matchWord, matchCase, regularExpression);

                    TextEditor.SelectText(start, end);
                    ReplaceCommandHandler.ReplacePopup.SelectionEnabled = false;
                    again = true;
                }

                // Two edit actions are combined per replacement; for example, 3 replacements
                // combine 6.
                if (_replaceCount > 0)
                    TextEditor.CombineEditActions(_replaceCount*2);

                var message = ResourceService.Manager.GetString(EResourceType.IText, "ReplaceCount", _replaceCount);
                XtraMessageBox.Show(message);
                // Answering Yes calls ReplaceAll again, now in whole-document mode because
                // SelectionEnabled was cleared, so it replaces from offset 0 and shows a second
                // count message.
                if (again)
                {
                    var choice = PopupService.Instance.PopupYesNo("Search beyond selection?", "Replace");
                    if (choice == DialogResult.Yes)
                        ReplaceAll(oldString, newString, matchWord, matchCase, regularExpression);
                    else
                        ReplaceCommandHandler.ReplacePopup.Close();
                }
            }
        }

        public void OnClose()
        {
            TextEditor.ShowFind = false;
        }

        #endregion

        /**** Private functions ****/
        private void SelectionMatches(string match, string newString, bool matchWord, bool matchCase,
            bool regularExpression)
        {
            var index = 0;
            var text = TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText;
            var compareText = string.Empty;
            // Comparisons ignore case unless matchCase is set.
            var compare = StringComparison.OrdinalIgnoreCase;
            var limit = TextEditor.SelectionEnd;
            if (matchCase)
                index = text.IndexOf(match, StringComparison.Ordinal);
            else
                index = text.IndexOf(match, StringComparison.OrdinalIgnoreCase);

            // If match does not occur in the selected text, nothing is replaced.
            if (index > -1)
            {
                for (var i = index; i < text.Length; i++)
                {
                    if (matchCase)
                        compare = StringComparison.Ordinal;

                    if (compareText.Equals(match, compare))
                        if (ReplaceCommandHandler.Replace.FindText(match, matchWord, matchCase, false, regularExpression)
                        )
                        {
                            if (TextEditor.SelectionEnd > limit)
                                break;
                            limit += newString.Length - (TextEditor.SelectionEnd - TextEditor.SelectionStart);
                            FindReplace.ReplaceText(newString);
                            _replaceCount++;
                        }

                    if (text.Length >= i + match.Length)
                        compareText = text.Substring(i, match.Length);
                    else
                        break;
                }
            }
        }
    }
}
