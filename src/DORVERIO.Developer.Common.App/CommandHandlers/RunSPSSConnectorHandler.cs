/*
 * Imports an SPSS .sav data file through the "SPSSConnector" plugin. DoCommand lets the user pick
 * an existing .sav file and passes its path to the plugin's "readSPSS" action. When the returned
 * list starts with the converter's output label, it opens the next two entries as files. It then
 * navigates the file list to the folder of the first of those files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using DORVERIO.File.UI.FileExplorers;
using GlobalSettings.PluginManager;
using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Implements the 'RunSPSSConnector' command.
    /// </summary>
    public class RunSPSSConnectorHandler : CommandHandlerBase
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        protected override void DoCommand(params object[] args)
        {
            using (OpenFileDialog rd = new OpenFileDialog())
            {
                rd.Filter = "SPSS Data File (*.sav)|*.sav";
                rd.Title = "Open SPSS Data File to import";
                rd.CheckFileExists = true;
                rd.ShowReadOnly = true;
                // If the working directory is still the executable's own folder, the dialog starts
                // in the last directory used in the explorer instead.
                rd.InitialDirectory = Directory.GetCurrentDirectory();

                if (rd.InitialDirectory == Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName))
                    rd.InitialDirectory = StateManager.Instance.ApplicationStateManager.ExplorerState.LastUsedDir;

                if (rd.ShowDialog() == DialogResult.OK)
                {
                    List<String> s = PluginManager.Instance.PerformPluginAction("SPSSConnector", "readSPSS", new String[] { rd.FileName });

                    // The plugin returns a list of strings: entry 0 labels the content and the
                    // following entries are paths of the files it produced. Any other label leaves
                    // the editor unchanged.
                    if (s.Count > 1)
                    {
                        if (s[0] == "SPSS Converter Output Files")
                        {
                            OpenSelectedFileCommandHandler osfc = new OpenSelectedFileCommandHandler();
                            osfc.Execute(s[1], false);
                            OpenSelectedFileCommandHandler osfc_2 = new OpenSelectedFileCommandHandler();
                            osfc_2.Execute(s[2], false);
                            FileList navw = FileList.getInstance();
                            navw.NavigateToFolder(Path.GetDirectoryName(s[1]));
                         }

                    }
                }
            }
        }
    } // End Class
}
