using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Preferences pertaining to PDF exports.
    /// </summary>
    public class ExportPdfGroup : PreferencesGroupBase, IPreferenceGroup
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="handler">The preferences page.</param>
        public ExportPdfGroup(IExportPreferencePageHandler handler)
        {
            _handler = handler;
            this.Id = new Guid("{1CA3CAC4-D043-4C3E-9BC6-E42F012D96DB}");
        }

        /// <summary>
        /// Add the PDF orientation options to the preferences page.
        /// </summary>
        /// <param name="groupControl">The layout control group.</param>
        private void AddPdfPortrait(LayoutControlGroup groupControl)
        {
            //Create a radio button group
            _radOrientation = new RadioGroup();

            //Create a radio button option to be in the radio button group
            RadioGroupItem item;
            // Item order matters: PdfPortrait treats index 0 as portrait and index 1 as landscape.
            item = new RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETextResource.ID_PortraitOrientation);
            _radOrientation.Properties.Items.Add(item);

            item = new RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETextResource.ID_LandscapeOrientation);
            _radOrientation.Properties.Items.Add(item);

            groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_Orientation), _radOrientation);
            // Set only after both items exist, so either index refers to a real item.
            PdfPortrait = _handler.PdfPortrait;                
        }

        /// <summary>
        /// Get the group title display
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.ID_PDF); }
        }

        /// <summary>
        /// Commits any changes that belong to which controls on a preferences page control.
        /// </summary>
        /// <param name="savedState">A container to save the state of a preferences page in.</param>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.PdfPortrait.ToString()))
            {
                // The cast expects the bool that SaveState stores under this key.
                _handler.PdfPortrait = (bool)savedState[States.PdfPortrait.ToString()];
            }
        }

        /// <summary>
        /// A preferences page control when the page is loaded.
        /// </summary>
        /// <param name="groupControl">The group control to contain the controls.</param>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }
            
            AddPdfPortrait(groupControl);
        }

        /// <summary>
        /// Save the state of a preferences page when closing.
        /// </summary>
        /// <param name="stateContainer">A container to save the state of a preferences page in.</param>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            stateContainer.Clear();
            // Only a changed orientation is recorded. An unchanged page leaves the container
            // empty, and Commit then does nothing.
            if (PdfPortrait != _handler.PdfPortrait)
            {
                SaveState(stateContainer, States.PdfPortrait, PdfPortrait);
            }
        }

        private enum States
        {
            PdfPortrait
        }

        /// <summary>
        /// Gets or sets the display of Portrait or Landscape orientation.
        /// </summary>
        /// <value>The PDF portrait.</value>
        public bool PdfPortrait
        {
            // Any index other than 0, including -1 when nothing is selected, reads as landscape.
            // Throws if RenderGroup has not yet created the radio group.
            get { return (_radOrientation.SelectedIndex == 0); }
            set { _radOrientation.SelectedIndex = value ? 0 : 1; }
        }

        #region IDisposable Members

        //Flag to represent whether we have been called to dispose or not.
        private Boolean disposed_ = false;
        private RadioGroup _radOrientation;
        private IExportPreferencePageHandler _handler;

        /// <summary>
        /// Finalizes an instance of the <see cref="ExportPdfGroup"/> class.
        /// </summary>
        ~ExportPdfGroup()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// Dispose members.
        /// </summary>
        new public void Dispose()
        {
            // This method hides the base Dispose with new, so it runs only when called through an
            // ExportPdfGroup reference, not through a PreferencesGroupBase one.
            Dispose(true);
            // Take this object off of the finalization queue so it doesn't get finalized twice (will go out of scope also)
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the members.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            //Check if we have already disposed.
            if (!disposed_)
            {
                //Mark object as disposed.
                disposed_ = true;

                // Controls are released only on explicit disposal. The finalizer path just sets
                // the flag.
                if (disposing)
                {
                    if (_radOrientation != null)
                    {
                        _radOrientation.Dispose();
                        _radOrientation = null;
                    }
                }
            }
        }

        #endregion
    }
}
