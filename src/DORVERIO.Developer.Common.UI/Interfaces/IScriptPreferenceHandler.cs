/*
 * Exposes settable defaults for file location, file type and template location, plus checks on a
 * template against a destination path and on a template path.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;

namespace DORVERIO.Developer.Common.UI.Interfaces
{
    public interface IScriptPreferenceHandler
    {
        string DefaultFileLocation { get; set; }

        FileType DefaultFileType { get; set; }

        string DefaultTemplateLocation { get; set; }

        bool IsValidTemplate(string destinationPath, Template templateId);

        bool ValidateTemplatePath(string fileLocation);
    }
}
