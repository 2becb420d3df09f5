/*
 * Declares what a developer application exposes to its host. It has lifecycle calls (Initialize,
 * Run, Wakeup and Close), a dock mode and container enabling. It also covers preference setup,
 * saving and the preference page, context menu items built for a given control, and file type
 * managers chosen by an EFileTypeManager value.
 */
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraEditors;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services.ContextItems;
using DORVERIO.Developer.Infrastructure.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App
{
    public interface IDeveloperApplication
    {
        DockMode DockMode { get; set; }

        bool Initialize();

        void Run(bool useDebugDiamond);

        bool Wakeup();

        bool Close();

        void EnableContainer(bool enabled);

        /// <summary>
        /// Setups the preferences.
        /// </summary>
        XtraUserControl SetupPreferences();

        /// <summary>
        /// Saves the preferences.
        /// </summary>
        void SavePreferences();

        /// <summary>
        /// Gets the preference page.
        /// </summary>
        IPreferencePage PreferencePage { get; }

        /// <summary>
        /// Gets the context items.
        /// </summary>
        ICollection<ContextMenuElement> GetContextItems(Control control);

        /// <summary>
        /// Both file type manager lookups are keyed by the same EFileTypeManager value, with a
        /// separate accessor for the default manager.
        /// </summary>
        FileTypeManager GetFileTypeManager(EFileTypeManager fileTypeManager);

        FileTypeManager GetDefaultFileTypeManager(EFileTypeManager fileTypeManager);
    }
}
