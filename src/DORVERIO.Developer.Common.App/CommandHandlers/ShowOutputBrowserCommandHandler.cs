using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.File.UI.FileExplorers;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   Shows the output browser navigation bar.
    /// </summary>
    public class ShowOutputBrowserCommandHandler : CommandHandlerBase
    {
        #region Fields

        /// <summary>
        ///   The navigation bar that holds the output browser.
        /// </summary>
        private VallenoNavigationBar _navigationBar;

        #endregion

        #region Construction and Destruction

        /// <summary>
        ///   Initializes a new instance of the <see cref = "ShowOutputBrowserCommandHandler" /> class.
        /// </summary>
        public ShowOutputBrowserCommandHandler()
        {
            
        }   
        /// <summary>
        ///   Initializes a new instance of the <see cref = "ShowOutputBrowserCommandHandler" /> class.
        /// </summary>
        /// <param name = "navigationBar">The navigation bar.</param>
        public ShowOutputBrowserCommandHandler(VallenoNavigationBar navigationBar)
        {
            _navigationBar = navigationBar;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The command execution method.
        /// </summary>
        /// <param name="args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // The arguments are never read, but a null array is still rejected.
            if (args == null) throw new ArgumentNullException("args");
            var selectObjectCommand = new SelectObjectCommandHandler();
            var visible = true;
            if (visible)
            {
                // Each run leaves the bar visible.
                _navigationBar.DockVisibility = DockVisibility.Visible;                
                if (_navigationBar != null)
                {
                    // If the bar holds a FileExplorer, its current selection is passed to the
                    // select-object command.
                    var fileExplorer = _navigationBar.ActiveUserControl as FileExplorer;
                    if (fileExplorer != null)
                    {
                        selectObjectCommand.Execute(fileExplorer.SelectedDiskObject);
                    }
                }
               

            }
            else
            {
                _navigationBar.DockVisibility = DockVisibility.Hidden;
                StateManager.Instance.NavigationService.Refresh();
            }
        }

        /// <summary>
        ///   GetIsChecked
        /// </summary>
        /// <param name = "source">source</param>
        /// <returns>A bool value indicating the check state</returns>
        public override bool GetIsChecked(object source)
        {
            bool visible = true;

            // Unchecked when there is no bar or the bar is hidden. Any other dock state counts as
            // shown.
            if (_navigationBar == null || _navigationBar.DockVisibility == DockVisibility.Hidden)
            {
                visible = false;
            }

            // return the visibility
            return visible;
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            // A handler built with the parameterless constructor has no bar and stays disabled.
            return _navigationBar != null;
        }

        #endregion
    }
}
