using System.Collections.Generic;

namespace DORVERIO.ApplicationFramework.Common
{
    /// <summary>
    /// Supplies every caption for the preferences dialog and its error dialog, plus the pages the
    /// dialog lists.
    /// </summary>
    public interface IPreferencePageManager
    {
        string Caption { get; } // Localized text to be displayed in the dialog title
        string OkButtonCaption { get; } // Localized text to be displayed on the Ok button on the Dialog
        string CancelButtonCaption { get; } // Localized text to be displayed on the Cancel button on the Dialog
        string DetailsButtonCaption { get; } // Localized text to be displayed on the Details button on the Dialog
        string ErrorCaption { get; } // Localized text to be displayed in the title box of the error dialog
        string ErrorMessage { get; } // Localized text to be displayed as error text in the error dialog
        IEnumerable<IPreferencePage> Pages { get; }
    }
}
