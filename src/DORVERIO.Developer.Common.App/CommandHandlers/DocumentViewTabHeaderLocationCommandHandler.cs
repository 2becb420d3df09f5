/*
 * Sets where the tabs of one document tab view appear, or hides them, from a string argument, then
 * refreshes navigation and stores application settings. It is disabled while a job or result is
 * selected in the explorer. A menu item shows as checked when its name equals the view's current
 * tab location.
 */
using System;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class DocumentViewTabHeaderLocationCommandHandler : CommandHandlerBase
    {
        #region Fields
        /// <summary>
        /// Supplied at construction. When it is null, DoCommand does nothing and GetIsChecked
        /// returns false.
        /// </summary>
        private DocumentTabView _documentTabView = null;

        #endregion

        #region Constructors

        public DocumentViewTabHeaderLocationCommandHandler(DocumentTabView documentTabView)
        {
            _documentTabView = documentTabView;
        }

        #endregion

        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            if (args == null) throw new ArgumentNullException("args");
            if (args.Length != 0 && _documentTabView != null)
            {
                // "Off" hides the tabs. Any other string must name a TabHeaderLocation member,
                // matched without regard to case, or Enum.Parse throws.
                string strenum = (string)args[0];
                if (strenum == "Off")
                    _documentTabView.TabVisibility = false;
                else
                {
                    _documentTabView.TabVisibility = true;
                    TabHeaderLocation t = (TabHeaderLocation)Enum.Parse(typeof(TabHeaderLocation), strenum, true);
                    _documentTabView.SetTabsLocation(t);
                }
                // Navigation is refreshed and settings are stored only when a navigation service
                // exists.
                if (StateManager.Instance.NavigationService != null)
                {
                    StateManager.Instance.NavigationService.Refresh();
                    ((IStateManager)StateManager.Instance.ApplicationStateManager).StoreSettings();
                }
            }
        }

        public override bool GetIsEnabled(object source)
        {
            IDiamondJob job = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedNode as IDiamondJob;
            IDiamondResult result = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedNode as IDiamondResult;

            // If a Job or Result is being displayed, do not allow Tab Location to be changed
            if (result != null || job != null)
                return false;

            return true;
        }

        public override bool GetIsChecked(object source)
        {
            // A check mark appears only when the item's Name exactly matches the enum member name,
            // with case counting.
            BarCheckItem item = source as BarCheckItem;
            if (item != null && _documentTabView != null)
                return item.Name == _documentTabView.GetTabsLocation().ToString();

            return false;
        }
        #endregion
    }
}
