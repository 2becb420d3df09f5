using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Processor.UI.Forms.Preferences
{
    /// <summary>
    /// The Processor's preferences page: the default file location and the default file type of new files.
    /// </summary>
    public partial class ProcessorPreferences : XtraUserControl
    {
        public ProcessorPreferences()
        {
            // Captions are applied after InitializeComponent, because the controls exist only from
            // then on and the designer's own Text values would otherwise overwrite them.
            InitializeComponent();
            SetLabel(labelControlDefaultLocation, ETextResource.FScriptEditor_Preferences_DefaultPath_Caption);
            SetLabel(labelControlDefaultFileType, ETextResource.FScriptEditor_Preferences_DefaultFileType_Caption);
            SetLabel(simpleButtonBrowse, ETextResource.Global_Default_Browse_Caption);
        }

        /// <summary>
        /// Gets the combo box of the file types; the application fills its items.
        /// </summary>
        public ComboBoxEdit ComboBoxEditDefaultFileType
        {
            get { return comboBoxEditDefaultFileType; }
        }

        public string DefaultLocation
        {
            get { return textEditDefaultLocation.Text; }
            // Null is stored as an empty string.
            set { textEditDefaultLocation.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Gets or sets the selected file type; ALL (or a type not in the list) selects the first one.
        /// </summary>
        public FileType DefaultFileType
        {
            // Getter and setter are not symmetric: nothing selected reads back as ALL, but setting
            // ALL selects the first listed type.
            get
            {
                object item = comboBoxEditDefaultFileType.SelectedItem;
                return item is FileType ? (FileType)item : FileType.ALL;
            }
            set
            {
                if (value != FileType.ALL && comboBoxEditDefaultFileType.Properties.Items.Contains(value))
                    comboBoxEditDefaultFileType.SelectedItem = value;
                else if (comboBoxEditDefaultFileType.Properties.Items.Count > 0)
                    comboBoxEditDefaultFileType.SelectedIndex = 0;
            }
        }

        private void simpleButtonBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Reuses the label's text, so the dialog shows the localized caption set in the
                // constructor.
                dialog.Description = labelControlDefaultLocation.Text;
                // Only an existing folder seeds the dialog, so a typed or stale path does not
                // start it.
                if (Directory.Exists(DefaultLocation)) dialog.SelectedPath = DefaultLocation;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DefaultLocation = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Keeps the designer's caption when the resource text comes back null or empty, so a
        /// missing translation still leaves a readable label.
        /// </summary>
        private static void SetLabel(Control control, ETextResource resource)
        {
            string text = ResourceService.GetLabelText(resource);
            if (!string.IsNullOrEmpty(text)) control.Text = text;
        }
    }
}
