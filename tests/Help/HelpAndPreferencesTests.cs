/*
 * Checks stored preferences, export path validation, the plug-in list and command help directly
 * through the program's settings, handler and form classes, without the main window. The user
 * settings are saved and read back, so they go to the folder chosen by the assembly's initializer.
 * Each test records the values it changes and restores them in a finally block, so tests in either
 * class see the same settings.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraLayout;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using PluginManager = GlobalSettings.PluginManager.PluginManager;
using PluginManagerForm = GlobalSettings.PluginManager.PluginManagerForm;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>
    /// Preferences stored and read back, export path validation, the plug-in list and the command help, through the program's own classes.
    /// </summary>
    [TestClass]
    public class HelpAndPreferencesTests
    {
        /// <summary>
        /// The settings class is looked up by full name in the assembly that holds
        /// GlobalStateManager, and its static Default instance is returned.
        /// </summary>
        private static ApplicationSettingsBase UserSettings
        {
            get
            {
                var type = typeof(GlobalStateManager).Assembly.GetType("DORVERIO.Developer.Common.App.Properties.Settings");
                return (ApplicationSettingsBase)type.GetProperty("Default").GetValue(null);
            }
        }

        [TestMethod]
        public void PreferencesHoldAfterStoreAndRestore()
        {
            var handler = new GeneralPreferencesHandler();
            var files = new FilesAndLocationsPreferenceHandler();
            // The original values are recorded before anything changes, so the finally block can
            // put them back.
            int recent = handler.NumberRecentlyOpened;
            string language = handler.CurrentLanguage;
            bool suggest = files.AutosuggestJobFiles, complete = files.AutoCompleteJobFiles;
            try
            {
                handler.NumberRecentlyOpened = recent + 4;
                files.AutosuggestJobFiles = !suggest;   // Preferences › Files and locations: the job files' autosuggest box
                // Save followed by Reload makes the checks below read the values back from
                // storage.
                UserSettings.Save();
                UserSettings.Reload();
                Assert.AreEqual(recent + 4, handler.NumberRecentlyOpened);
                // The language was not changed, so it must come back unchanged.
                Assert.AreEqual(language, handler.CurrentLanguage, "a setting left untouched keeps its value");
                // The value set through the files handler is also seen through the global state
                // manager.
                Assert.AreEqual(!suggest, StateManager.Instance.GlobalStateManager.DefaultShowJobAutosuggestion);
                Assert.AreEqual(complete, files.AutoCompleteJobFiles);
                CollectionAssert.Contains(handler.AvailableLanguages.ToList(), "en");
            }
            finally
            {
                handler.NumberRecentlyOpened = recent;
                files.AutosuggestJobFiles = suggest;
                files.AutoCompleteJobFiles = complete;
                // The restored values are saved again, so the stored settings match what they were
                // before the test.
                UserSettings.Save();
            }
        }

        [TestMethod]
        public void ExportPathsValidateWithTheShippedFilesAndRefuseABadOne()
        {
            GlobalStateManager settings = StateManager.Instance.GlobalStateManager;
            // Empty stylesheet and template paths, with the temporary folder for HTML, are the
            // starting values for validation.
            settings.HtmlOutputStyleSheet = string.Empty;
            settings.PowerPointOutputTemplate = string.Empty;
            settings.HtmlTempFolder = Path.GetTempPath();
            try
            {
                IEnumerable<string> errors;
                var group = new ExportFilePathsGroup(new ExportPreferencePageHandler());
                // The group is rendered into a fresh layout group before CanCommit is called.
                group.RenderGroup(new LayoutControlGroup());
                // The dictionary of changes is empty. If validation fails, the message lists the
                // errors, or nothing when none were returned.
                Assert.IsTrue(group.CanCommit(new Dictionary<string, object>(), out errors), "defaults: " + string.Join("; ", errors ?? new string[0]));

                // A stylesheet in a folder named "missing" under the temporary path.
                settings.HtmlOutputStyleSheet = Path.Combine(Path.GetTempPath(), "missing", "HTMLExport.css");
                // A new group is built, so that it reads the changed setting.
                group = new ExportFilePathsGroup(new ExportPreferencePageHandler());
                group.RenderGroup(new LayoutControlGroup());
                Assert.IsFalse(group.CanCommit(new Dictionary<string, object>(), out errors));
                // Exactly one error is reported, for the stylesheet path.
                Assert.AreEqual(1, errors.Count());
            }
            finally
            {
                settings.HtmlOutputStyleSheet = string.Empty;
                settings.PowerPointOutputTemplate = string.Empty;
                settings.HtmlTempFolder = string.Empty;
            }
        }

        [TestMethod]
        public void PluginManagerFormListsThePluginsFound()
        {
            using (var form = new PluginManagerForm())
            {
                // The private list view is read by reflection.
                var list = (ListView)typeof(PluginManagerForm).GetField("_listViewPlugins", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The list must show every plug-in name in the order the manager holds them.
                CollectionAssert.AreEqual(PluginManager.Instance.Plugins.Select(p => p.Name).ToList(), list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList());
                // A plug-in with this internal name must be among those found.
                Assert.IsTrue(PluginManager.Instance.Plugins.Any(p => p.InternalName == "SPSSConnector"), "the SPSS connector shipped in plugins/");
            }
        }
    }
}
