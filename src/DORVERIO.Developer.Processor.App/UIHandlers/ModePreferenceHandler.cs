/*
 * Exposes preference values and template path checks for a preferences view. Default file location
 * and file type are read and written on the application state manager, and the default template
 * location on DORVERIOProcessorStateManager. Both validation methods report readability and
 * template loading only as a boolean.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Processor.App.Services;

namespace DORVERIO.Developer.Processor.App.UIHandlers
{
    public class ModePreferenceHandler: IScriptPreferenceHandler
    {
        #region IScriptPreferenceHandler implementation

        public string DefaultFileLocation {
            get { return DORVERIOProcessorApplication.App.ApplicationStateManager.DefaultFileLocation; }
            set { DORVERIOProcessorApplication.App.ApplicationStateManager.DefaultFileLocation = value; }
        }

        public FileType DefaultFileType {
            get { return DORVERIOProcessorApplication.App.ApplicationStateManager.DefaultFileType; }
            set { DORVERIOProcessorApplication.App.ApplicationStateManager.DefaultFileType = value; }
        }

        public string DefaultTemplateLocation {
            get { return DORVERIOProcessorStateManager.DefaultTemplateLocation; }
            set { DORVERIOProcessorStateManager.DefaultTemplateLocation = value; }
        }

        public bool ValidateTemplatePath(string fileLocation) {
            bool isValid = false;
            // A null or empty path is reported invalid without touching the disk.
            if (!string.IsNullOrEmpty(fileLocation)) {
                isValid = DiskHelper.CanRead(fileLocation);
            }
            return isValid;
        }

        public bool IsValidTemplate(string destinationPath, Template templateId) {
            bool isValid = false;
            try {
                // The template is loaded first and readability is checked second; any exception
                // along the way counts as invalid. Because templateId is a plain parameter, the
                // template loaded here stays local and only the bool reaches the caller.
                if (TemplateIO.GetTemplateFromPath(destinationPath, out templateId) && DiskHelper.CanRead(destinationPath)) {
                    isValid = true;
                }
            }
            catch (System.Exception) {
                isValid = false;
            }
            return isValid;
        }
        #endregion
    }
}
