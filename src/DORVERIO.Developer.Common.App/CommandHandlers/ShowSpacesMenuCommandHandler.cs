using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Controls;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="ICommandHandler"/> that enables or disables the showing of the spaces character.
    /// </summary>
    public class ShowSpacesMenuCommandHandler : CommandHandlerBase
    {
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // toggle the value
            StateManager.Instance.GlobalStateManager.ShowSpaces = !StateManager.Instance.GlobalStateManager.ShowSpaces;

            // refresh all displays
            var documentTab = FormMain.Instance.ActiveDocTabView;
            // The refresh passes the newly toggled ShowSpaces value and keeps the other display
            // settings. The navigation tree is refreshed even when there is no tab view.
            if (documentTab != null)
            {
                // update all the displays 
                documentTab.RefreshAllTabs(StateManager.Instance.GlobalStateManager.SelectedFont,
                    StateManager.Instance.GlobalStateManager.ShowSpaces,
                    StateManager.Instance.GlobalStateManager.LineNumbers,
                    GlobalStateManager.DataFileFont);
            }

            // refresh the navigation tree
            StateManager.Instance.NavigationService.Refresh();
        }

        /// <summary>
        /// GetIsChecked
        /// </summary>
        /// <param name="source">source</param>
        /// <returns>A bool value indicating the check state</returns>
        public override bool GetIsChecked(object source)
        {
            // apply the check state
            return StateManager.Instance.GlobalStateManager.ShowSpaces;
        }

        /// <summary>
        /// GetIsDown
        /// </summary>
        /// <param name="source">source</param>
        /// <returns>A bool value indicating the check state</returns>
        public override bool GetIsDown(object source)
        {
            // apply the check state
            return StateManager.Instance.GlobalStateManager.ShowSpaces;
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            // get the current doc tab view
            var documentTab = StateManager.Instance.GlobalStateManager.ActiveControl(typeof(DocumentTabView)) as DocumentTabView;
            // Besides returning the enabled state, this syncs the help display and loads its
            // pages. Layout is suspended while that happens and resumed in finally, even if
            // reading a file throws.
            try
            {
                FormMain.Instance.SuspendLayout();

                //get state of ShowHelpDisplay menu item
                var visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                // The help display is shown only when a doc tab view is visible and the global
                // help setting is on. Otherwise it is hidden.
                if (StateManager.Instance.GlobalStateManager.VisibleDocTabViewControl() && GlobalSettings.Globals.showHelpDisplay)
                {
                    visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }

                //Set the state of ShowHelpDisplay menu item
                if (StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.DockVisibility != visibility)
                    StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.DockVisibility = visibility;

                // Pages are loaded only while IsCheatSheetLoaded returns false. Once it returns
                // true, later calls skip this block.
                if (StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.IsCheatSheetLoaded() == false)
                {
                    string jsHTML = "";
                    // The path is resolved against the application base directory. A missing file
                    // is skipped without an error and leaves that page unloaded.
                    string htmlFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,GlobalStateManager.ResourceFilePath(@"HTMLHelp\BLANK_help_display.html"));
                    if (System.IO.File.Exists(htmlFilePath))
                    {
                        jsHTML = "";
                        using (System.IO.StreamReader streamReader = new System.IO.StreamReader(htmlFilePath))
                        {
                            // Every "[PATH]" marker in the file becomes the help resource folder
                            // path. Other markers are left as they are.
                            jsHTML = streamReader.ReadToEnd();

                            //replace the tags with current paths
                            jsHTML = jsHTML.Replace("[PATH]", GlobalStateManager.ResourceFilePath(@"HTMLHelp\"));
                        }
                        StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.ShowHelp(jsHTML);
                    }

                    // Same steps for the VAR cheat sheet: skipped if the file is missing, with
                    // "[PATH]" replaced.
                    htmlFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, GlobalStateManager.ResourceFilePath(@"HTMLHelp\VAR_cheat_sheet.html"));
                    if (System.IO.File.Exists(htmlFilePath))
                    {
                        jsHTML = "";
                        using (System.IO.StreamReader streamReader = new System.IO.StreamReader(htmlFilePath))
                        {
                            jsHTML = streamReader.ReadToEnd();

                            //replace the tags with current paths
                            jsHTML = jsHTML.Replace("[PATH]", GlobalStateManager.ResourceFilePath(@"HTMLHelp\"));
                        }
                        StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.ShowVARCheatSheet(jsHTML);
                    }

                    // Same steps for the JOB cheat sheet: skipped if the file is missing, with
                    // "[PATH]" replaced.
                    htmlFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, GlobalStateManager.ResourceFilePath(@"HTMLHelp\JOB_cheat_sheet.html"));
                    if (System.IO.File.Exists(htmlFilePath))
                    {
                        jsHTML = "";
                        using (System.IO.StreamReader streamReader = new System.IO.StreamReader(htmlFilePath))
                        {
                            jsHTML = streamReader.ReadToEnd();

                            //replace the tags with current paths
                            jsHTML = jsHTML.Replace("[PATH]", GlobalStateManager.ResourceFilePath(@"HTMLHelp\"));
                        }
                        StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay.ShowJOBCheatSheet(jsHTML);
                    }
                }
               
            }
            finally
            {
                FormMain.Instance.ResumeLayout();
            }
            // Enabled only for a text document view. documentTab was read before the help updates
            // above.
            return documentTab != null && documentTab.GetSelectedOpenDocumentView is TextDocumentView;
        }
        #endregion
    }
}
