/*
 * Builds and persists three export paths: an HTML stylesheet, a PowerPoint template and an HTML
 * temporary folder. RenderGroup fills each text box from the handler and places it in a
 * fixed-height panel beside its browse button. The browse handlers put a chosen path in the box
 * only after the handler's ValidateFileLocation accepts it; otherwise they restore the handler's
 * value. SaveState collects, under the States names, only paths whose text differs from the
 * handler; CanCommit checks every box with ValidateFileLocation and reports one message per
 * failing path; Commit writes the stored strings back to the handler. SaveState reads the boxes,
 * so RenderGroup must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;
using DevExpress.XtraLayout;

using ETR = DORVERIO.Developer.Common.ETextResource; 

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class ExportFilePathsGroup : PreferencesGroupBase, DORVERIO.ApplicationFramework.Common.IPreferenceGroup, IDisposable
    {
        #region Private Members


        /// <summary>
        /// Supplies the current paths and ValidateFileLocation, which every browse handler and
        /// CanCommit consult.
        /// </summary>
        private IExportPreferencePageHandler _handler;
        private DevExpress.XtraEditors.TextEdit _textHtmlPath;
        private DevExpress.XtraEditors.TextEdit _textPowerPointPath;
        private DevExpress.XtraEditors.SimpleButton _btnBrowseHtml;
        private DevExpress.XtraEditors.SimpleButton _btnBrowsePowerPoint;
        private DevExpress.XtraEditors.TextEdit _textHtmlTempPath;
        private DevExpress.XtraEditors.SimpleButton _btnBrowseHtmlTemp;
        /// <summary>
        /// Set on the first Dispose call so that later calls and the finalizer do nothing.
        /// </summary>
        private bool disposed_ = false;

        /// <summary>
        /// Keys for the state dictionary, taken from ToString of each member and shared by
        /// SaveState and Commit.
        /// </summary>
        private enum States
        {
            Html
            , PowerPoint
            , HtmlTemp
        }
        #endregion //Private Members

        public ExportFilePathsGroup(IExportPreferencePageHandler handler)
        {
            _handler = handler;
            // The Id is a constant, so every instance of this group reports the same identifier.
            this.Id = new Guid("{12944F0C-EBB9-4B6B-AFFC-E7B7A2BF244E}");
        }

        private void AddHtmlPath(LayoutControlGroup groupControl)
        {
            // Releases the editor from an earlier render before creating a new one.
            if (_textHtmlPath != null)
                _textHtmlPath.Dispose();

            _textHtmlPath = new DevExpress.XtraEditors.TextEdit();
            _textHtmlPath.StyleController = groupControl.Owner as DevExpress.XtraEditors.IStyleController;
            _textHtmlPath.Text = _handler.HtmlOutputStyleSheet;
            // The box is read-only and the browse button below is hidden, so this group shows the
            // stylesheet path without offering a way to change it.
            _textHtmlPath.ReadOnly = true;

            _btnBrowseHtml = new DevExpress.XtraEditors.SimpleButton();

            // The panel holds the box and its button so the pair occupies a single layout item.
            System.Windows.Forms.Panel pnlWrapper = new System.Windows.Forms.Panel();
            try
            {
                pnlWrapper.AutoSize = false;
                // Minimum and maximum height both equal the text box height, so the panel stays
                // one line tall; a width of 0 in these sizes leaves the width unconstrained.
                pnlWrapper.MaximumSize = new System.Drawing.Size(0, _textHtmlPath.Height);
                pnlWrapper.MinimumSize = new System.Drawing.Size(0, _textHtmlPath.Height);
                pnlWrapper.Controls.Add(_btnBrowseHtml);
                // The button is docked right at a fixed 100 pixels, and the text box fills
                // whatever remains.
                _btnBrowseHtml.Dock = System.Windows.Forms.DockStyle.Right;
                _btnBrowseHtml.Width = 100;
                _btnBrowseHtml.Visible = false;

                pnlWrapper.Controls.Add(_textHtmlPath);
                _textHtmlPath.Dock = DockStyle.Fill;
                // Docking is laid out from the back of the z-order forward. Bringing the
                // fill-docked box to the front lets the right-docked button take its strip first,
                // and the box then fills the rest.
                _textHtmlPath.BringToFront();

                _btnBrowseHtml.Text = ResourceService.GetLabelText(ETR.Browse);
                _btnBrowseHtml.Click += new EventHandler(_btnBrowseHtml_Click);

                LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETR.HTML_stylesheet_ColFmtDebug), pnlWrapper);
                // Once AddItem has the panel, the layout owns it, and nulling the local stops the
                // finally block from disposing it. The finally block therefore disposes the panel
                // only when an earlier step threw.
                pnlWrapper = null;
                item.TextLocation = DevExpress.Utils.Locations.Top;
            }
            finally
            {
                if (pnlWrapper != null)
                    pnlWrapper.Dispose();
            }
        }

        /// <summary>
        /// Same row layout as the stylesheet, but the box is editable and the button is visible.
        /// </summary>
        private void AddPowerPointPath(LayoutControlGroup groupControl)
        {
            if (_textPowerPointPath != null)
                _textPowerPointPath.Dispose();

            _textPowerPointPath = new DevExpress.XtraEditors.TextEdit();
            _textPowerPointPath.StyleController = groupControl.Owner as DevExpress.XtraEditors.IStyleController;
            _textPowerPointPath.Text = _handler.PowerPointOutputTemplate;

            _btnBrowsePowerPoint = new DevExpress.XtraEditors.SimpleButton();

            System.Windows.Forms.Panel pnlWrapper = new System.Windows.Forms.Panel();
            try
            {
                pnlWrapper.MaximumSize = new System.Drawing.Size(0, _textPowerPointPath.Height);
                pnlWrapper.MinimumSize = new System.Drawing.Size(0, _textPowerPointPath.Height);
                pnlWrapper.Controls.Add(_btnBrowsePowerPoint);
                _btnBrowsePowerPoint.Dock = System.Windows.Forms.DockStyle.Right;
                _btnBrowsePowerPoint.Width = 100;
                pnlWrapper.Controls.Add(_textPowerPointPath);
                _textPowerPointPath.Dock = DockStyle.Fill;
                _textPowerPointPath.BringToFront();

                _btnBrowsePowerPoint.Text = ResourceService.GetLabelText(ETR.Browse);
                _btnBrowsePowerPoint.Click += new EventHandler(_btnBrowsePowerPoint_Click);

                LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETR.PowerPoint_Template), pnlWrapper);
                pnlWrapper = null;
                item.TextLocation = DevExpress.Utils.Locations.Top;
            }
            finally
            {
                if (pnlWrapper != null)
                    pnlWrapper.Dispose();
            }
        }

        /// <summary>
        /// Same row layout again for the temporary folder, with a folder-selection button in place
        /// of a file browser.
        /// </summary>
        private void AddHtmlTempPath(LayoutControlGroup groupControl)
        {
            if (_textHtmlTempPath != null)
                _textHtmlTempPath.Dispose();

            _textHtmlTempPath = new DevExpress.XtraEditors.TextEdit();
            _textHtmlTempPath.StyleController = groupControl.Owner as DevExpress.XtraEditors.IStyleController;
            _textHtmlTempPath.Text = _handler.HtmlTempFolder;

            _btnBrowseHtmlTemp = new DevExpress.XtraEditors.SimpleButton();

            System.Windows.Forms.Panel pnlWrapper = new System.Windows.Forms.Panel();
            try
            {
                pnlWrapper.MaximumSize = new System.Drawing.Size(0, _textHtmlTempPath.Height);
                pnlWrapper.MinimumSize = new System.Drawing.Size(0, _textHtmlTempPath.Height);
                pnlWrapper.Controls.Add(_btnBrowseHtmlTemp);
                _btnBrowseHtmlTemp.Dock = System.Windows.Forms.DockStyle.Right;
                _btnBrowseHtmlTemp.Width = 100;
                pnlWrapper.Controls.Add(_textHtmlTempPath);
                _textHtmlTempPath.Dock = DockStyle.Fill;
                _textHtmlTempPath.BringToFront();

                _btnBrowseHtmlTemp.Text = ResourceService.GetLabelText(ETR.SelectFolder);
                _btnBrowseHtmlTemp.Click += new EventHandler(_btnBrowseHtmlTemp_Click);

                LayoutControlItem item = groupControl.AddItem("Html Temp Folder:", pnlWrapper);
                pnlWrapper = null;
                item.TextLocation = DevExpress.Utils.Locations.Top;
            }
            finally
            {
                if (pnlWrapper != null)
                    pnlWrapper.Dispose();
            }
        }


        /// <summary>
        /// Lets the user pick a .css file. A file rejected by ValidateFileLocation triggers an
        /// error popup, puts the handler's stored stylesheet back in the box and focuses it.
        /// Cancelling the dialog leaves the box as it was.
        /// </summary>
        private void _btnBrowseHtml_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.Filter = "Html Stylesheet (*.css)|*.css";
                dlg.Title = "Open File";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!_handler.ValidateFileLocation(dlg.FileName))
                    {
                        PopupService.Instance.PopupErrorOk("Please specify a different path", "Invalid Path");

                        _textHtmlPath.Text = _handler.HtmlOutputStyleSheet;
                        _textHtmlPath.Focus();
                    }
                    else
                    {
                        _textHtmlPath.Text = dlg.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for a .pot template, restoring the handler's PowerPointOutputTemplate when the
        /// choice is rejected.
        /// </summary>
        private void _btnBrowsePowerPoint_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.Filter = "PowerPoint Template (*.pot)|*.pot";
                dlg.Title = "Open File";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!_handler.ValidateFileLocation(dlg.FileName))
                    {
                        PopupService.Instance.PopupErrorOk("Please specify a different path", "Invalid Path");

                        _textPowerPointPath.Text = _handler.PowerPointOutputTemplate;
                        _textPowerPointPath.Focus();
                    }
                    else
                    {
                        _textPowerPointPath.Text = dlg.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Folder variant: the dialog opens at the folder currently in the box, and the chosen
        /// folder goes through the same ValidateFileLocation check.
        /// </summary>
        private void _btnBrowseHtmlTemp_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.Description = ResourceService.GetLabelText(ETR.Browse);
                dlg.SelectedPath = _textHtmlTempPath.Text;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!_handler.ValidateFileLocation(dlg.SelectedPath))
                    {
                        PopupService.Instance.PopupErrorOk("Please specify a different path", "Invalid Path");

                        _textHtmlTempPath.Text = _handler.HtmlTempFolder;
                        _textHtmlTempPath.Focus();
                    }
                    else
                    {
                        _textHtmlTempPath.Text = dlg.SelectedPath;
                    }
                }
            }
        }

        #region IPreferenceGroup Members

        public string Caption
        {
            get { return ResourceService.GetLabelText(ETR.FilePaths); }
        }

        /// <summary>
        /// Copies each path present in savedState to the handler; missing keys leave those settings
        /// unchanged. Entries are cast to string.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null) throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.Html.ToString()))
            {
                _handler.HtmlOutputStyleSheet = (string)savedState[States.Html.ToString()];
            }

            if (savedState.ContainsKey(States.PowerPoint.ToString()))
            {
                _handler.PowerPointOutputTemplate = (string)savedState[States.PowerPoint.ToString()];
            }

            if (savedState.ContainsKey(States.HtmlTemp.ToString()))
            {
                _handler.HtmlTempFolder = (string)savedState[States.HtmlTemp.ToString()];
            }
        }

        #endregion

        /// <summary>
        /// Creates the three rows in display order, after applying the main form's font to the
        /// group when one has been set.
        /// </summary>
        public void RenderGroup(DevExpress.XtraLayout.LayoutControlGroup groupControl)
        {
            if (groupControl == null) throw new ArgumentNullException("groupControl");
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            AddHtmlPath(groupControl);

            AddPowerPointPath(groupControl);

            AddHtmlTempPath(groupControl);
        }

        /// <summary>
        /// Clears the container, then records each box whose text differs from the handler's value
        /// by ordinal string comparison, so untouched paths produce no entry. The path check itself
        /// is left to CanCommit.
        /// </summary>
        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");
            stateContainer.Clear();

            if (_textHtmlPath.Text != _handler.HtmlOutputStyleSheet)
            {
                SaveState(stateContainer, States.Html, _textHtmlPath.Text);
            }

            if (_textPowerPointPath.Text != _handler.PowerPointOutputTemplate)
            {
                SaveState(stateContainer, States.PowerPoint, _textPowerPointPath.Text);
            }

            if (_textHtmlTempPath.Text != _handler.HtmlTempFolder)
            {
                SaveState(stateContainer, States.HtmlTemp, _textHtmlTempPath.Text);
            }
        }

        #region Group Commit Events

        /// <summary>
        /// Validates the current text of all three boxes rather than the values in savedState,
        /// calling ValidatePathControl for each so every failing path gets its own message. When
        /// nothing fails, errors stays null and true is returned. Otherwise errors holds the
        /// messages in the order stylesheet, template, temp folder.
        /// </summary>
        public override bool CanCommit(IDictionary<string, object> savedState, out IEnumerable<string> errors)
        {
            bool passed = true;
            List<string> errorList = new List<string>();
            errors = null;

            ValidatePathControl(_textHtmlPath, errorList, ResourceService.GetLabelText(ETR.HTML_stylesheet_ColFmtDebug));
            ValidatePathControl(_textPowerPointPath, errorList, ResourceService.GetLabelText(ETR.PowerPoint_Template));
            ValidatePathControl(_textHtmlTempPath, errorList, "Html Temp Path:");

            if (errorList.Count > 0)
            {
                errors = errorList;
                passed = false;
            }
            else
            {
                passed = true;
            }

            return passed;
        }

        /// <summary>
        /// A null control counts as passing, so nothing is added before RenderGroup or after
        /// Dispose. A failing control is focused and its text selected; with several failures,
        /// focus ends on the last one checked.
        /// </summary>
        private bool ValidatePathControl(DevExpress.XtraEditors.TextEdit pathControl, List<string> errorList, string name)
        {
            bool pass = true;

            if (pathControl != null)
            {
                if (!_handler.ValidateFileLocation(pathControl.Text))
                {
                    pathControl.Focus();
                    pathControl.SelectAll();
                    // The message is the field name followed by a fixed sentence, so each entry
                    // names the path it refers to.
                    errorList.Add(name + " The path specified is invalid and will not be used");
                    pass = false;
                }
            }

            return pass;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the three text boxes and three buttons only when called from Dispose; when
        /// called from the finalizer, only the flag is set.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed_)
            {
                this.disposed_ = true;
                if (disposing)
                {
                    if (_textHtmlPath != null)
                    {
                        _textHtmlPath.Dispose();
                        _textHtmlPath = null;
                    }

                    if (_textPowerPointPath != null)
                    {
                        _textPowerPointPath.Dispose();
                        _textPowerPointPath = null;
                    }

                    if (_textHtmlTempPath != null)
                    {
                        _textHtmlTempPath.Dispose();
                        _textHtmlTempPath = null;
                    }

                    if (_btnBrowseHtml != null)
                    {
                        _btnBrowseHtml.Dispose();
                        _btnBrowseHtml = null;
                    }

                    if (_btnBrowsePowerPoint != null)
                    {
                        _btnBrowsePowerPoint.Dispose();
                        _btnBrowsePowerPoint = null;
                    }

                    if (_btnBrowseHtmlTemp != null)
                    {
                        _btnBrowseHtmlTemp.Dispose();
                        _btnBrowseHtmlTemp = null;
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses finalization because Dispose(true) has already released the controls held in
        /// fields.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Destructor
		~ExportFilePathsGroup()
		{
			Dispose(false);
		}
        #endregion //Destructor
    }
}
