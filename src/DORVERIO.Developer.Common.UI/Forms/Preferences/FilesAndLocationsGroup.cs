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
    /// Files and locations preferences group
    /// </summary>
    public class FilesAndLocationsGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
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
        private CheckEdit _checkBoxVarFiles;

        /// <summary>
        /// Job Files check box
        /// </summary>
        private CheckEdit _checkBoxJobFiles;

        /// <summary>
        /// XML Files check box
        /// </summary>
        private CheckEdit _checkBoxXMLFiles;

        /// <summary>
        /// CSS Files check box
        /// </summary>
        private CheckEdit _checkBoxCSSFiles;

        /// <summary>
        /// Whether this instance has been disposed
        /// </summary>
        private bool disposed_;

        #endregion

        #region Constructor

        /// <summary>
        /// Files and location preferences group - initializes a new instance of the
        /// <see cref="FilesAndLocationsGroup"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public FilesAndLocationsGroup(IFilesAndLocationsPreferenceHandler handler)
        {       
            // The handler supplies each check box's starting state and receives the values in
            // Commit. It is not null-checked here, so a null handler only fails later, in
            // RenderGroup or Commit.
            _handler = handler;
            // This is a fixed literal, so every instance of this group reports the same Id.
            Id = new Guid("{7BC22AA9-B030-4DFB-9D7D-1ADB3E61BA12}");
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
            if(_checkBoxVarFiles != null)
                _checkBoxVarFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxVarFiles                   = new CheckEdit();
            _checkBoxVarFiles.TabIndex          = 0;
            // The handler value read here is also the baseline that SaveState compares against to
            // detect a change.
            _checkBoxVarFiles.Checked           = _handler.AutosuggestVariableFiles;
            // The caption comes from the layout item's label, so the check box carries no text of
            // its own.
            _checkBoxVarFiles.Text              = string.Empty;
            // This is null when the layout owner is not an IStyleController, which leaves the
            // editor with its default style.
            _checkBoxVarFiles.StyleController   = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestVariableFiles), _checkBoxVarFiles);
            // The label sits to the left of the box rather than above it.
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the job files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddJobFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxJobFiles != null)
                _checkBoxJobFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxJobFiles                   = new CheckEdit();
            _checkBoxJobFiles.TabIndex          = 0;
            // This follows the same pattern as AddVarFiles. AutosuggestJobFiles is the baseline
            // that SaveState compares against.
            _checkBoxJobFiles.Checked           = _handler.AutosuggestJobFiles;
            _checkBoxJobFiles.Text              = string.Empty;
            _checkBoxJobFiles.StyleController   = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestJobFiles), _checkBoxJobFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the XML files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddXMLFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxXMLFiles != null)
                _checkBoxXMLFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxXMLFiles                   = new CheckEdit();
            _checkBoxXMLFiles.TabIndex          = 0;
            // AutosuggestXmlFiles is both the initial state and the baseline that SaveState
            // compares against.
            _checkBoxXMLFiles.Checked           = _handler.AutosuggestXmlFiles;
            _checkBoxXMLFiles.Text              = string.Empty;
            _checkBoxXMLFiles.StyleController   = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestXMLFiles), _checkBoxXMLFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        /// <summary>
        /// Adds the CSS files.
        /// </summary>
        /// <param name="groupControl">The group control.</param>
        private void AddCSSFiles(LayoutControlGroup groupControl)
        {
            // If we already have the control, dispose of it.
            if (_checkBoxCSSFiles != null)
                _checkBoxCSSFiles.Dispose();

            // Create new instances & setup input controls.
            _checkBoxCSSFiles                   = new CheckEdit();
            _checkBoxCSSFiles.TabIndex          = 0;
            // AutosuggestCssFiles is both the initial state and the baseline that SaveState
            // compares against.
            _checkBoxCSSFiles.Checked           = _handler.AutosuggestCssFiles;
            _checkBoxCSSFiles.Text              = string.Empty;
            _checkBoxCSSFiles.StyleController   = groupControl.Owner as IStyleController;

            // Add controls to group.
            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.AutosuggestCSSFiles), _checkBoxCSSFiles);
            item.TextLocation      = DevExpress.Utils.Locations.Left;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the caption.
        /// </summary>
        public string Caption
        {
            // This uses the same resource as FilesAndLocationsPage.Name, so the group caption and
            // the page name read the same.
            get { return ResourceService.GetLabelText(ETextResource.FilesAndLocationsPageCaption); }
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

            if (savedState == null)
                throw new ArgumentNullException("savedState");

            #endregion
            // Keys are the States member names. Only keys that are present are applied, so a
            // setting missing from savedState keeps its handler value and an empty dictionary
            // commits nothing.
            if (savedState.ContainsKey(States.Variable.ToString()))
            {
                // Unboxing requires a bool under this key. Any other stored type, or a null value,
                // throws here.
                _handler.AutosuggestVariableFiles = (bool)savedState[States.Variable.ToString()];
            }
            if (savedState.ContainsKey(States.Job.ToString()))
            {
                _handler.AutosuggestJobFiles = (bool)savedState[States.Job.ToString()];
            }
            if (savedState.ContainsKey(States.XML.ToString()))
            {
                _handler.AutosuggestXmlFiles = (bool)savedState[States.XML.ToString()];
            }
            if (savedState.ContainsKey(States.CSS.ToString()))
            {
                _handler.AutosuggestCssFiles = (bool)savedState[States.CSS.ToString()];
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

            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            #endregion

            // Check if we need to explicitly set a font.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font         = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            // The caption item is added before the layout type switches to Vertical, so it heads
            // the group and the check boxes stack beneath it.
            LayoutControlItem groupCaptionItem     = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.WordAutosuggestSettingsCaption));
            groupCaptionItem.TextLocation          = DevExpress.Utils.Locations.Default;
            groupControl.DefaultLayoutType         = DevExpress.XtraLayout.Utils.LayoutType.Vertical;

            // Setup the various controls.
            AddVarFiles(groupControl);
            // The call order here is the on-screen order of the check boxes.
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

            // This must run after RenderGroup, because before that the check box fields are null
            // and the comparisons below throw.
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            #endregion

            // Reset our state cache.
            stateContainer.Clear();

            // Compare existing @ time of dialog load; to discrepancies.
            if (_checkBoxVarFiles.Checked != _handler.AutosuggestVariableFiles)
                SaveState(stateContainer, States.Variable, _checkBoxVarFiles.Checked);
            
            // Only settings that differ from the handler are recorded. After the Clear above, an
            // unchanged dialog leaves stateContainer empty.
            if (_checkBoxJobFiles.Checked != _handler.AutosuggestJobFiles)
                SaveState(stateContainer, States.Job, _checkBoxJobFiles.Checked);

            if (_checkBoxXMLFiles.Checked != _handler.AutosuggestXmlFiles)
                SaveState(stateContainer, States.XML, _checkBoxXMLFiles.Checked);

            if (_checkBoxCSSFiles.Checked != _handler.AutosuggestCssFiles)
                SaveState(stateContainer, States.CSS, _checkBoxCSSFiles.Checked);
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
                // The flag is set before anything is released, so a second Dispose call, or the
                // finalizer after Dispose, does nothing.
                disposed_ = true;

                // On the finalizer path the check boxes are managed objects that may already be
                // finalized, so they are left alone.
                if (disposing)
                {
                    // Dispose managed resources: release references to IDisposable resources
                    if (_checkBoxVarFiles != null)
                    {
                        _checkBoxVarFiles.Dispose();
                        // Nulling the field also stops the Add methods from disposing this control
                        // a second time.
                        _checkBoxVarFiles = null;
                    }

                    if (_checkBoxJobFiles != null)
                    {
                        _checkBoxJobFiles.Dispose();
                        _checkBoxJobFiles = null;
                    }

                    if (_checkBoxXMLFiles != null)
                    {
                        _checkBoxXMLFiles.Dispose();
                        _checkBoxXMLFiles = null;
                    }

                    if (_checkBoxCSSFiles != null)
                    {
                        _checkBoxCSSFiles.Dispose();
                        _checkBoxCSSFiles = null;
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
            // Dispose(true) has already done the cleanup, so the finalizer run is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// <para>Finalize that should never throw exceptions. The CLR will never guarantee
        /// to run the finalizer of an object</para>
        /// </summary>
        /// <remarks>
        /// <para>This finalizer should never throw exceptions</para>
        /// </remarks>
        ~FilesAndLocationsGroup()
        {
            // Passing false means only the flag is set, and no control is touched from the
            // finalizer thread.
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
            /// Variable files to auto suggest
            /// </summary>
            Variable = 0,
            /// <summary>
            /// Job files to auto suggest
            /// </summary>
            Job,
            /// <summary>
            /// XML files to auto suggest
            /// </summary>
            XML,
            /// <summary>
            /// CSS files to auto suggest
            /// </summary>
            CSS
        }

        #endregion
    }
}
