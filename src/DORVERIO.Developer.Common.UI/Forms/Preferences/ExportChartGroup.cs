/*
 * Builds and persists the chart export preferences: a height box, a width box and a two-choice
 * radio group that picks between an image and an embedded chart for Excel. RenderGroup creates the
 * editors from the handler's values, derives the width from the height once, and ties the Excel
 * choice to the handler's output-items radio group, so that choice is locked while that group's
 * second entry is selected. SaveState writes only values that differ from the handler into the
 * state container, keyed by the States names. Commit later copies whatever it finds under those
 * names back into the handler. SaveState and ExcelEmbeddedChart read the editors, so RenderGroup
 * has to run before either is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

using ETR = DORVERIO.Developer.Common.ETextResource;
using DevExpress.Utils;
using DevExpress.XtraLayout;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class ExportChartGroup : PreferencesGroupBase, DORVERIO.ApplicationFramework.Common.IPreferenceGroup, IDisposable
    {
        #region Private Members

        private IExportPreferencePageHandler _handler;
        /// <summary>
        /// Shows the range message beside whichever size box failed validation; it is cleared with
        /// an empty string once the value is accepted.
        /// </summary>
        private ErrorProvider _errors = new ErrorProvider();
        private DevExpress.XtraEditors.TextEdit _textHeight;
        private DevExpress.XtraEditors.TextEdit _textWidth;
        private DevExpress.XtraEditors.RadioGroup _radExcelCharts;
        /// <summary>
        /// Excel radio index kept while the radio group is disabled and restored when it is enabled
        /// again; it starts at 0, the image choice.
        /// </summary>
        private int _savedExcelChartsIndex;
        /// <summary>
        /// Set on the first Dispose call so that later calls, or the finalizer, do nothing.
        /// </summary>
        private bool disposed_ = false;

        /// <summary>
        /// Names used as dictionary keys through ToString in both SaveState and Commit, so renaming
        /// a member changes the stored key.
        /// </summary>
        private enum States
        {
            ChartHeight
            , ChartWidth
            , ExcelEmbedded
        }
        #endregion //Private Members

        public ExportChartGroup(IExportPreferencePageHandler handler)
        {
            _handler = handler;
            // The Id is a constant, so every instance of this group reports the same identifier.
            this.Id = new Guid("{5F8B628E-CEB9-4108-8D6F-83720C94943A}");
        }

        private void AddHeight(LayoutControlGroup groupControl)
        {
            // RenderGroup may run more than once; the previous editor is released before a new one
            // replaces it.
            if (_textHeight != null)
                _textHeight.Dispose();

            _textHeight = new DevExpress.XtraEditors.TextEdit();
            // Styling comes from the layout control that owns the group; if that owner is not an
            // IStyleController, the cast yields null and the editor gets no style controller.
            _textHeight.StyleController = groupControl.Owner as DevExpress.XtraEditors.IStyleController;
            // Formatted with the invariant culture to match the invariant parsing in
            // ValidateImageSizes and SaveState.
            _textHeight.Text = _handler.ChartImageHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _textHeight.Validating += new System.ComponentModel.CancelEventHandler(_textHeight_Validating);

            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETR.ChartHeight), _textHeight);
            item.TextLocation = DevExpress.Utils.Locations.Top;
        }

        private void AddWidth(LayoutControlGroup groupControl)
        {
            if (_textWidth != null)
                _textWidth.Dispose();

            _textWidth = new DevExpress.XtraEditors.TextEdit();
            _textWidth.StyleController = groupControl.Owner as DevExpress.XtraEditors.IStyleController;
            _textWidth.Text = _handler.ChartImageWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _textWidth.Validating += new System.ComponentModel.CancelEventHandler(_textWidth_Validating);

            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETR.ChartWidth), _textWidth);
            item.TextLocation = DevExpress.Utils.Locations.Top;
        }

        private void AddExcelChart(LayoutControlGroup groupControl)
        {
            _radExcelCharts = new DevExpress.XtraEditors.RadioGroup();
            // Item order fixes the meaning of the indexes: 0 is the image choice and 1 the
            // embedded chart, which ExcelEmbeddedChart relies on.
            DevExpress.XtraEditors.Controls.RadioGroupItem item = new DevExpress.XtraEditors.Controls.RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETR.ChartImage);
            _radExcelCharts.Properties.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.RadioGroupItem();
            item.Description = ResourceService.GetLabelText(ETR.ChartEmbedded);
            _radExcelCharts.Properties.Items.Add(item);

            groupControl.AddItem(ResourceService.GetLabelText(ETR.ExcelChartOptions), _radExcelCharts);
            // Applied only after both items exist, so index 1 is available when the handler's
            // value is true.
            this.ExcelEmbeddedChart = _handler.ExcelEmbeddedChart;
        }


        private void _textWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Leaving the width box recalculates the height as width × 0.625; for example, 800
            // gives 500.
            ValidateImageSizes(_textWidth, _textHeight, e, .625d, false);
        }

        private void _textHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Leaving the height box recalculates the width as height × 1.6; for example, 500
            // gives 800. Because 0.625 and 1.6 are reciprocals, the two boxes keep one aspect
            // ratio.
            ValidateImageSizes(_textHeight, _textWidth, e, 1.6d, true);
        }

        /// <summary>
        /// Checks that validatingTextEdit holds an integer from 1 to 1024. On failure it cancels
        /// the event and shows the error; on success it clears the error and overwrites
        /// comparisonTextEdit with the value times ratio. useRoundingParameter picks between the
        /// two rounding forms below.
        /// </summary>
        private void ValidateImageSizes(DevExpress.XtraEditors.TextEdit validatingTextEdit, DevExpress.XtraEditors.TextEdit comparisonTextEdit, System.ComponentModel.CancelEventArgs e, double ratio, bool useRoundingParameter)
        {
            string errorString = ResourceService.GetMessageText(ETR.InvalidValueError) + " 1-1024";

            int value;
            // EditValue is converted to a string and parsed with the invariant culture. Anything
            // that is not a whole number, such as 12.5 or an empty box, fails along with values
            // outside 1–1024.
            if (!int.TryParse(Convert.ToString(validatingTextEdit.EditValue, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value) ||
                value > 1024 || value < 1)
            {
                // Setting Cancel keeps focus in the box until a valid value is entered; the
                // comparison box is left untouched.
                e.Cancel = true;

                _errors.SetError(validatingTextEdit, errorString);
            }
            else
            {
                _errors.SetError(validatingTextEdit, ""); //clear the error text

                if (useRoundingParameter)
                {
                    // Math.Round to two decimals keeps the fraction, and the int cast then
                    // truncates it: height 333 gives 532.8, which is stored as 532.
                    comparisonTextEdit.Text = ((int)Math.Round((int.Parse(validatingTextEdit.Text, System.Globalization.CultureInfo.InvariantCulture) * ratio), 2)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // Plain Math.Round rounds halves to even before the cast: width 500 gives
                    // 312.5, stored as 312, while 505 gives 315.625, stored as 316.
                    comparisonTextEdit.Text = ((int)Math.Round((int.Parse(validatingTextEdit.Text, System.Globalization.CultureInfo.InvariantCulture) * ratio))).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }


        #region IPreferenceGroup Members

        public string Caption
        {
            get { return ResourceService.GetLabelText(ETR.Charts); }
        }

        /// <summary>
        /// Copies each value present in savedState into the handler; a missing key leaves that
        /// setting as it is. Entries are cast to int or bool, so they must have been stored with
        /// those types.
        /// </summary>
        public void Commit(System.Collections.Generic.IDictionary<string, object> savedState)
        {
            if (savedState == null) throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.ChartHeight.ToString()))
            {
                _handler.ChartImageHeight = (int)savedState[States.ChartHeight.ToString()];
            }

            if (savedState.ContainsKey(States.ChartWidth.ToString()))
            {
                _handler.ChartImageWidth = (int)savedState[States.ChartWidth.ToString()];
            }

            if (savedState.ContainsKey(States.ExcelEmbedded.ToString()))
            {
                _handler.ExcelEmbeddedChart = (bool)savedState[States.ExcelEmbedded.ToString()];
            }
        }

        #endregion

        /// <summary>
        /// Reacts to the handler's output-items radio group. Index 1 there disables the Excel
        /// choice and forces it to the image option; any other index re-enables it. The Enabled
        /// checks make each branch act only when the state changes, so repeated events do not
        /// overwrite the remembered index. Sender and arguments are not read, which lets
        /// RenderGroup call it with nulls.
        /// </summary>
        private void SelectedOutputItemsChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.RadioGroup radio = _handler.RadioGroupOutputItems as DevExpress.XtraEditors.RadioGroup;
            bool value = (radio.SelectedIndex != 1);

            if (value)
            {
                if (!this._radExcelCharts.Enabled)
                {
                    this._radExcelCharts.Enabled = true;
                    this._radExcelCharts.SelectedIndex = _savedExcelChartsIndex;
                }
            }
            else
            {
                if (this._radExcelCharts.Enabled)
                {
                    // The user's choice is saved before being forced to 0, so re-enabling the
                    // group restores it.
                    this._savedExcelChartsIndex = this._radExcelCharts.SelectedIndex;
                    this._radExcelCharts.SelectedIndex = 0;
                    this._radExcelCharts.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Builds the editors in display order: height, width, then the Excel choice. The group
        /// font is taken from the main form only when the form reports that a font has been set.
        /// </summary>
        public void RenderGroup(DevExpress.XtraLayout.LayoutControlGroup groupControl)
        {
            if (groupControl == null) throw new ArgumentNullException("groupControl");
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            AddHeight(groupControl);

            AddWidth(groupControl);

            AddExcelChart(groupControl);

            // Runs the height rule once with a throwaway CancelEventArgs, so the width box starts
            // as height × 1.6, replacing the width loaded from the handler. An out-of-range height
            // only shows the error here, because this Cancel flag is never read.
            ValidateImageSizes(_textHeight, _textWidth, new System.ComponentModel.CancelEventArgs(), 1.6d, true);
            DevExpress.XtraEditors.RadioGroup outputItemsRadio = _handler.RadioGroupOutputItems as DevExpress.XtraEditors.RadioGroup;
            outputItemsRadio.SelectedIndexChanged += new EventHandler(SelectedOutputItemsChanged);
            // Called once directly so the Excel choice matches the current output selection before
            // any change event fires.
            SelectedOutputItemsChanged(null, null);
        }

        /// <summary>
        /// Clears the container, then adds only values that differ from the handler, so an
        /// unchanged page yields an empty container. Both boxes are parsed with int.Parse, which
        /// throws on text that is not an integer.
        /// </summary>
        public void SaveState(System.Collections.Generic.IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");
            stateContainer.Clear();

            if (int.Parse(_textHeight.Text, System.Globalization.CultureInfo.InvariantCulture) != _handler.ChartImageHeight)
            {
                SaveState(stateContainer, States.ChartHeight, int.Parse(_textHeight.Text, System.Globalization.CultureInfo.InvariantCulture));
            }
            if (int.Parse(_textWidth.Text, System.Globalization.CultureInfo.InvariantCulture) != _handler.ChartImageWidth)
            {
                SaveState(stateContainer, States.ChartWidth, int.Parse(_textWidth.Text, System.Globalization.CultureInfo.InvariantCulture));
            }

            if (ExcelEmbeddedChart != _handler.ExcelEmbeddedChart)
            {
                SaveState(stateContainer, States.ExcelEmbedded, ExcelEmbeddedChart);
            }
        }


        /// <summary>
        /// True when the embedded item (index 1) is selected; any other index, including -1 for no
        /// selection, reads as false.
        /// </summary>
        public bool ExcelEmbeddedChart
        {
            get { return _radExcelCharts.SelectedIndex == 1; }
            set { _radExcelCharts.SelectedIndex = value ? 1 : 0; }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the editors and the error provider only when called from Dispose. When called
        /// from the finalizer, only the flag is set, since other managed objects may already have
        /// been finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed_)
            {
                this.disposed_ = true;
                if (disposing)
                {
                    if (_errors != null)
                    {
                        _errors.Dispose();
                        _errors = null;
                    }

                    if (_textHeight != null)
                    {
                        _textHeight.Dispose();
                        _textHeight = null;
                    }

                    if (_textWidth != null)
                    {
                        _textWidth.Dispose();
                        _textWidth = null;
                    }

                    if (_radExcelCharts != null)
                    {
                        _radExcelCharts.Dispose();
                        _radExcelCharts = null;
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses finalization because Dispose(true) has already released everything this
        /// object holds.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Destructor
		~ExportChartGroup()
		{
			Dispose(false);
		}
        #endregion //Destructor
    }
}
