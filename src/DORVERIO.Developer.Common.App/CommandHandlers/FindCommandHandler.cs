/*
 * Opens a single find popup for the text editor, or brings it back to focus, and seeds its search
 * text from a selection on one line. The FindReplace instance and the popup are static, so every
 * handler instance shares them. The popup is created again whenever it has never existed or has
 * been disposed.
 */
using System.Collections.Generic;
using ICSharpCode.TextEditor.Document;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.UIHandlers;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command Handler for find
	/// </summary>
	public class FindCommandHandler : CommandHandlerBase
	{
		#region Fields

        /// <summary>
        /// Static and created once, so its search state lasts across commands. It is exposed
        /// through Find.
        /// </summary>
        private static FindReplace _find = new FindReplace();
		private static FindPopup _findPopup;

		#endregion

		#region Properties

        internal static FindReplace Find
        {
            get
            {
                return _find;
            }
        }

		/// <summary>
		/// Gets the find popup form.
		/// </summary>
		/// <value>The find popup form.</value>
		public static FindPopup FindPopup
		{
			get
			{
				return _findPopup;
			}
		}

        /// <summary>
        /// Dereferences DocView and its TextEditor without checks. GetIsEnabled is what requires
        /// both to be present.
        /// </summary>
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
			// A new popup is owned by the main form and turns ShowFind on. An existing one is only
			// focused.
			if (_findPopup == null || _findPopup.IsDisposed)
			{
				_findPopup = new FindPopup(new FindPopupHandler());

				_findPopup.Show(FormMain.Instance);
				TextEditor.ShowFind = true;
			}
			else
			{
				_findPopup.Focus();
			}

            // Only a single selection whose start and end share a line (Y) seeds FindText. Several
            // selections or a multi-line one leave the earlier text in place.
            if(SelectionCollection.Count == 1)
            {
                if(SelectionCollection[0].StartPosition.Y == SelectionCollection[0].EndPosition.Y)
                {
                    _findPopup.FindText = TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText;
                }
            }
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            return TextEditor.DocView != null && TextEditor.DocView.TextEditor != null && TextEditor.DocView.FindCommandsEnabled;
        }

		#endregion
    }
}
