/*
 * Opens or drives an editor completion popup from a typed character, but only when the global
 * state manager's command-completion setting is on for the current document's file type. DoCommand
 * takes the typed character as its first argument. If a popup from an earlier call is still live,
 * it forwards the last character of the current word to that popup. Otherwise it builds a new
 * completion provider and shows a fresh popup preselected on the current word. The popup is kept
 * in a field between calls and released by its Closed handler, and a reentrancy flag makes a
 * nested call return at once.
 */
using System;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class CodeCompletionCommandHandler : CommandHandlerBase
    {
        #region Fields

        /// <summary>
        /// Set for the whole of DoCommand, so a call that arrives while one is still running
        /// returns at once and the same key is not handled twice.
        /// </summary>
        private bool _inHandleKeyPress;
        private CompletionProvider _provider; 
        /// <summary>
        /// The live popup from the last ShowCompletionWindow call. Its Closed handler disposes it
        /// and sets this back to null, which sends the next keystroke down the open-a-new-popup
        /// path.
        /// </summary>
        private CodeCompletionWindow _codeCompletionWindow;

        #endregion

        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            // Starts false, so a disabled setting, an empty argument list or a caught exception
            // all report the key as not handled.
            Result = false;
            if (StateManager.Instance.GlobalStateManager.GetCommandCompletion(TextEditor.DocumentFileType))
            {
                if (_inHandleKeyPress)
                    return;
                
                _inHandleKeyPress = true;
                try
                {
                    if (args != null && args.Length != 0)
                    {
                        char c = (char)args[0];
                        
                        if (_codeCompletionWindow != null && !_codeCompletionWindow.IsDisposed)
                        {
                            string currentWord = TextEditor.GetCurrentWord();
                            // Takes the final character of the current word; for example, "SEL"
                            // gives 'L'. An empty word makes Substring throw, and the catch below
                            // logs that at debug level.
                            char chLast = currentWord.Substring(currentWord.Length - 1).ToCharArray()[0];
                            
                            if (_codeCompletionWindow.ProcessKeyEvent(chLast))
                            {
                                Result = true;
                            }

                            // If the popup is still open after the key, the key is reported as not
                            // handled. Result stays true only when ProcessKeyEvent consumed the
                            // key and the popup was closed and disposed as a result.
                            if (_codeCompletionWindow != null && !_codeCompletionWindow.IsDisposed)
                            {
                                Result = false;
                            }
                        }
                        else
                        {
                            string currentWord = TextEditor.GetCurrentWord();

                            // A word that is empty or only whitespace opens no popup.
                            if (!String.IsNullOrEmpty(currentWord.Trim()))
                            {
                                char chLast = currentWord.Substring(currentWord.Length - 1).ToCharArray()[0];

                                // Words beginning with an asterisk never open a popup.
                                if (currentWord.Length >= 1 && !currentWord.StartsWith("*", StringComparison.Ordinal))
                                {
                                    _provider = new CompletionProvider(null);
                                    ShowCompletionWindow(_provider, chLast);
                                    Result = true;
                                }
                                else
                                {
                                    Result = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged. The finally block still clears the reentrancy
                    // flag, so later keystrokes are not blocked.
                    Logger.Instance.Debug(ex.Message);
                }
                finally
                {
                    _inHandleKeyPress = false;
                }
            }
        }

        #endregion

        #region Methods

        private void ShowCompletionWindow(ICompletionDataProvider completionDataProvider, char ch)
        {

            // The last character is dropped from the word this returns, and that shorter prefix is
            // both passed to the popup and used to preselect an entry. For example, "SELE" becomes
            // "SEL".
            string currentWord = TextEditor.UpdateCurrentWord(ch);
            currentWord = currentWord.Substring(0, currentWord.Length - 1);
            _codeCompletionWindow = CodeCompletionWindow.ShowCompletionWindow(TextEditor.DocView.ParentForm, TextEditor.DocView.TextEditor, string.Empty, completionDataProvider, ch, currentWord);
            // ShowCompletionWindow can return null; then no item is preselected and no Closed
            // handler is attached.
            if (_codeCompletionWindow != null)
            {
                this.SetPosition(currentWord);
                // Lets CloseCodeCompletionWindow clear the field once the user closes the popup.
                _codeCompletionWindow.Closed += new System.EventHandler(CloseCodeCompletionWindow);
            }
        }

        /// <summary>
        /// Finds the first child control of the popup that is a CodeCompletionListView and selects
        /// the entry starting with the given word. If there is no such list, nothing is selected.
        /// </summary>
        private void SetPosition(string currentWord)
        {
            CodeCompletionListView codeCompletionListView = null;

            foreach (Control control in _codeCompletionWindow.Controls)
            {
                codeCompletionListView = control as CodeCompletionListView;
                if (codeCompletionListView != null)
                    break;
            }

            if (codeCompletionListView != null)
            {
                codeCompletionListView.SelectItemWithStart(currentWord);
            }
        }

        /// <summary>
        /// Unhooks, disposes and nulls the popup, so the next DoCommand opens a new one instead of
        /// feeding keys to a disposed window.
        /// </summary>
        private void CloseCodeCompletionWindow(object sender, EventArgs e)
        {
            if (_codeCompletionWindow != null)
            {
                _codeCompletionWindow.Closed -= new System.EventHandler(CloseCodeCompletionWindow);
                _codeCompletionWindow.Dispose();
                _codeCompletionWindow = null;
            }
        }
        #endregion
    }
}
