/*
 * Shows one row per plug-in held by the shared plug-in manager, with its name, version and
 * description, and keeps the plug-in object in each row's Tag. A label gives the plug-ins folder
 * and how many plug-ins were found. The first use of PluginManager.Instance here is what loads the
 * plug-ins.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GlobalSettings.PluginManager
{
    /// <summary>
    /// Lists the plug-ins that the plug-in manager found (name, version and description).
    /// </summary>
    public partial class PluginManagerForm : XtraForm
    {
        public PluginManagerForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates the list view and the label
            // that it fills.
            LoadPlugins();
        }

        private void LoadPlugins()
        {
            // BeginUpdate and EndUpdate hold off repainting until all the rows are in.
            _listViewPlugins.BeginUpdate();
            _listViewPlugins.Items.Clear();
            foreach (IPlugin plugin in PluginManager.Instance.Plugins)
            {
                var item = new ListViewItem(plugin.Name);
                item.SubItems.Add(plugin.Version);
                item.SubItems.Add(plugin.Description);
                item.Tag = plugin;
                _listViewPlugins.Items.Add(item);
            }
            _listViewPlugins.EndUpdate();

            _labelFolder.Text = _listViewPlugins.Items.Count == 0
                ? String.Format("No plug-ins found in {0}", PluginManager.PluginFolder)
                : String.Format("Plug-ins found in {0}: {1}", PluginManager.PluginFolder, _listViewPlugins.Items.Count);
        }
    }
}
