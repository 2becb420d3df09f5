using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DevExpress.XtraLayout;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Files and locations auto complete preferences group
    /// </summary>
    public class FilesAndLocationAutoCompleteGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
    {
        #region Fields

        /// <summary>
        /// File and location preferences handler - to access preference data
        /// </summary>
        private readonly IFilesAndLocationsPreferenceHandler _handler;

        // Preferences Group controls.

        /// <summary>
        /// Variable file check box
        /// </summary>
        private CheckEdit _checkBoxAutoCompleteVarFiles;

        /// <summary>
        /// Job Files check box
        /// </summary>
        private CheckEdit _checkBoxAutoCompleteJobFiles;

        /// <summary>
        /// XML Files check box
        /// </summary>
        private CheckEdit _checkBoxAutoCompleteXMLFiles;

        /// <summary>
        /// CSS Files check box
        /// </summary>
        private CheckEdit _checkBoxAutoCompleteCSSFiles;

        /// <summary>
        /// Whether this instance has been disposed
        /// </summary>
        private bool disposed_;

        #endregion

        #region Constructor

        /// <summary>
        /// Files and location auto complete preferences group - initializes a new instance of the
        /// <see cref="FilesAndLocationAutoCompleteGroup"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public FilesAndLocationAutoCompleteGroup(IFilesAndLocationsPreferenceHandler handler)
        {       
            // The handler supplies the initial check states and receives the committed values.
            _handler = handler;
            // Fixed Id, shared by every instance of this group.
            Id = new Guid("{AB887B68-CD47-42E3-B34D-9A95EF3E7AD9}");
        }

        #endregion

        #region Private methods        

        /// <summary>
        /// Adds the variable files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddVarFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if(_checkBoxAutoCompleteVarFiles != null)
                _checkBoxAutoCompleteVarFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxAutoCompleteVarFiles                = new CheckEdit();
            // Every auto-complete check box gets TabIndex 0.
            _checkBoxAutoCompleteVarFiles.TabIndex       = 0;
            _checkBoxAutoCompleteVarFiles.Checked        = _handler.AutoCompleteVariableFiles;
            // Left empty because the text comes from the layout item label on the left.
            _checkBoxAutoCompleteVarFiles.Text           = string.Empty;
            // The `as` cast gives null when the group's owner is not an IStyleController.
            _checkBoxAutoCompleteVarFiles.StyleController = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestVariableFiles), _checkBoxAutoCompleteVarFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the job files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddJobFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxAutoCompleteJobFiles != null)
                _checkBoxAutoCompleteJobFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxAutoCompleteJobFiles                = new CheckEdit();
            // Set up the same way as the variable files check box.
            _checkBoxAutoCompleteJobFiles.TabIndex       = 0;
            _checkBoxAutoCompleteJobFiles.Checked        = _handler.AutoCompleteJobFiles;
            _checkBoxAutoCompleteJobFiles.Text           = string.Empty;
            _checkBoxAutoCompleteJobFiles.StyleController = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestJobFiles), _checkBoxAutoCompleteJobFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the XML files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddXMLFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxAutoCompleteXMLFiles != null)
                _checkBoxAutoCompleteXMLFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxAutoCompleteXMLFiles                = new CheckEdit();
            // Set up the same way as the variable files check box.
            _checkBoxAutoCompleteXMLFiles.TabIndex       = 0;
            _checkBoxAutoCompleteXMLFiles.Checked        = _handler.AutoCompleteXmlFiles;
            _checkBoxAutoCompleteXMLFiles.Text           = string.Empty;
            _checkBoxAutoCompleteXMLFiles.StyleController = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestXMLFiles), _checkBoxAutoCompleteXMLFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the CSS files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddCSSFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxAutoCompleteCSSFiles != null)
                _checkBoxAutoCompleteCSSFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxAutoCompleteCSSFiles                = new CheckEdit();
            // Set up the same way as the variable files check box.
            _checkBoxAutoCompleteCSSFiles.TabIndex       = 0;
            _checkBoxAutoCompleteCSSFiles.Checked        = _handler.AutoCompleteCssFiles;
            _checkBoxAutoCompleteCSSFiles.Text           = string.Empty;
            _checkBoxAutoCompleteCSSFiles.StyleController = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestCSSFiles), _checkBoxAutoCompleteCSSFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the caption.
        /// </summary>
        public string Caption
        {
            // Same resource text as the caption item added in RenderGroup.
            get { return ResourceService.GetLabelText(ETextResource.AutoCompleteSettingsCaption); }
        }

        #endregion

        #region IPreferenceGroup Members

        /// <summary>
        /// Commits the specified saved state.
        /// </summary>
        /// <param name="savedState">The saved state.</param>
        /// <exception cref="System.ArgumentNullException">savedState</exception>
        public void Commit(IDictionary<string, object> savedState)
        {
            #region Sanity checks

            // Keys present in savedState are the settings that differ from the handler. Missing
            // keys leave the handler unchanged.
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            #endregion
            // The key is the States member name, the same string SaveState writes.
            if (savedState.ContainsKey(States.AutoCompleteVarFiles.ToString()))
            {
                // The cast expects a boxed bool and throws InvalidCastException for any other
                // type.
                _handler.AutoCompleteVariableFiles = (bool)savedState[States.AutoCompleteVarFiles.ToString()];
            }
            if (savedState.ContainsKey(States.AutoCompleteJobFiles.ToString()))
            {
                _handler.AutoCompleteJobFiles = (bool)savedState[States.AutoCompleteJobFiles.ToString()];
            }
            if (savedState.ContainsKey(States.AutoCompleteXMLFiles.ToString()))
            {
                _handler.AutoCompleteXmlFiles = (bool)savedState[States.AutoCompleteXMLFiles.ToString()];
            }
            if (savedState.ContainsKey(States.AutoCompleteCSSFiles.ToString()))
            {
                _handler.AutoCompleteCssFiles = (bool)savedState[States.AutoCompleteCSSFiles.ToString()];
            }
        }

        /// <summary>
        /// Renders the group.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        /// <exception cref="System.ArgumentNullException">groupControl</exception>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            #region Sanity checks

            // Each Add method disposes its previous check box, so calling this again swaps in
            // fresh controls.
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            #endregion

            // Check if we need to explicitly set a font.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font         = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            // This item has text only and no control, and acts as the caption row above the check
            // boxes.
            LayoutControlItem groupCaptionItem     = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutoCompleteSettingsCaption));
            groupCaptionItem.TextLocation          = DevExpress.Utils.Locations.Default;
            // Set before the check boxes are added so they stack vertically.
            groupControl.DefaultLayoutType         = DevExpress.XtraLayout.Utils.LayoutType.Vertical;

            // Setup the various controls.
            AddVarFiles(groupControl);
            // The call order sets the order of the check boxes.
            AddJobFiles(groupControl);
            AddXMLFiles(groupControl);
            AddCSSFiles(groupControl);
        }

        /// <summary>
        /// Saves the state.
        /// </summary>
        /// <param name="stateContainer">The state container.</param>
        /// <exception cref="System.ArgumentNullException">stateContainer</exception>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            #region Sanity checks

            // RenderGroup must have run first. Otherwise the check boxes are null and the
            // comparisons throw.
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            #endregion

            // Reset our state cache.
            stateContainer.Clear();

            // Compare existing @ time of dialog load; to discrepancies.
            if (_checkBoxAutoCompleteVarFiles.Checked != _handler.AutoCompleteVariableFiles)
                SaveState(stateContainer, States.AutoCompleteVarFiles, _checkBoxAutoCompleteVarFiles.Checked);
            
            // Only values that differ from the handler are stored, so Commit writes only real
            // changes.
            if (_checkBoxAutoCompleteJobFiles.Checked != _handler.AutoCompleteJobFiles)
                SaveState(stateContainer, States.AutoCompleteJobFiles, _checkBoxAutoCompleteJobFiles.Checked);

            if (_checkBoxAutoCompleteXMLFiles.Checked != _handler.AutoCompleteXmlFiles)
                SaveState(stateContainer, States.AutoCompleteXMLFiles, _checkBoxAutoCompleteXMLFiles.Checked);

            if (_checkBoxAutoCompleteCSSFiles.Checked != _handler.AutoCompleteCssFiles)
                SaveState(stateContainer, States.AutoCompleteCSSFiles, _checkBoxAutoCompleteCSSFiles.Checked);
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// <para>Dispose worker called by both Dispose() and Finalize().</para>
        /// </summary>
        /// <param name="disposing">Controls the behaviour of this object depending
        /// on whether managed and unmanaged or unmanaged only resources should
        /// be released</param>
        /// <remarks>
        /// <para>Stepping out of the execution of Dispose(bool) should mean these resources are
        /// released and available for garbage collection</para>
        /// </remarks>
        private void Dispose(bool disposing)
        {
            // Dispose and release resources. Finalizers are expensive, so we want to 
            // call Dispose() to explicitly free resources and avoid the Finalize() call.
            if (!disposed_)
            {
                // Set before releasing, so repeated calls, including from the finalizer, do
                // nothing.
                disposed_ = true;

                // The check boxes are released only on an explicit Dispose. The finalizer path
                // leaves them alone.
                if (disposing)
                {
                    // Dispose managed resources: release references to IDisposable resources
                    if (_checkBoxAutoCompleteVarFiles != null)
                    {
                        _checkBoxAutoCompleteVarFiles.Dispose();
                        _checkBoxAutoCompleteVarFiles = null;
                    }

                    if (_checkBoxAutoCompleteJobFiles != null)
                    {
                        _checkBoxAutoCompleteJobFiles.Dispose();
                        _checkBoxAutoCompleteJobFiles = null;
                    }

                    if (_checkBoxAutoCompleteXMLFiles != null)
                    {
                        _checkBoxAutoCompleteXMLFiles.Dispose();
                        _checkBoxAutoCompleteXMLFiles = null;
                    }

                    if (_checkBoxAutoCompleteCSSFiles != null)
                    {
                        _checkBoxAutoCompleteCSSFiles.Dispose();
                        _checkBoxAutoCompleteCSSFiles = null;
                    }
                }
            }
        }

        /// <summary>
        /// <para>Called to release unmanaged resources. As well as dispose-only 
        /// resources, as IDisposables should also free up unmanaged resources</para>
        /// </summary>
        public void Dispose()
        {
            // Do not change this method. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Removes the finalizer call once Dispose has run, since nothing is left for it to
            // release.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// <para>Finalize that should never throw exceptions. The CLR will never guarantee
        /// to run the finalizer of an object</para>
        /// </summary>
        /// <remarks>
        /// <para>This finalizer should never throw exceptions</para>
        /// </remarks>
        ~FilesAndLocationAutoCompleteGroup()
        {
            // Passing false skips the check boxes, which may already have been finalized.
            Dispose(false);
        }

        #endregion

        #region Enums

        /// <summary>
        /// Field names for saved state.
        /// </summary>
        private enum States
        {
            /// <summary>
            /// Variable files to auto complete
            /// </summary>
            AutoCompleteVarFiles = 0,
            /// <summary>
            /// Job files to auto complete
            /// </summary>
            AutoCompleteJobFiles,
            /// <summary>
            /// XML files to auto complete
            /// </summary>
            AutoCompleteXMLFiles,
            /// <summary>
            /// CSS files to auto complete
            /// </summary>
            AutoCompleteCSSFiles
        }

        #endregion
    }
}
