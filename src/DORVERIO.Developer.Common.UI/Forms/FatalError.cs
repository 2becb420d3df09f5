/*
 * Shows an exception's details in a dialog that opens collapsed to its top panel and grows to its
 * designed height when the details button is pressed. The constructor records both heights right
 * after InitializeComponent, appends the exception's text to the read-only details box and then
 * shrinks the window. The details click handler switches between the two heights using the shared
 * _collapsed flag. All captions are then replaced with texts from ResourceService.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Formulier met foutmelding, die wordt getoond indien een ernstige fout optreedt.
    /// </summary>
    public partial class FatalError : BaseForm
    {
        private int _origionalHeight;
        private int _collapsedHeight;
        private bool _collapsed;
        
        #region *** Constructors. ***
        /// <summary>
        /// Initieert de class.
        /// </summary>
        /// <param name="exception">De exception die alle details bevat van de ernstige fout.</param>
        public FatalError(Exception exception)
        {
            InitializeComponent();
            // This must be read before the window is shrunk below, or the expanded height is lost.
            _origionalHeight = this.Height;
            // Window chrome (Height minus ClientSize.Height) plus the panel height leaves only the
            // top panel visible: Height 400, client height 370 and panel 80 give 30 + 80 = 110.
            _collapsedHeight = this.Height - this.ClientSize.Height + _panelTop.Height;
            _collapsed = true;
            // Appending the exception to a string uses its ToString output, including the message
            // and stack trace.
            this._textBoxDetails.Text += exception;
            this.Height = this._collapsedHeight;
            this.ApplyResources();
        }
        #endregion

        #region *** Event handlers. ***
        private void _buttonDetails_Click(object sender, EventArgs e)
        {
            // Each click flips the state, so odd clicks expand the window and even clicks collapse
            // it again.
            if (_collapsed)
            {
                this.Height = this._origionalHeight;
                _collapsed = false;
            }
            else
            {
                this.Height = this._collapsedHeight;
                _collapsed = true;
            }
        }
        #endregion

        private void ApplyResources()
        {
            _labelError.Text = ResourceService.GetLabelText(ETextResource.ErrorOccurred);
            _buttonDetails.Text = ResourceService.GetLabelText(ETextResource.Details);
            _buttonOk.Text = ResourceService.GetLabelText(ETextResource.Close);
            labelControl1.Text = ResourceService.GetLabelText(ETextResource.OpenLogFile);
            this.Text = ResourceService.GetLabelText(ETextResource.FatalError);
        }
    }
}
