/*
 * Toggles the global line-number setting, redraws every tab in the active tab view with the
 * current font, space display and line-number flag, then refreshes the navigator. The checked and
 * down states both report the flag. The command is enabled only while the active document tab view
 * shows a text document view.
 */
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// This is the main UI function to allow users to show/hide line numbers
    /// </summary>
    public class ShowLineNumbersMenuCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            StateManager.Instance.GlobalStateManager.LineNumbers = !StateManager.Instance.GlobalStateManager.LineNumbers;

            FormMain mainForm = FormMain.Instance;
            var tbElement = mainForm.ActiveDocTabView;
            if (tbElement != null)
            {
                // All tabs are refreshed, not just the selected one, because the setting is
                // global.
                tbElement.RefreshAllTabs(
                    StateManager.Instance.GlobalStateManager.SelectedFont,
                    StateManager.Instance.GlobalStateManager.ShowSpaces,
                    StateManager.Instance.GlobalStateManager.LineNumbers,
                    GlobalStateManager.DataFileFont);
            }

            StateManager.Instance.NavigationService.Refresh();
        }

        public override bool GetIsChecked(object source)
        {
            return StateManager.Instance.GlobalStateManager.LineNumbers;
        }

        public override bool GetIsDown(object source)
        {
            return StateManager.Instance.GlobalStateManager.LineNumbers;
        }

        /// <summary>
        /// A tab showing any other kind of document view disables the command.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            // Base validity of the command, can override with 3rd party commanding countermeasures:
            var documentTabView = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DORVERIO.Developer.Common.UI.Controls.DocumentTabView)) as DORVERIO.Developer.Common.UI.Controls.DocumentTabView;

            // Validate that the right "type" of tab is enabled...:
            return documentTabView != null
                && documentTabView.GetSelectedOpenDocumentView as Common.UI.Controls.TextDocumentView != null;
        }
    }
}
