/*
 * Builds a file list for an explorer manager and adds it as a group to a navigation bar. The
 * command expects those two objects as its first two arguments. The explorer's ShowExtraInfoPanel
 * flag decides whether the file list also gets a context info panel.
 */
using System;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.File.UI.FileExplorers;
using DORVERIO.File.UI.Interfaces;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that handles the creation of a new docking window
    ///   for a data list view.
    /// </summary>
    public class NewVallenoFileListCommandHandler : CommandHandlerBase
    {
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // A null array throws. Fewer than two arguments, or arguments of the wrong types, make
            // the command return without doing anything.
            if (args == null) throw new ArgumentNullException("args");
            if (args.Length > 1)
            {
                if (args[0] is IExplorerManager && args[1] is VallenoNavigationBar)
                {
                    var explorer = args[0] as IExplorerManager;
                    var window = args[1] as VallenoNavigationBar;
                    if (explorer != null && window != null)
                    {
                        FileList fileList;
                        // When this flag is true, the file list is built with a context info panel
                        // that has its own new handler. Otherwise the constructor without a panel
                        // is used. Both use the navigation service's context menu.
                        var statusFlag = explorer.ShowExtraInfoPanel;

                        //show controls
                        if (statusFlag == true)
                        {
                            fileList = new FileList(explorer, new FileListHandler(), StateManager.Instance.NavigationService.ContextService.ContextMenu, new DORVERIO.File.UI.FileExplorers.ExtraInfoPanel.ContextInfoPanel(new ExtraInfoPanelHandler()));
                        }
                        else
                        {
                            fileList = new FileList(explorer, new FileListHandler(), StateManager.Instance.NavigationService.ContextService.ContextMenu);
                        }
                        window.AddNavigationBarGroup(fileList);                        
                    }
                }
            }
        }

        #endregion
    }
}
