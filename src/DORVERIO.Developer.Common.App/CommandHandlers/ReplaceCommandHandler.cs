/*
 * Opens a single replace popup, or brings it back to focus. It seeds the search text from a
 * selection on one line and sets whether the in-selection option and the replace action are
 * enabled. A new FindReplace is created on every run, which resets the replace state.
 */
using ICSharpCode.TextEditor.Document;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.UIHandlers;

using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command Handler for replace.
	/// </summary>
	public class ReplaceCommandHandler : CommandHandlerBase
	{
		#region Fields

        /// <summary>
        /// Returns the current FindReplace. DoCommand replaces it each time, so a reference read
        /// earlier then points to the previous instance.
        /// </summary>
        internal static FindReplace Replace
        {
            get
            {
                return _replace;
            }
        }


		private static FindReplace _replace = new FindReplace();

		private static ReplacePopup _replacePopup;

		#endregion

		#region Properties

		internal static ReplacePopup ReplacePopup
		{
			get
			{
				return _replacePopup;
			}
		}

        private static IList<ISelection> SelectionCollection
        {
            get
            {
                return TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection;
            }
        }

		#endregion

		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			// A new popup gets the resource manager, is owned by the main form and turns ShowFind
			// on. An existing one is only focused.
			if (_replacePopup == null || _replacePopup.IsDisposed)
			{
				_replacePopup = new ReplacePopup(new ReplacePopupHandler(), ResourceService.Manager);

				_replacePopup.Show(FormMain.Instance);
				TextEditor.ShowFind = true;
			}
			else
			{
				_replacePopup.Focus();
			}

            // A single selection on one line seeds FindText and disables in-selection. A
            // multi-line selection keeps the old text and enables in-selection. No selection, or
            // several, disables it.
            if (SelectionCollection.Count == 1)
            {
                if (SelectionCollection[0].StartPosition.Y == SelectionCollection[0].EndPosition.Y)
                {
                    _replacePopup.FindText = TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText;
                    _replacePopup.SelectionEnabled = false;
                }
                else
                {
                    _replacePopup.SelectionEnabled = true;
                }
            }
            else
            {
                _replacePopup.SelectionEnabled = false;
            }

            // Created after the popup is set up, so each replace session starts from fresh state.
            _replace = new FindReplace();

			// Uses FindText after seeding. An empty box, for example on first open with no
			// selection, leaves replace disabled.
			_replacePopup.ReplaceEnabled = !string.IsNullOrEmpty(_replacePopup.FindText);
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            // Enabled only when a text document view exists and allows find commands.
            return TextEditor.DocView != null && TextEditor.DocView.FindCommandsEnabled;
        }

		#endregion
	}
}
