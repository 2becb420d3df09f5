/*
 * The contract a ResultCustomizationBar drives: it supplies display-type items and the current
 * selection, takes the view, and handles selection changes and the display, general-settings and
 * template dialogs.
 */
using System.Collections;

namespace DORVERIO.Developer.Processor.UI.Interfaces.Controls
{
    public interface IResultCustomizationBarHandler
    {
        ICollection DisplayTypeList { get; }

        object CurrentlySelectedChartType { get; }

        DORVERIO.Developer.Common.UI.Interfaces.IResultCustomizationBarView View { get; set; }

        void Initialize();

        void ChangeDisplayType(object item);

        void ShowCustomizeDisplayDialog(object item);

        void ShowCustomizeGeneralSettingsDialog();

        void ShowSelectTemplateDialog();

    }
}
