using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;


namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    /// <summary>
    /// Preferences pertaining to PowerPoint exports.
    /// </summary>
    public class ExportPowerPointGroup : PreferencesGroupBase, IPreferenceGroup
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="handler">The preferences page.</param>
        public ExportPowerPointGroup(IExportPreferencePageHandler handler)
        {
            _handler = handler;
            this.Id = new Guid("{E73B82DE-A04F-425D-BE63-4AEDE0869484}");
        }

        /// <summary>
        /// Add PowerPoint columns to a page.
        /// </summary>
        /// <param name="groupControl">The group on the page.</param>
        private void AddPowerPointMaxColumns(LayoutControlGroup groupControl)
        {
            // RenderGroup may run more than once, so the previous box is released before a
            // replacement is made.
            if (_textPowerPointMaxColumns != null)
            {
                _textPowerPointMaxColumns.Dispose();
            }

            _textPowerPointMaxColumns = new TextEdit();
            _textPowerPointMaxColumns.StyleController = groupControl.Owner as IStyleController;
            // Validating runs when focus leaves the box. Setting Cancel keeps focus there until
            // the value passes.
            _textPowerPointMaxColumns.Validating += _textPowerPointMaxColumns_Validating;
            _textPowerPointMaxColumns.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // A stored 0 is shown as an empty box, and an empty box reads back as 0. The two
            // round-trip, so an untouched blank box records no change.
            if (_handler.MaxPowerPointColumns == 0)
            {
                _textPowerPointMaxColumns.Text = string.Empty;
            }
            else
            {
                MaxPowerPointColumns = _handler.MaxPowerPointColumns;
            }

            groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_MaximumColumnsPerWorkSheet), _textPowerPointMaxColumns);
        }

        /// <summary>
        /// Add PowerPoint rows to a page.
        /// </summary>
        /// <param name="groupControl">The group on the page.</param>
        private void AddPowerPointMaxRows(LayoutControlGroup groupControl)
        {
            if (_textPowerPointMaxRows != null)
            {
                _textPowerPointMaxRows.Dispose();
            }

            _textPowerPointMaxRows = new TextEdit();
            _textPowerPointMaxRows.StyleController = groupControl.Owner as IStyleController;
            _textPowerPointMaxRows.Validating += _textPowerPointMaxRows_Validating;

            if (_handler.MaxPowerPointRows == 0)
            {
                _textPowerPointMaxRows.Text = string.Empty;
            }
            else
            {
                MaxPowerPointRows = _handler.MaxPowerPointRows;
            }

            _textPowerPointMaxRows.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ID_MaximumRowsPerWorkSheet), _textPowerPointMaxRows);
        }

        private void _textPowerPointMaxColumns_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = ValidatePowerPointValues(sender as Control, _textPowerPointMaxColumns);
        }

        private void _textPowerPointMaxRows_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = ValidatePowerPointValues(sender as Control, _textPowerPointMaxRows);
        }

        /// <summary>
        /// Get the group title display
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText(ETextResource.ID_PowerPoint); }
        }

        /// <summary>
        /// Commits any changes that belong to which controls on a preferences page control.
        /// </summary>
        /// <param name="savedState">A container to save the state of a preferences page in.</param>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.Columns.ToString()))
            {
                // The casts match the ints SaveState stores; a value boxed as another numeric type
                // would make them throw.
                _handler.MaxPowerPointColumns = (int)savedState[States.Columns.ToString()];
            }

            if (savedState.ContainsKey(States.Rows.ToString()))
            {
                _handler.MaxPowerPointRows = (int)savedState[States.Rows.ToString()];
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
           
            AddPowerPointMaxColumns(groupControl);                      
            AddPowerPointMaxRows(groupControl);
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

            // Compares parsed numbers, so "07" against a stored 7 counts as unchanged.
            if (MaxPowerPointColumns != _handler.MaxPowerPointColumns)
            {
                SaveState(stateContainer, States.Columns, MaxPowerPointColumns);
            }

            if (MaxPowerPointRows != _handler.MaxPowerPointRows)
            {
                SaveState(stateContainer, States.Rows, MaxPowerPointRows);
            }
        }

        /// <summary>
        /// Returns true to cancel. Accepts blank, 0, or 5 to 70: 0 and 70 pass, while 3, 71 and -1
        /// show the range error. Non-blank text that is not a whole number, such as "abc", is
        /// cleared and cancelled without an error icon.
        /// </summary>
        private bool ValidatePowerPointValues(Control ctrl, TextEdit editBox)
        {
            bool bCancelled = false;
            string strError = ResourceService.GetMessageText(ETextResource.ID_ValidValues) + "0, 5-70";
            int iColumn = 0;
            string strValue;

            if (ctrl != null)
            {
                //clear errors
                if (!string.IsNullOrEmpty(_errors.GetError(ctrl)))
                {
                    _errors.SetError(ctrl, String.Empty);
                }

                strValue = editBox.EditValue.ToString();

                if (int.TryParse(strValue, out iColumn))
                {
                    if (iColumn > 70 || (iColumn < 5 && iColumn != 0))
                    {
                        bCancelled = true;
                        _errors.SetError(ctrl, strError);
                    }
                }
                else if (!string.IsNullOrEmpty(editBox.EditValue.ToString().Trim()))
                {
                    bCancelled = true;
                    editBox.EditValue = string.Empty;
                }
            }

            return bCancelled;
        }

        /// <summary>
        /// Get or set the maximum rows on a PowerPoint page.
        /// </summary>
        /// <value>The max PowerPoint rows.</value>
        private int MaxPowerPointRows
        {
            // Empty or non-numeric text reads as 0, the same value a blank box stands for.
            get
            {
                int iRows = 0;
                if (!int.TryParse(_textPowerPointMaxRows.Text, out iRows))
                {
                    iRows = 0;
                }

                return iRows;
            }

            set { _textPowerPointMaxRows.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Get or set the maximum columns on a PowerPoint page.
        /// </summary>
        /// <value>The max power point columns.</value>
        private int MaxPowerPointColumns
        {
            get
            {
                int iRows = 0;
                if (!int.TryParse(_textPowerPointMaxColumns.Text, out iRows))
                {
                    iRows = 0;
                }

                return iRows;
            }

            set { _textPowerPointMaxColumns.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        private enum States
        {
            Columns,
            Rows
        }

        #region IDisposable Members

        //Flag to represent whether we have been called to dispose or not.
        private Boolean disposed_ = false;
        private IExportPreferencePageHandler _handler;
        private TextEdit _textPowerPointMaxColumns;
        private TextEdit _textPowerPointMaxRows;
        /// <summary>
        /// One provider serves both boxes, and each error is set against its own control.
        /// </summary>
        private ErrorProvider _errors = new ErrorProvider();

        /// <summary>
        /// Finalizes an instance of the <see cref="ExportPowerPointGroup"/> class.
        /// </summary>
        ~ExportPowerPointGroup()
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
            // ExportPowerPointGroup reference.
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

                if (disposing)
                {
                    if (_errors != null)
                    {
                        _errors.Dispose();
                        _errors = null;
                    }

                    if (_textPowerPointMaxColumns != null)
                    {
                        _textPowerPointMaxColumns.Dispose();
                        _textPowerPointMaxColumns = null;
                    }

                    if (_textPowerPointMaxRows != null)
                    {
                        _textPowerPointMaxRows.Dispose();
                        _textPowerPointMaxRows = null;
                    }
                }
            }
        }

        #endregion
    }
}
