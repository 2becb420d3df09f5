using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GlobalSettings;
using DORVERIO.Developer.Common.App;

namespace SPSSConnector
{
    /// <summary>
    /// Implementation of the IPlugin interface.
    /// </summary>
    public sealed class SPSSConnectorPlugin : IPlugin
    {
        private List<string> _pluginResults;

        /// <summary>
        /// Name that will be shown to the user.
        /// This is the main name of the plugin.
        /// </summary>
        public string Name
        {
            get
            {
                return "SPSS Connector Plugin";
            }
        }

        /// <summary>
        /// Internal name of the plugin.
        /// </summary>
        public string InternalName
        {
            get
            {
                return "SPSSConnector";
            }
        }

        /// <summary>
        /// Plugin version.
        /// </summary>
        public string Version
        {
            get
            {
                // The reported version follows this plugin's own assembly version, not the host
                // application's.
                AssemblyName assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
                return assemblyName.Version.ToString();
            }
        }

        /// <summary>
        /// Plugin Description.
        /// </summary>
        public string Description
        {
            get
            {
                return "Plugin for importing and syncing Atena files with SPSS";
            }
        }


        /// <summary>
        /// Opens a modal form with the method name and parameters unchanged, and returns whatever
        /// list the form collects.
        /// </summary>
        public List<string> PerformPluginAction(string methodName, string[] pars)
        {
            _pluginResults = new List<string>();

            Form1 mainForm = new Form1(methodName, pars);
            // The form takes the application's default look and feel.
            mainForm.LookAndFeel.UseDefaultLookAndFeel = true;
            // ShowDialog blocks until the form closes, so results are read only after the user
            // finishes.
            mainForm.ShowDialog();
            _pluginResults = mainForm.getResults();

            return _pluginResults;
        }

    }
}
