/*
 * Moves the editor font size up or down by one point and applies the new size to every document
 * tab.
 */
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.App.Services;

using System.Drawing;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	public class FontCommandHandler : CommandHandlerBase
	{
		#region Fields

		/// <summary>
		/// Sets the direction at construction, so growing and shrinking need separate handler
		/// instances.
		/// </summary>
		bool _increase;


		#endregion


		#region Constructors

		/// <summary>
		/// Create new instance of this command handler object.
		/// </summary>
		public FontCommandHandler(bool increase)
		{
			_increase = increase;
		}

		#endregion


		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			DocumentTabView docTabView = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;

			if( docTabView != null )
			{
				float fontSize = StateManager.Instance.GlobalStateManager.SelectedFont.Size;

				if(_increase)
				{
					// Increments only while the size is below 72. For example, 11 becomes 12,
					// while 72 stays 72.
					if(fontSize < 72.0)
					{
						fontSize++;
					}
				}
				else
				{
					// Decrements only while the size is above 6, so 6 stays 6.
					if(fontSize > 6.0)
					{
						fontSize--;
					}
				}
				
				if(fontSize != 0)
				{
					// Both the selected font and the data-file font are rebuilt with their own
					// families at the new size. All tabs are then refreshed with the current
					// show-spaces and line-number settings, and this also happens at a limit where
					// the size did not change.
					StateManager.Instance.GlobalStateManager.SelectedFont = new Font(StateManager.Instance.GlobalStateManager.SelectedFont.FontFamily, fontSize);
					GlobalStateManager.DataFileFont = new Font(GlobalStateManager.DataFileFont.FontFamily, fontSize);
					docTabView.RefreshAllTabs(StateManager.Instance.GlobalStateManager.SelectedFont, StateManager.Instance.GlobalStateManager.ShowSpaces, StateManager.Instance.GlobalStateManager.LineNumbers, GlobalStateManager.DataFileFont);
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
			DocumentTabView docTabView = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;

			// Enabled only when the active tab view's selected document view is a
			// TextDocumentView.
			return docTabView != null && (docTabView.GetSelectedOpenDocumentView as TextDocumentView) != null;
        }

		#endregion
	}
}
