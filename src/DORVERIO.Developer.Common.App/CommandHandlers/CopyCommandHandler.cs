/*
 * Copy command that routes by focus. When the active document tab has focus, it delegates to a
 * text copy handler. Otherwise it records an explorer node in the explorer state as the object to
 * copy. GetIsEnabled follows the same split. It is disabled while the log view has focus, and on
 * the explorer side when the selection is not a copyable disk object.
 */
using System;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class CopyCommandHandler : CommandHandlerBase
    {
	
        #region Fields

        /// <summary>
        /// Reused for every text copy; its Execute result becomes this handler's Result.
        /// </summary>
        private CopyTextCommandHandler _textCommand = new CopyTextCommandHandler();
        private IExplorerNode _copyObject;

        #endregion

        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                Result = _textCommand.Execute(args);
            }
            else
            {
                SetCopyObject(args);
                // Result keeps the true set by Execute on this path. The node recorded can be null
                // when neither the argument nor the selection is an explorer node.
                StateManager.Instance.ApplicationStateManager.ExplorerState.SetObjectToCopy(_copyObject);
            }
        }

        public override bool GetIsEnabled(object source)
        {
            bool enabled = true;
            if (StateManager.Instance.ApplicationStateManager.LogStateManager != null && StateManager.Instance.ApplicationStateManager.LogStateManager.HasFocus)
            {
                enabled = false;
            }
            else if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                enabled = _textCommand.GetIsEnabled(source);
            }
            else
            {
                
                DiskObject selectedDiskObject = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
                // Disabled when nothing is selected, the object reports CanCopy false, or it is a
                // temporary document or an explorer manager.
                if (selectedDiskObject == null || !selectedDiskObject.CanCopy || selectedDiskObject is TemporaryDocument || selectedDiskObject is IExplorerManager)
                {
                    enabled = false;
                }
            }
            return enabled;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Clears the field first, so a node from an earlier call is never reused. It prefers the
        /// first argument when that is an explorer node and otherwise falls back to the selected
        /// explorer object. A null array throws.
        /// </summary>
        protected virtual void SetCopyObject(params object[] args)
        {
            if (args == null) throw new ArgumentNullException("args");

            _copyObject = null;
            if (args.Length != 0)
            {
                _copyObject = args[0] as IExplorerNode;
            }
            if (_copyObject == null)
            {
                _copyObject = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as IExplorerNode;
            }
        }


        #endregion
    }
}
