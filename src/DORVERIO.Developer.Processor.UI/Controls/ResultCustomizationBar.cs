/*
 * Draws a strip docked to the top, holding a display-type combo box and buttons, and hands every
 * decision to an IResultCustomizationBarHandler, which it registers itself with as the view. On
 * Load, Initialize prepares the handler, applies resource labels, fills the combo from the
 * handler's list and selects the current chart type. A selection change toggles the Customize
 * Display button and passes the item to the handler. The buttons open the handler's dialogs, and
 * the hidden Close button runs a delete command.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Processor.UI.Interfaces.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVERIO.Developer.Processor.UI.Controls
{
    public class ResultCustomizationBar : DevExpress.XtraEditors.XtraUserControl, IResultCustomizationBarView
    {
        /// <summary>
        /// Set once in the constructor; the handler also receives this control as its View, so each
        /// holds a reference to the other.
        /// </summary>
        private readonly IResultCustomizationBarHandler _handler;

        private DevExpress.XtraEditors.SimpleButton simpleButtonGeneralSettings;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCustomizeDisplay;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDisplayType;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;

        /// <summary>
        /// Sets the font on this bar and on all its child controls.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                // Auto-scaling is removed first, then the base font is set and passed on to the
                // child controls through SetChildFonts.
                DORVERIOUserControl.RemoveAutoScale(this);
                base.Font = value;
                DORVERIOUserControl.SetChildFonts(this, value);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public ResultCustomizationBar(IResultCustomizationBarHandler handler)
        {
            // A null handler is rejected before InitializeComponent, so no child controls are
            // built; View is assigned only after the controls exist.
            if (handler == null) throw new ArgumentNullException("handler");

            InitializeComponent();
            _handler = handler;
            _handler.View = this;
            this.Dock = DockStyle.Top;
        }

        #endregion

        #region Public

        public void Initialize()
        {
            // The handler is initialized first because its DisplayTypeList and
            // CurrentlySelectedChartType are read right after.
            _handler.Initialize();
            DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.ResourceHelper.SetLabels(Controls);

            // Items are appended, so each further call to Initialize adds the whole list again.
            comboBoxEditDisplayType.Properties.Items.AddRange(_handler.DisplayTypeList);
            if (_handler.CurrentlySelectedChartType != null)
            {
                // Setting SelectedItem raises SelectedIndexChanged, so the handler's
                // ChangeDisplayType runs with this item; a null type leaves the combo at its empty
                // start value.
                comboBoxEditDisplayType.SelectedItem = _handler.CurrentlySelectedChartType;
            }
        }

        public void UpdateDisplayType()
        {
            // Brings the combo back in line with the handler's current type; a null type keeps the
            // previous selection.
            if (_handler.CurrentlySelectedChartType != null)
            {
                comboBoxEditDisplayType.SelectedItem = _handler.CurrentlySelectedChartType;
            }
        }

        #endregion

        #region Event Handlers

        private void ResultCustomisationBar_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void comboBoxEditDisplayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringTagItem<EChartType> item = comboBoxEditDisplayType.SelectedItem as StringTagItem<EChartType>;
            // Customize Display is offered only for chart-type items; any other item type, or no
            // selection, hides the button.
            if (item == null)
            {
                this.simpleButtonCustomizeDisplay.Visible = false;
            }
            else
            {
                this.simpleButtonCustomizeDisplay.Visible = true;
            }

            // The handler hears of every change, including a null selection.
            _handler.ChangeDisplayType(comboBoxEditDisplayType.SelectedItem);
        }

        private void simpleButtonCustomizeDisplay_Click(object sender, EventArgs e)
        {
            _handler.ShowCustomizeDisplayDialog(comboBoxEditDisplayType.SelectedItem);
        }

        private void simpleButtonGeneralSettings_Click(object sender, EventArgs e)
        {
            _handler.ShowCustomizeGeneralSettingsDialog();
        }

        private void simpleButtonSelectTemplate_Click(object sender, EventArgs e)
        {
            _handler.ShowSelectTemplateDialog();
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            // A new DeleteCommandHandler is created on each click and run with an empty argument
            // array; the button starts hidden.
            DeleteCommandHandler handler = new DeleteCommandHandler();
            handler.Execute(new object[0]);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonGeneralSettings = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCustomizeDisplay = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditDisplayType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplayType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonGeneralSettings
            // 
            this.simpleButtonGeneralSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonGeneralSettings.Appearance.Options.UseTextOptions = true;
            this.simpleButtonGeneralSettings.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.simpleButtonGeneralSettings.Location = new System.Drawing.Point(301, 7);
            this.simpleButtonGeneralSettings.Name = "simpleButtonGeneralSettings";
            this.simpleButtonGeneralSettings.Size = new System.Drawing.Size(125, 20);
            this.simpleButtonGeneralSettings.TabIndex = 18;
            this.simpleButtonGeneralSettings.Tag = "ETextResource.GeneralSettingsEllipses";
            this.simpleButtonGeneralSettings.Text = "General Settings ...";
            this.simpleButtonGeneralSettings.Click += new System.EventHandler(this.simpleButtonGeneralSettings_Click);
            // 
            // simpleButtonCustomizeDisplay
            // 
            this.simpleButtonCustomizeDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonCustomizeDisplay.Appearance.Options.UseTextOptions = true;
            this.simpleButtonCustomizeDisplay.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.simpleButtonCustomizeDisplay.Location = new System.Drawing.Point(170, 7);
            this.simpleButtonCustomizeDisplay.Name = "simpleButtonCustomizeDisplay";
            this.simpleButtonCustomizeDisplay.Size = new System.Drawing.Size(125, 20);
            this.simpleButtonCustomizeDisplay.TabIndex = 16;
            this.simpleButtonCustomizeDisplay.Tag = "ETextResource.CustomizeDisplayEllipses";
            this.simpleButtonCustomizeDisplay.Text = "Customize Display...";
            this.simpleButtonCustomizeDisplay.Click += new System.EventHandler(this.simpleButtonCustomizeDisplay_Click);
            // 
            // comboBoxEditDisplayType
            // 
            this.comboBoxEditDisplayType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxEditDisplayType.EditValue = "";
            this.comboBoxEditDisplayType.Location = new System.Drawing.Point(8, 7);
            this.comboBoxEditDisplayType.Name = "comboBoxEditDisplayType";
            this.comboBoxEditDisplayType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDisplayType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDisplayType.Size = new System.Drawing.Size(156, 20);
            this.comboBoxEditDisplayType.TabIndex = 15;
            this.comboBoxEditDisplayType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditDisplayType_SelectedIndexChanged);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.Location = new System.Drawing.Point(650, 7);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(80, 20);
            this.simpleButtonClose.TabIndex = 19;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Visible = false;
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // ResultCustomizationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonGeneralSettings);
            this.Controls.Add(this.simpleButtonCustomizeDisplay);
            this.Controls.Add(this.comboBoxEditDisplayType);
            this.Name = "ResultCustomizationBar";
            this.Size = new System.Drawing.Size(741, 35);
            this.Load += new System.EventHandler(this.ResultCustomisationBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplayType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region IResultCustomisationBarView

        bool IResultCustomizationBarView.Visible
        {
            // The view interface's Visible maps straight onto the control's own visibility.
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

    }
}
