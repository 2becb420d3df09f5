/*
 * Cuts the selection from the text editor's document view, or from the resource editor's view when
 * the text editor has none; no data editor is consulted. The enabled state follows the same view's
 * SelectedTextCommandsEnabled and is false when neither has a view.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class CutTextCommandHandler : CommandHandlerBase
    {
        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            if (TextEditor.DocView != null)
            {
                TextEditor.DocView.CutSelection();
            }
            else if (ResEditor.DocView != null)
            {
                ResEditor.DocView.CutSelection();
            }
        }

        /// <summary>
        /// Checks the views in the same order as DoCommand, so the enabled state matches the view
        /// that would be cut from.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            bool enabled = false;
            if (TextEditor.DocView != null)
            {
                enabled = TextEditor.DocView.SelectedTextCommandsEnabled;
            }
            else if (ResEditor.DocView != null)
            {
                enabled = ResEditor.DocView.SelectedTextCommandsEnabled;
            }
            return enabled;
        }

        #endregion
    }
}
