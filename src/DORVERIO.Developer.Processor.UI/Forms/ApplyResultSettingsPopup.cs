using DevExpress.XtraEditors;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Processor.UI.Forms
{
    /// <summary>
    /// Asks which results the changed settings or template apply to: the selected result, the results of the same type, or all results.
    /// </summary>
    public partial class ApplyResultSettingsPopup : XtraForm
    {
        public ApplyResultSettingsPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the chosen scope (SelectedOnly, SameType or All).
        /// </summary>
        public EApplyStyle ApplyStyle
        {
            get
            {
                object value = radioGroupApplyTo.EditValue;
                // Falls back to SelectedOnly whenever EditValue is not an EApplyStyle, for example
                // when it is null.
                return value is EApplyStyle ? (EApplyStyle)value : EApplyStyle.SelectedOnly;
            }
        }
    }
}
