/*
 * Lets the user jump to the line where a chosen variable sits in the active text document.
 * DoCommand collects the document's variables as a name-to-line list and shows them in a modal
 * popup. On OK it moves the caret to the chosen line. The command is enabled only while the active
 * tab shows a text view whose go-to command is allowed.
 */
using ICSharpCode.TextEditor;

using DORVERIO.Developer.Common.UI.Controls;

using GlobalSettings;
using System.Collections.Generic;
using System;
using DORVERIO.Developer.Common.UI.Forms;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Implements the 'GoToVariable' command.
    /// </summary>
    public class GoToVariableCommandHandler : CommandHandlerBase
    {
        private TextDocumentView _doc;
        private SortedList<string, int> _variables;
        /// <summary>
        /// Re-reads the active tab on every access, so each use sees the currently selected view.
        /// It is null when no tab is active or the view is not a TextDocumentView.
        /// </summary>
        private TextDocumentView Doc
        {
            get
            {
                var tabview = FormMain.Instance.ActiveDocTabView;
                _doc = tabview != null ? tabview.GetSelectedOpenDocumentView as TextDocumentView : null;
                return _doc;
            }
        }

        protected override void DoCommand(params object[] args)
        {
            _variables = TextEditor.GetVariables();

            using (GoToVariablePopup popup = new GoToVariablePopup(_variables))
            {
                if (popup.ShowDialog() == DialogResult.OK)
                {
                    GoToLine(popup.LineNumber);
                }
            }
        }

        private void GoToLine(int lineNumber)
        {
            if (Doc.TextEditor != null)
            {
                // JumpTo takes a zero-based line, so the number is clamped to
                // 1..TotalNumberOfLines and then reduced by one. In a 50-line document, 80 becomes
                // 50 and jumps to index 49.
                lineNumber = Math.Min(Doc.TextEditor.Document.TotalNumberOfLines, Math.Max(1, lineNumber));
                Doc.TextEditor.ActiveTextAreaControl.JumpTo(lineNumber - 1);
            }
        }

        public override bool GetIsEnabled(object source)
        {
            return Doc != null && Doc.GoToCommandEnabled;
        }
    }
}
