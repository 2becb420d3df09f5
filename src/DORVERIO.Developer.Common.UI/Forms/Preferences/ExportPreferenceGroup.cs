/*
 * Builds the general export preferences group and runs its save cycle. RenderGroup creates the
 * radio groups and check boxes, sets each one from the shared export handler or from
 * GlobalSettings, and adds most of them to the layout group it is given. SaveState then clears the
 * state container and records only the settings whose control value differs from the stored one.
 * Commit copies each recorded setting back to the handler. The calls must come in that order:
 * SaveState and Commit read the controls that RenderGroup creates, and Commit acts only on keys
 * that SaveState wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;


namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Commit looks up its keys by the names in the States enum, so every setting it handles needs
    /// a matching member there.
    /// </summary>
    internal class ExportPreferenceGroup : PreferencesGroupBase, IPreferenceGroup
    {

        /// <summary>
        /// Maps the output-items radio selection to EExportOutputType and back. The getter parses
        /// the string stored in the selected item's Value, so it works only after AddOutputItems
        /// has filled the group.
        /// </summary>
        public EExportOutputType GetCurrentOutputItems
        {
            get
            {
                int iIndex = 0;
                string currentItem = string.Empty;
                
                // This shouldn't happen, but has been noted to happen
                if (_radOutputItems.SelectedIndex < 0)
                    _radOutputItems.SelectedIndex = 0;
                
                //Get what to export.
                iIndex = _radOutputItems.SelectedIndex;
                // Value holds the enum name written by AddOutputItems, so parsing it gives back
                // that exact member.
                currentItem = _radOutputItems.Properties.Items[iIndex].Value.ToString();

                return (EExportOutputType)Enum.Parse(typeof(EExportOutputType), currentItem);
            }
            set
            {
                // The cast treats the member's integer value as the item position, so a member
                // with value 2 selects the third radio item. This lines up only while the enum
                // values run 0, 1, 2 and so on, in the order AddOutputItems adds the items.
                _radOutputItems.SelectedIndex = (Int32)value;
            }
        }

        /// <summary>
        /// Uses the same scheme as GetCurrentOutputItems for the signature-type radio group, whose
        /// items AddExportSigType adds in Enum.GetNames order.
        /// </summary>
        public EExportSigType GetCurrentExportSigType
        {
            get
            {
                int iIndex = 0;
                string currentItem = string.Empty;

                // This shouldn't happen, but has been noted to happen
                if (_radExportSigType.SelectedIndex < 0)
                    _radExportSigType.SelectedIndex = 0;

                //Get what to export.
                iIndex = _radExportSigType.SelectedIndex;
                currentItem = _radExportSigType.Properties.Items[iIndex].Value.ToString();

                return (EExportSigType)Enum.Parse(typeof(EExportSigType), currentItem);
            }
            set
            {
                // As with the output items, the member's integer value is used directly as the
                // item index.
                _radExportSigType.SelectedIndex = (Int32)value;
            }
        }

        public Boolean ExportPageSplit
        {
            // Any index other than 1 counts as true, so both the first item and an unselected
            // group (index -1) read as the first option.
            get { return (_radPageSplit.SelectedIndex != 1); }
            set { _radPageSplit.SelectedIndex = value ? 0 : 1; }
        }

        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.ID_GeneralExportPref); }
        }

        /// <summary>
        /// Creates the controls in this fixed sequence and gives each its starting value. It must
        /// run before SaveState, Commit or any of the selection properties, because they all read
        /// these controls.
        /// </summary>
        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            // When the main form has a font set, the group caption uses that font as well.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }
            
            AddGenerateIndex(groupControl);
            AddHeaderVarsAtIndex(groupControl);
            AddsingleSheetExcelExport(groupControl);
            AddGuessSheetNames(groupControl);
            AddOutputItems(groupControl);
            AddExportSigType(groupControl);
            // The page-split radio group is built and given its value without being passed a
            // layout group to add it to.
            AddPageSplit();            
            groupControl.DefaultLayoutType = LayoutType.Horizontal;

        }

        /// <summary>
        /// Reads only the keys present in savedState, so a setting that SaveState left out keeps
        /// its current handler value.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.OutputItems)))
            {
                // For the two radio groups, the value comes from the live control rather than from
                // savedState, so the controls must still exist when Commit runs.
                _handler.ExportOutputItems = this.GetCurrentOutputItems;
            }

            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.ExportSigType)))
            {
                _handler.ExportSigType = this.GetCurrentExportSigType;
            }

            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.Index)))
            {
                _handler.ExportGenerateIndex = (bool)savedState[States.Index.ToString()];
            }

            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.HeaderVarsAtIndex)))
            {
                _handler.ExportHeaderVarsAtIndex = (bool)savedState[States.HeaderVarsAtIndex.ToString()];
            }
            
            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.singleSheetExcelExport)))
            {
                _handler.singleSheetExcelExport = (bool)savedState[States.singleSheetExcelExport.ToString()];
                // Also writes the committed value to GlobalSettings, which is where
                // AddsingleSheetExcelExport reads the check box's starting state.
                GlobalSettings.Globals.singleSheetExcelExport = _handler.singleSheetExcelExport;
            }
            
            if (savedState.ContainsKey(Enum.GetName(typeof(States), States.guessSheetNames)))
            {
                _handler.guessSheetNames = (bool)savedState[States.guessSheetNames.ToString()];
                GlobalSettings.Globals.guessSheetNames = _handler.guessSheetNames;
            }            
        }

        /// <summary>
        /// Records only changed values. For example, if the generate-index box still equals the
        /// handler's ExportGenerateIndex, no Index key is written and Commit leaves that setting
        /// alone.
        /// </summary>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            // Clearing first stops keys from an earlier call lingering and being committed again.
            stateContainer.Clear();

            //Only save exports settings if they've been changed (to not throw errors).
            if (this.GetCurrentOutputItems != _handler.ExportOutputItems)
            {
                SaveState(stateContainer, States.OutputItems, this.GetCurrentOutputItems);
            }

            if (this.GetCurrentExportSigType != _handler.ExportSigType)
            {
                SaveState(stateContainer, States.ExportSigType, this.GetCurrentExportSigType);
            }
            
            if (_chkGenerateIndex.Checked != _handler.ExportGenerateIndex)
            {
                SaveState(stateContainer, States.Index, _chkGenerateIndex.Checked);
            }

            if (_chkHeaderVarsAtIndex.Checked != _handler.ExportHeaderVarsAtIndex)
            {
                SaveState(stateContainer, States.HeaderVarsAtIndex, _chkHeaderVarsAtIndex.Checked);
            }
            
            // These two check boxes are compared with GlobalSettings rather than with the handler.
            if (_chksingleSheetExcelExport.Checked != GlobalSettings.Globals.singleSheetExcelExport)
            {
                SaveState(stateContainer, States.singleSheetExcelExport, _chksingleSheetExcelExport.Checked);
                // GlobalSettings changes here, before Commit runs. A second SaveState call would
                // therefore find no difference, and because the container is cleared first, the
                // key written by the first call would be lost.
                GlobalSettings.Globals.singleSheetExcelExport = _chksingleSheetExcelExport.Checked;
            }
            
            if (_chkguessSheetNames.Checked != GlobalSettings.Globals.guessSheetNames)
            {
                SaveState(stateContainer, States.guessSheetNames, _chkguessSheetNames.Checked);
                GlobalSettings.Globals.guessSheetNames = _chkguessSheetNames.Checked;
            }
        }

        /// <summary>
        /// Builds a two-option radio group in which the first item means true for ExportPageSplit
        /// and the second means false, then selects the handler's current setting.
        /// </summary>
        private void AddPageSplit()
        {
            _radPageSplit = new RadioGroup();
            _radPageSplit.Text = ResourceService.GetLabelText(ETextResource.ID_PageSplit);

            //Create a radio button option to be in the radio button group
            RadioGroupItem item;
            item = new RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETextResource.ID_SplitPageByTerritory);          
            _radPageSplit.Properties.Items.Add(item);

            item = new RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETextResource.ID_InsertBlankRow);
            _radPageSplit.Properties.Items.Add(item);

            ExportPageSplit = _handler.ExportPageSplit;
        }

        private void AddOutputItems(LayoutControlGroup groupControl)
        {
            _radOutputItems = new RadioGroup();
            
            LayoutControlItem item;
            // Enum.GetNames returns names sorted by value, so the items follow ascending enum
            // values; grouping on the parsed value keeps the first of any names that share a
            // value.
            foreach (string nextValue in Enum.GetNames(typeof(EExportOutputType)).GroupBy(name => Enum.Parse(typeof(EExportOutputType), name)).Select(names => names.First())) // one item per output type, not per joined name
            {
                RadioGroupItem radGroupItem = new RadioGroupItem();
                // The output-type name also serves as an ETextResource name for the label. Every
                // kept EExportOutputType name must therefore exist in ETextResource, or Enum.Parse
                // throws.
                ETextResource eTextRes = (ETextResource)Enum.Parse(typeof(ETextResource), nextValue);

                radGroupItem.Description = ResourceService.GetLabelText(eTextRes);
                radGroupItem.Value = nextValue;
                _radOutputItems.Properties.Items.Add(radGroupItem);
            }
            
            // The selection is set only after every item exists, since the setter indexes into the
            // item list.
            this.GetCurrentOutputItems = _handler.ExportOutputItems;

            item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_OutputItems), _radOutputItems);
            item.TextLocation = Locations.Top;

            // The handler keeps a reference to this same control, the one that Dispose later
            // releases.
            _handler.RadioGroupOutputItems = _radOutputItems;

        }

        /// <summary>
        /// Follows the same pattern as AddOutputItems but without the grouping, so any
        /// EExportSigType names that share a value would each get their own item. Each name must
        /// also exist in ETextResource.
        /// </summary>
        private void AddExportSigType(LayoutControlGroup groupControl)
        {
            _radExportSigType = new RadioGroup();

            LayoutControlItem item;
            foreach (string nextValue in Enum.GetNames(typeof(EExportSigType)))
            {
                RadioGroupItem radGroupItem = new RadioGroupItem();
                ETextResource eTextRes = (ETextResource)Enum.Parse(typeof(ETextResource), nextValue);

                radGroupItem.Description = ResourceService.GetLabelText(eTextRes);
                radGroupItem.Value = nextValue;
                _radExportSigType.Properties.Items.Add(radGroupItem);
            }

            this.GetCurrentExportSigType = _handler.ExportSigType;

            item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_MultiSigs), _radExportSigType);
            item.TextLocation = Locations.Top;
        }

        /// <summary>
        /// The layout item's text is hidden because the check box already shows the same label
        /// beside its box.
        /// </summary>
        private void AddGenerateIndex(LayoutControlGroup groupControl)
        {
            _chkGenerateIndex = new CheckEdit();
            _chkGenerateIndex.Text = ResourceService.GetLabelText(ETextResource.ID_GenerateIndex);
            _chkGenerateIndex.Checked = _handler.ExportGenerateIndex;

            LayoutControlItem checkItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_GenerateIndex), _chkGenerateIndex);
            checkItem.TextVisible = false;
            checkItem.TextLocation = Locations.Left;
        }

        private void AddHeaderVarsAtIndex(LayoutControlGroup groupControl)
        {
            _chkHeaderVarsAtIndex = new CheckEdit();
            // This label is a literal string rather than a resource lookup, so it stays the same
            // whatever the resource texts are.
            _chkHeaderVarsAtIndex.Text = "Add header variables at index";
            _chkHeaderVarsAtIndex.Checked = _handler.ExportHeaderVarsAtIndex;

            LayoutControlItem checkItem = groupControl.AddItem("Add header variables at index", _chkHeaderVarsAtIndex);
            checkItem.TextVisible = false;
            checkItem.TextLocation = Locations.Left;
        }
        
        private void AddsingleSheetExcelExport(LayoutControlGroup groupControl)
        {
            _chksingleSheetExcelExport = new CheckEdit();
            _chksingleSheetExcelExport.Text = ResourceService.GetLabelText(ETextResource.ID_singleSheetExcelExport);
            // Starts from GlobalSettings rather than the handler, which matches the comparison
            // made in SaveState.
            _chksingleSheetExcelExport.Checked = GlobalSettings.Globals.singleSheetExcelExport;

            LayoutControlItem checkItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_singleSheetExcelExport), _chksingleSheetExcelExport);
            checkItem.TextVisible = false;
            checkItem.TextLocation = Locations.Left;
        }
        
        private void AddGuessSheetNames(LayoutControlGroup groupControl)
        {
            _chkguessSheetNames = new CheckEdit();
            _chkguessSheetNames.Text = ResourceService.GetLabelText(ETextResource.ID_guessSheetNames);
            _chkguessSheetNames.Checked = GlobalSettings.Globals.guessSheetNames;

            LayoutControlItem checkItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_guessSheetNames), _chkguessSheetNames);
            checkItem.TextVisible = false;
            checkItem.TextLocation = Locations.Left;
        }
        
        /// <summary>
        /// Enum.GetName and ToString give the same string for a member, so Commit's lookups and its
        /// indexing use one key per setting.
        /// </summary>
        private enum States
        {
            OutputItems,
            ExportSigType,
            PageSplit,
            Index,
            HeaderVarsAtIndex,
            singleSheetExcelExport,
            guessSheetNames
        }

        #region IDisposable Members

        //Flag to represent whether we have been called to dispose or not.
        private Boolean disposed_ = false;
        /// <summary>
        /// These controls are created by RenderGroup and stay null until then, so reading the
        /// selection properties or calling SaveState earlier throws a NullReferenceException.
        /// </summary>
        private RadioGroup _radOutputItems;
        private RadioGroup _radExportSigType;
        private RadioGroup _radPageSplit;
        
        private CheckEdit _chkGenerateIndex;
        private CheckEdit _chkHeaderVarsAtIndex;
        private CheckEdit _chksingleSheetExcelExport;
        private CheckEdit _chkguessSheetNames;
        
        /// <summary>
        /// Source and target of the settings. ExportPreferencesPage passes one handler to all of
        /// its groups.
        /// </summary>
        private IExportPreferencePageHandler _handler;

        public ExportPreferenceGroup(IExportPreferencePageHandler handler)
        {
            _handler = handler;
            // A fixed Guid identifies this group, so every instance carries the same Id.
            this.Id = new Guid("{9A8C5460-46DB-427F-8162-8297EE8790E3}");
        }

        /// <summary>
        /// Passing false makes Dispose skip the controls, so the finalizer never touches other
        /// managed objects.
        /// </summary>
        ~ExportPreferenceGroup()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// Declared with new, so this method hides the base Dispose, and a call made through a
        /// PreferencesGroupBase reference does not reach it.
        /// </summary>
        new public void Dispose()
        {
            Dispose(true);
            // Take this object off of the finalization queue so it doesn't get finalized twice (will go out of scope also)
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            if (!disposed_)
            {
                // Setting the flag before disposing anything turns repeated Dispose calls into
                // no-ops.
                disposed_ = true;
                if (disposing)
                {
                    if (_radOutputItems != null)
                    {
                        _radOutputItems.Dispose();
                        _radOutputItems = null;
                    }

                    if (_radPageSplit != null)
                    {
                        _radPageSplit.Dispose();
                        _radPageSplit = null;
                    }

                    if (_chkGenerateIndex != null)
                    {
                        _chkGenerateIndex.Dispose();
                        _chkGenerateIndex = null;
                    }
                    if (_chkHeaderVarsAtIndex != null)
                    {
                        _chkHeaderVarsAtIndex.Dispose();
                        _chkHeaderVarsAtIndex = null;
                    }
                    if (_chksingleSheetExcelExport != null)
                    {
                        _chksingleSheetExcelExport.Dispose();
                        _chksingleSheetExcelExport = null;
                    }
                }
            }
        }

        #endregion
    }
}
