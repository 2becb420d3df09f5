/*
 * Opens the explorer node passed as the first argument if it still exists, then refreshes the
 * navigation tree; a null argument array throws, and an empty one does nothing.
 */
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;
using System;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Notifies the disk object that it should refresh itself.
    /// </summary>
    public class RefreshDiskObjectsCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            if (args == null)
                throw new ArgumentNullException("args");

            if (args.Length != 0)
            {
                var view = args[0] as IExplorerNode;

                // A node that no longer exists is not opened, but the tree refresh below still
                // runs.
                if (view != null
                    && view.DoesExist)
                {
                    view.OpenNode();
                }

                // Refresh the Explorer navigation tree
                StateManager.Instance.NavigationService.Refresh();
            }
        }
    }
}
