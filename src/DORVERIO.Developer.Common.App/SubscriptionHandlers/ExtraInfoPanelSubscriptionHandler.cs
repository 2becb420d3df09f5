/*
 * Keeps the context info panel in step with the explorer selection. The constructor stores the
 * panel and subscribes to the explorer state's object-selected notification. Each notification
 * then reads the current selected object and, if it is an explorer node, shows that node's name
 * and long display name.
 */
using System;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.File.UI.FileExplorers.ExtraInfoPanel;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    public class ExtraInfoPanelSubscriptionHandler
    {
        private ContextInfoPanel _extraInfoPanel;

        public ExtraInfoPanelSubscriptionHandler(ContextInfoPanel extraInfoPanel)
        {
            _extraInfoPanel = extraInfoPanel;

            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToObjectSelected(Instance_OnObjectSelected);
        }

        private void Instance_OnObjectSelected(object sender, EventArgs e)
        {
            var selObj = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject;
            var node = selObj as IExplorerNode;
            // A selection that is not an explorer node leaves the panel text as it was.
            if (node != null)
                _extraInfoPanel.UpdateText(node.Name, node.LongDisplayName);
        }
    }
}
