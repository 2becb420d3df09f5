/*
 * Supplies the color editor's tab and button captions from this application's label text
 * resources, overriding the base localizer.
 */
using DevExpress.XtraEditors.Controls;
using DORVERIO.ApplicationFramework.Common;

namespace DORVERIO.Developer.Common.App.Services
{
    public class LocalizerService : Localizer
    {
        /// <summary>
        /// Seven StringId values map to the ETextResource member of the same name prefixed with
        /// Localizer. Any other id returns the base localizer's own string, so unlisted captions
        /// keep their default text. Adding a caption needs both a case here and a matching label
        /// resource.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.ColorEditorTabRgbDescription:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorTabRgbDescription);
                case StringId.ColorEditorTabCustom:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorTabCustom);
                case StringId.ColorEditorTabCmykDescription:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorTabCmykDescription);
                case StringId.ColorEditorTabSystem:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorTabSystem);
                case StringId.ColorEditorTabWeb:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorTabWeb);
                case StringId.ColorEditorButtonCancel:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorButtonCancel);
                case StringId.ColorEditorButtonOk:
                    return ResourceService.GetLabelText(ETextResource.LocalizerColorEditorButtonOk);
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
