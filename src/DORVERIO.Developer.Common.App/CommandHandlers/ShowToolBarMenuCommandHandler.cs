/*
 * Toggles one toolbar, chosen at construction, through the navigation service. The command reports
 * itself as checked while the global toolbar state marks that toolbar visible.
 */
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class ShowToolBarMenuCommandHandler : CommandHandlerBase
    {
       
        public ShowToolBarMenuCommandHandler(EToolBar toolBar)
          {
            _toolBar = toolBar;
        }

        protected override void DoCommand(params object[] args)
        {
            StateManager.Instance.NavigationService.ToggleToolBar(_toolBar);
        }

        public override bool GetIsChecked(object source)
        {
            return DORVERIO.Developer.Common.App.Services.GlobalStateManager.ToolBarState[_toolBar].Visible;
        }
        #region INSTANCE DATA

        private EToolBar _toolBar;

        #endregion

    }
}
