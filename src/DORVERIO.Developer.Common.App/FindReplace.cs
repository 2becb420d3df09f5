using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace DORVERIO.Developer.Common.App
{
    /// <summary>
    /// This class implements search and replace over a text editor document.
    /// </summary>
    class FindReplace
    {
        #region Private Properties

        /// <summary>
        /// Static and bound to the active editor's caret, so every FindReplace instance shares one
        /// search position. The setter converts the flat offset to a line/column position.
        /// </summary>
        private static int OffSet
        {
            get { return TextEditor.DocView.TextEditor.ActiveTextAreaControl.Caret.Offset; }
            set { TextEditor.DocView.TextEditor.ActiveTextAreaControl.Caret.Position = TextEditor.DocView.TextEditor.Document.OffsetToPosition(value); }
        }
        private static string DocumentText
        {
            get { return TextEditor.Text; }
        }
        /// <summary>
        /// Length of the current editor selection. MatchIndex uses it to pull the upward search
        /// start back past the selected text.
        /// </summary>
        private static int SelectionLength
        {
            get { return TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectedTextLength; }
        }
        #endregion

        #region Private Data;

        /// <summary>
        /// These flags persist between calls. Overloads without option parameters reuse whatever
        /// the last option-taking call set.
        /// </summary>
        private bool _searchUp     = false;
        private bool _matchCase    = false;
        private bool _matchWholeWord = false;
        private bool _regularExpression = false;

        /// <summary>
        /// Set by Cancel and checked by MarkAll between matches. Only Reset clears it.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Length of the last accepted match. For a regex this can differ from the pattern length,
        /// so callers use it instead of text.Length.
        /// </summary>
        private int _matchSelectionLength;
        /// <summary>
        /// While true, MatchIndex moves the upward search start back one more position so a
        /// rejected whole-word match is not found again.
        /// </summary>
        private bool _automaticFindNext;
        /// <summary>
        /// Null until MarkAll has run, so UnMarkAll has MarkAll as a precondition.
        /// </summary>
        private List<TextMarker> _markers;

        #endregion

        #region Constructor

        public FindReplace()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// On success the match is selected and the caret sits at its end. On failure the caret
        /// goes back to where it was before the call.
        /// </summary>
        private bool FindText(string document, string text, bool isSelection)
        {
            bool textFound = false;

            // save the starting OffSet
            int startOffSet = OffSet;

            // find and select the text
            // (if 'AutomaticFindNext' is true, search from an offset that has been decremented by one),
            // (if 'WholeWord' is set and the a match is found, the search is repeated if the char before the
            // found text or the char after the found text is part of an identifier).
            while (true)
            {
                // Reset before every attempt, because a regex match overwrites it with the actual
                // match length.
                _matchSelectionLength = text.Length;
                // A selection search passes 0 so the current selection does not shift the upward
                // search start.
                int matchIndex = isSelection ? MatchIndex(document, text, 0, ref _matchSelectionLength) : MatchIndex(document, text, SelectionLength, ref _matchSelectionLength);

                // if nothing is found return 'end of search'
                if (matchIndex == -1)
                {
                    break;
                }

                if (_matchWholeWord && !IsWholeWordAt(document, matchIndex, _matchSelectionLength))
                {
                    // Moves the caret past the rejected match so the next attempt finds a later
                    // (or, going up, earlier) occurrence.
                    OffSet = matchIndex + _matchSelectionLength;
                    // A zero-length match leaves the caret where it was when searching down.
                    // Without StepPast the same empty match would be found forever.
                    if (_matchSelectionLength == 0 && !_searchUp)
                        StepPast(matchIndex);
                    _automaticFindNext = true;
                    continue;
                }

                // Clamped to the document bounds so SelectText never receives an offset outside
                // the text.
                int startOffset = Math.Min(document.Length, Math.Max(0, matchIndex));
                int endOffset   = Math.Min(document.Length, startOffset + _matchSelectionLength);

                OffSet = endOffset;
                TextEditor.SelectText(startOffset, endOffset);

                textFound = true;

                break;
            }

            // Cleared so the next call starts without the extra step back.
            _automaticFindNext = false;

            if (!textFound)
            {
                OffSet = startOffSet;
            }
            return textFound;
        }

        private bool FindText(string document, string text)
        {
            return FindText(document, text, false);
        }

        /// <summary>
        /// FindText() from current position.
        /// </summary>
        public bool FindText(string text)
        {
            string document = DocumentText;
            return FindText(document, text, false);
        }

        /// <summary>
        /// FindText() from current position.
        /// </summary>
        public bool FindText(string text, bool matchWord, bool matchCase, bool searchUp, bool regularExpression)
        {
            _matchWholeWord = matchWord;
            _matchCase = matchCase;
            _regularExpression = regularExpression;

            // Only this overload sets the direction. FindSelection keeps the previous one, and
            // MarkAll forces downward through Reset.
            _searchUp = searchUp;

            string document = DocumentText;
            return FindText(document, text, false);
        }

        private bool FindSelection(string document, string text)
        {
            // set the search position to the start of the selection (if any text is selected)
            if (TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count == 1)
            {
                // Only a single selection moves the search start. With none or several, the search
                // runs from the current caret.
                OffSet = TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0].Offset;
            }

            return FindText(document, text, true);
        }

        /// <summary>
        /// FindText() from the start of the selection.
        /// </summary>
        public bool FindSelection(string text, bool matchWord, bool matchCase, bool regularExpression)
        {
            _matchWholeWord = matchWord;
            _matchCase = matchCase;
            _regularExpression = regularExpression;

            string document = DocumentText;
            return FindSelection(document, text);
        }

        /// <summary>
        /// ReplaceText() in selection (if any text is selected).
        /// </summary>
        public static void ReplaceText(string text)
        {
            // set the search position to the start of the selection (if any text is selected)
            if (TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count > 0)
            {
                // Uses the first selection, even when there are several. With no selection, the
                // text is inserted at the caret and nothing is removed.
                OffSet = TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0].Offset;
            }

            // replace (if any text is selected)
            TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.RemoveSelectedText();

            TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.InsertString(text);
        }

        /// <summary>
        /// Mark all occurances of Text in the document.
        /// </summary>
        public bool MarkAll(string text)
        {
            bool found = false;

            // reset the search position to the beginning (to match all the text)
            Reset();

            // init a list of TextMarker
            _markers = new List<TextMarker>();

            string document = DocumentText;

            // mark all the text (use 'while' loop to find first and next occurance of the text to find)
            while (FindText(document, text) && !_cancel)
            {
                // FindText leaves the caret at the end of the match, so the marker starts one
                // match length back. Example: a 4-character match at 10 leaves the caret at 14,
                // giving a marker at 10 with length 4.
                TextMarker marker = new TextMarker(OffSet - _matchSelectionLength, _matchSelectionLength, TextMarkerType.SolidBlock, Color.LightBlue, Color.Crimson);
                TextEditor.DocView.TextEditor.Document.MarkerStrategy.AddMarker(marker);
                _markers.Add(marker);
                // An empty regex match would otherwise be found again at the same offset on every
                // pass.
                if (_matchSelectionLength == 0)
                {
                    StepPast(OffSet);
                }
                found = true;
                // Pumps messages so a Cancel click is handled during a long run. _cancel is tested
                // after FindText, so the match found at that moment is selected but not marked.
                Application.DoEvents();
            }

            return found;
        }

        /// <summary>
        /// Mark all occurances of Text in the document.
        /// </summary>
        public bool MarkAll(string text, bool matchWord, bool matchCase, bool regularExpression)
        {
            _matchWholeWord = matchWord;
            _matchCase = matchCase;
            _regularExpression = regularExpression;

            return MarkAll(text);
        }

        /// <summary>
        /// UnMark all marked text in the document.
        /// </summary>
        public void UnMarkAll()
        {
            // Removes only the markers recorded by the last MarkAll.
            foreach (TextMarker marker in _markers)
            {
                TextEditor.DocView.TextEditor.Document.MarkerStrategy.RemoveMarker(marker);
            }
            TextEditor.DocView.TextEditor.Refresh();
        }

        /// <summary>
        /// Reset the search position (searchUP == false: beginning of the document -, searchUp == true: end of the document).
        /// </summary>
        public void Reset(bool searchUP)
        {
            if (searchUP)
            {
                // The upward branch leaves _searchUp unchanged. Only the downward branch changes
                // the direction.
                OffSet = DocumentText.Length;
            }
            else
            {
                OffSet = 0;
                _searchUp = false;
            }

            // A cancelled MarkAll stays cancelled until Reset runs, and MarkAll calls Reset
            // itself.
            _cancel = false;

            // clear selection (e.g. clear the start of a previous selection)
            TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.ClearSelection();
        }

        /// <summary>
        /// Reset the search position.
        /// </summary>
        public void Reset()
        {
            Reset(false);
        }

        /// <summary>
        /// Cancel the find and replace operation.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
        }

        /// <summary>
        /// Returns the match start, or -1 when nothing is found, the regex pattern does not
        /// compile, or the caret is already at the boundary in the search direction.
        /// </summary>
        private int MatchIndex(string document, string pattern, int selectionLength, ref int matchSelectionLength)
        {
            int matchIndex = -1;

            // determine the start (searchUp == true) and end of the search
            int endOfSearchUp = OffSet - 1;

            // Steps back over the selected text so an upward search does not find the same match
            // again. Example: with "abc" selected at 7..10 and the caret at 10, LastIndexOf starts
            // at 8, so the match ending at index 9 is skipped.
            if ((selectionLength > 0) || _automaticFindNext)
            {
                endOfSearchUp--;
            }

            // Nothing lies before the caret when going up, and nothing after it when the caret is
            // at the end going down.
            if ((_searchUp && endOfSearchUp  < 0) || (!_searchUp && OffSet == document.Length))
            {
                return -1;
            }

            // search
            if (_regularExpression)
            {
                Regex regEx = null;
                try
                {
                    // Multiline makes ^ and $ match at every line start and end, not only at the
                    // document ends.
                    RegexOptions options = RegexOptions.Multiline;
                    if (!_matchCase)    options |= RegexOptions.IgnoreCase;
                    if (_searchUp)      options |= RegexOptions.RightToLeft;

                    regEx = new Regex(pattern, options);
                }
                catch
                {
                    // A pattern that does not compile counts as "not found", so the caller
                    // restores the caret instead of showing an error. The regex is rebuilt on
                    // every call.
                    return -1;
                }

                Match match = null;

                if (_searchUp)
                {
                    match = regEx.Match(document, endOfSearchUp);
                }
                else
                {
                    match = regEx.Match(document, OffSet);
                }

                if (match.Success)
                {
                    matchSelectionLength = match.Length;
                    matchIndex = match.Index;
                }
            }
            else
            {
                if (_searchUp)
                {
                    // Ordinal comparison: case folding is per character, with no culture rules.
                    matchIndex = document.LastIndexOf(pattern, endOfSearchUp, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    matchIndex = document.IndexOf(pattern, OffSet, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                }
            }

            return matchIndex;
        }

        /// <summary>
        /// Only letters and digits count as word characters. Example: in "a_b", searching "b"
        /// matches at 2 as a whole word, because '_' is neither.
        /// </summary>
        private static bool IsWholeWordAt(string document, int offset, int length)
        {
            return ((offset == 0 || !char.IsLetterOrDigit(document[offset - 1]))
                    && (offset + length >= document.Length || !char.IsLetterOrDigit(document[offset + length])));
        }

        /// <summary>Moves the caret past offset after a zero-length match; the caret cannot stop inside a "\r\n".</summary>
        internal static void StepPast(int offset)
        {
            // Tries successive offsets until the caret actually lands beyond offset, because a
            // target inside "\r\n" does not take. The loop stops at the document end, so a match
            // at the end cannot run past it.
            for (int next = offset + 1; OffSet <= offset && next <= DocumentText.Length; next++)
                OffSet = next;
        }

        #endregion
    }
}
