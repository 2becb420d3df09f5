using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace DORVERIO.Developer.Common.App
{
    /// <summary>
    /// This class implements services for the text editor.
    /// </summary>
    public static class TextEditor
    {
        #region Public Properties

        /// <summary>
        /// Get/set the find dialog state (open/closed).
        /// </summary>
        public static bool ShowFind
        {
            get { return _showFind; }
            set { _showFind = value; }
        }

        /// <summary>
        /// Property for getting the current text editor.
        /// </summary>
        public static TextDocumentView DocView
        {
            // Null when there is no active tab or when the selected view is not a
            // TextDocumentView. Text, DocumentFileType, CombineEditActions and HighlightText check
            // for that; the other members dereference it directly.
            get
            {
                TextDocumentView view = null;
                DocumentTabView tabview = FormMain.Instance.ActiveDocTabView;
                if (tabview != null)
                {
                    view = tabview.GetSelectedOpenDocumentView as TextDocumentView;
                }
                return view;
            }
        }

        /// <summary>
        /// Property for getting the start offset of the selected text.
        /// </summary>
        public static int SelectionStart
        {
            get
            {
                int offset = 0;
                // The start is derived from the first selection, as end minus length. For example,
                // EndOffset 15 with Length 5 gives 10. With no selection the result is 0.
                if (DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
                {
                    int selLength = DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].Length;
                    offset = SelectionEnd - selLength;
                }
                return offset;
            }
        }

        /// <summary>
        /// Property for getting the end offset of the selected text.
        /// </summary>
        public static int SelectionEnd
        {
            get
            {
                int offset = 0;
                if (DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectionCollection.Count > 0)
                {
                    offset = DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].EndOffset;
                }
                return offset;
            }
        }

        /// <summary>
        /// Property for testing if something is selected.
        /// </summary>
        public static bool HasSomethingSelected
        {
            get { return DocView.TextEditor.ActiveTextAreaControl.SelectionManager.HasSomethingSelected; }
        }

        /// <summary>
        /// Property for getting/setting the cursor position (absolute offset, ignoring line breaks).
        /// </summary>
        public static int Offset
        {
            get { return DocView.TextEditor.ActiveTextAreaControl.Caret.Offset; }
            // The absolute offset is converted to a line/column position before moving the caret.
            set { DocView.TextEditor.ActiveTextAreaControl.Caret.Position = DocView.TextEditor.Document.OffsetToPosition(value); }
        }

        /// <summary>
        /// Property for getting/setting the cursor position (column).
        /// </summary>
        public static int Column
        {
            get { return DocView.TextEditor.ActiveTextAreaControl.Caret.Column; }
            set { DocView.TextEditor.ActiveTextAreaControl.Caret.Column = value; }
        }

        /// <summary>
        /// Property for getting/setting the cursor position (line).
        /// </summary>
        public static int Line
        {
            get { return DocView.TextEditor.ActiveTextAreaControl.Caret.Line; }
            set { DocView.TextEditor.ActiveTextAreaControl.Caret.Line = value; }
        }

        /// <summary>
        /// Get the total number of lines in the current document.
        /// </summary>
        public static int TotalLines
        {
            get { return DocView.TextEditor.Document.TotalNumberOfLines; }
        }

        /// <summary>
        /// Return the undo buffer count.
        /// </summary>
        public static int UndoCount
        {
            get { return TextEditor.DocView.TextEditor.Document.UndoItems.UndoItemCount; }
        }

        /// <summary>
        /// Return the redo buffer count.
        /// </summary>
        public static int RedoCount
        {
            get { return TextEditor.DocView.TextEditor.Document.UndoItems.RedoItemCount; }
        }

        /// <summary>
        /// Return the current text in TextEditor.
        /// </summary>
        public static string Text
        {
            get
            {
                string text = string.Empty;
                if (DocView != null)
                {
                    text = DocView.TextEditor.Text;
                }
                return text;
            }
        }

        /// <summary>
        /// Return the current line segment.
        /// </summary>
        public static LineSegment CurrentLineSegment
        {
            get { return DocView.TextEditor.ActiveTextAreaControl.Document.GetLineSegment(TextEditor.Line); }
        }

        /// <summary>
        /// Return the current file type.
        /// </summary>
        public static FileType DocumentFileType
        {
            get
            {
                // FileType.DOM is returned when no text view is active.
                FileType fileType = FileType.DOM;
                if (DocView != null)
                {
                    fileType = DocView.DocumentFileType;
                }
                return fileType;
            }
        }

        /// <summary>
        /// Get/Set highlighting strategy.
        /// </summary>
        public static IHighlightingStrategy HighlightingStrategy
        {
            get { return DocView.TextEditor.Document.HighlightingStrategy; }
            private set { DocView.TextEditor.Document.HighlightingStrategy = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Select from the current Offset to "endOffset" text.
        /// </summary>
        /// <parameter name="endOffset">selection end position</parameter>
        public static void SelectText(int offset, int endOffset)
        {
            // An endOffset past the text is clamped to the last character. For example, with
            // length 10, endOffset 12 becomes 9. An endOffset equal to the length is left as is.
            int textLength = Text.Length;
            if (textLength < endOffset)
            {
                endOffset = textLength - 1;
            }

            // The caret ends up at endOffset; the selection spans offset to endOffset.
            Offset = endOffset;

            // select dm command by caret common clearing previous selection, then set new selection containing the dm command
            DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.ClearSelection();
            DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(new DefaultSelection(DocView.TextEditor.Document, DocView.TextEditor.Document.OffsetToPosition(offset), DocView.TextEditor.Document.OffsetToPosition(endOffset)));
            DocView.TextEditor.Refresh();
        }

        /// <summary>
        /// Get the current word with the cursor.
        /// </summary>
        public static string GetCurrentWord()
        {
            int startOffset, endOffset;

            // add an extra space so the last value things ok
            string text = TextEditor.Text + " ";

            // The scan stops at these characters or at '\n'. Since the appended space is itself a
            // delimiter, the end scan always stops inside the text.
            string delimiters =",. ;-/";
            // Find start of word.
            startOffset = Offset;
            while (startOffset > 0 && text[startOffset - 1] != ' ' && !delimiters.Contains(text[startOffset - 1].ToString()) && text[startOffset - 1] != '\n')
            {
                startOffset--;
            }

            // Find end of word.
            endOffset = Offset;
            while (endOffset <= text.Length - 1 && !delimiters.Contains(text[endOffset].ToString()) && text[endOffset] != '\n')
            {
                endOffset++;
            }

            // The length reduces to endOffset - startOffset + 1, so the delimiter at endOffset is
            // included and then stripped. For example, in "foo,bar " with the caret at 5, start is
            // 4, end is 7, the substring is "bar " and the result is "bar".
            string selectedWord = text.Substring(startOffset, Offset - startOffset + (endOffset - Offset + 1)).Replace("#", "").Trim();

            selectedWord = RemoveUnwantedCharacters(selectedWord, delimiters.ToCharArray());

            return selectedWord;
        }

        /// <summary>
        /// Removes every character found in the given set, despite the parameter name.
        /// </summary>
        private static string RemoveUnwantedCharacters(string input, IEnumerable<char> allowedCharacters)
        {
            var outputAsArray = input.ToCharArray().Where(c => !allowedCharacters.Contains(c)).ToArray();
            return new string(outputAsArray);            
        }

        /// <summary>
        /// Update the current word being completed when a character is entered by the user.
        /// </summary>
        public static string UpdateCurrentWord(char newCharacter)
        {
            // A space ends the word, so completion restarts empty.
            if (newCharacter == ' ')
            {
                return string.Empty;
            }

            return TextEditor.GetCurrentWord() + newCharacter;
        }

        /// <summary>
        /// Maps each variable name, without its first character, to the caret line after it was
        /// read, which is one past the variable's line index. Only matches that are alone on their
        /// line start a block. A block runs until "end" (in any case) or an empty result. A later
        /// duplicate overwrites an earlier one.
        /// </summary>
        public static SortedList<string, int> GetVariables()
        {
            FindReplace findReplace = new FindReplace();
            SortedList<string, int> variables = new SortedList<string, int>();
            // Get the current offSet.
            int savedOffSet = TextEditor.Offset;
            findReplace.Reset();
            while (findReplace.FindText("defvar", true, false, false, false))
            {
                if (TextEditor.CurrentLineSegment.Words.Count == 1)
                {
                    TextEditor.Line++;
                    TextEditor.Column = 0;
                    for (string strTemp = TextEditor.GetNextVariable(); strTemp.ToLower() != "end" && !strTemp.Equals(""); strTemp = TextEditor.GetNextVariable())
                    {
                        variables[strTemp.Substring(1)] = TextEditor.Line;
                    }
                }

            }
            findReplace.Reset();
            while (findReplace.FindText("de", true, false, false, false))
            {
                if (TextEditor.CurrentLineSegment.Words.Count == 1)
                {
                    TextEditor.Line++;
                    TextEditor.Column = 0;
                    for (string strTemp = TextEditor.GetNextVariable(); strTemp.ToLower() != "end" && !strTemp.Equals(""); strTemp = TextEditor.GetNextVariable())
                    {
                        variables[strTemp.Substring(1)] = TextEditor.Line;
                    }
                }
            }
            findReplace.Reset();
            
            // Restore the offSet.
            TextEditor.Offset = savedOffSet;
            TextEditor.DocView.TextEditor.Refresh();
            return variables;
        }
        /// <summary>
        /// Skips lines without words and returns the first word of the next line that has one,
        /// leaving the caret on the line after it. Returns empty once the last line is passed
        /// without finding one.
        /// </summary>
        private static string GetNextVariable()
        {
            string strTemp = string.Empty;
            for (; !(
                    !(Regex.IsMatch(strTemp, "^.*\\*[A-Za-z0-9_]+")) &&
                    !(strTemp.ToLowerInvariant() != "end")) &&
                   TextEditor.Line < TextEditor.TotalLines; TextEditor.Line++)
            {
                if (TextEditor.CurrentLineSegment.Words.Count > 0)
                {
                    strTemp = TextEditor.CurrentLineSegment.Words[0].Word;
                    TextEditor.Line++;
                    break;
                }
                strTemp = string.Empty;
                if (TextEditor.Line >= TextEditor.TotalLines - 1)
                {
                    break;
                }
            }
            return strTemp;
        }
        /// <summary>
        /// Set the document to an undo state.
        /// </summary>
        /// <param name="documentView">the document view object.</param>
        public static void SetUndoState(TextDocumentView documentView)
        {
            if (documentView == null)
            {
                throw new ArgumentNullException("documentView");
            }

            // All counted actions of the view are merged into one undo step. For example, a count
            // of 3 combines the last three items. The counter is reset even when nothing was
            // combined.
            if (documentView.CountUndoActions > 0)
            {
                if (documentView.TextEditor != null)
                {
                    TextEditor.CombineEditActions(documentView.CountUndoActions);
                }
            }
            documentView.CountUndoActions = 0;
        }

        /// <summary>
        /// Set the active document to an undo state.
        /// </summary>
        public static void SetUndoState()
        {
            TextEditor.SetUndoState(TextEditor.DocView);
        }

        /// <summary>
        /// Combine actionCount previous edit actions.
        /// </summary>
        public static void CombineEditActions(int actionCount)
        {
            if (TextEditor.DocView != null)
            {
                TextEditor.DocView.TextEditor.Document.UndoItems.CombineLast(actionCount);
            }
        }

        /// <summary>
        /// Undo last action.
        /// </summary>
        public static void Undo()
        {
            // The remaining-action count is read before the undo runs and stored again afterwards.
            int actionsRemaining = TextEditor.DocView.TrueActionsRemaining - 1;
            TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.ClearSelection();
            TextEditor.DocView.TextEditor.Undo();
            TextEditor.DocView.ActionsRemaining = actionsRemaining;
        }

        /// <summary>
        /// Redo last action.
        /// </summary>
        public static void Redo()
        {
            TextEditor.DocView.TextEditor.Redo();
        }

        public static void HighlightText()
        {
            if (TextEditor.DocView != null)
            {
                // IDiamondResult documents keep their current highlighting.
                if (!(DocView.Document is IDiamondResult))
                {
                    string docName = string.Empty;
                    // When text highlighting is off, an empty name is passed to the factory
                    // instead of the document name.
                    if (GlobalStateManager.TextHighlighting == true)
                    {
                        docName = DocView.Document.Name;
                    }
                    HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategyForFile(docName);
                    StateManager.Instance.NavigationService.Refresh();
                }
            }
        }
        #endregion        

        #region Instance Fields

        // Text editor's search/replace options:
        private static bool _showFind;

        // Keywords of DM variable definitions.
        private const string _defVar = "defvar";
        private const string _de = "de";
        private const string _end = "end";
        #endregion
    }
}
