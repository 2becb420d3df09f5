using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class ViewAsXmlCommandHandler : CommandHandlerBase
    {
        #region Methods
        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            var diamondResult = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView as IDiamondResult;

            if (diamondResult != null)
            {
                diamondResult.ShowXml = true;

                diamondResult.Template.SetDefaultDisplayType(ExportDisplayType.Text);

                GlobalStateManager.Logger.Info("Changing result '{0}' to be viewed as XML", diamondResult.Name);
                
                //refresh the view
                var document = FormMain.Instance.ActiveDocTabView;
                if (document != null)
                {
                    document.RefreshView(diamondResult, StateManager.Instance.NavigationService.ContextService.ContextMenu);
                }
            }
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            return (StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView is IDiamondResult);
        }
        #endregion
    }
}
