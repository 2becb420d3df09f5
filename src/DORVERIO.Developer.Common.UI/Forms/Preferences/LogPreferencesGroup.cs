/*
 * Builds the Log preferences panel and moves its settings between the UI and an
 * ILogPreferencesHandler. RenderGroup adds three check boxes and a log-level spin edit, each
 * seeded from the handler. The spin edit is validated when focus leaves it, and an ErrorProvider
 * shows the message. SaveState stores into a dictionary only the values that differ from the
 * handler, keyed by the States names, and Commit copies those entries back. RenderGroup must run
 * before SaveState, because the editors are created only there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    internal class LogPreferencesGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
    {
        /// <summary>
        /// Member names are the dictionary keys; ErrorLines maps to the handler's ShowScriptLines
        /// and Typology to its ShowPrint.
        /// </summary>
        private enum States
		{
			PopupErrors,
            LogLevel,
            ErrorLines,
            Typology
        }

        private CheckEdit _checkEditPopupErrors;
        private SpinEdit _spinEditLogLevel;
        private CheckEdit _checkEditErrorLines;
        private CheckEdit _checkEditShowTypology;

        private readonly ILogPreferencesHandler _handler;

        /// <summary>
        /// Created together with the group and released in Dispose; it shows the log-level
        /// validation message next to the spin edit.
        /// </summary>
        private ErrorProvider _errors = new ErrorProvider();

		public LogPreferencesGroup(ILogPreferencesHandler handler)
        {
            _handler = handler;

            Id = new Guid("{66A396F1-340A-4FD1-AAF8-7A35D5A3440E}");
        }

        /// <summary>
        /// Disposes a check box left from an earlier RenderGroup before creating a new one. Text is
        /// emptied because the layout item supplies the label.
        /// </summary>
        private void AddPopupErrors(LayoutControlGroup groupControl)
        {
            if( _checkEditPopupErrors != null )
            {
                _checkEditPopupErrors.Dispose();
            }

            _checkEditPopupErrors = new CheckEdit();
            _checkEditPopupErrors.TabIndex = 0;
            _checkEditPopupErrors.Checked  = _handler.PopupErrors;
            _checkEditPopupErrors.Text     = string.Empty;
            _checkEditPopupErrors.StyleController = groupControl.Owner as IStyleController;

            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.PopupErrors), _checkEditPopupErrors );
            item.TextLocation = Locations.Left;
        }

        private void AddLogLevel(LayoutControlGroup groupControl)
        {
            groupControl.DefaultLayoutType = LayoutType.Horizontal;
            _spinEditLogLevel = new SpinEdit();
            _spinEditLogLevel.StyleController = groupControl.Owner as IStyleController;
            _spinEditLogLevel.Value = _handler.LogLevel;

            _spinEditLogLevel.Properties.AllowNullInput     = DefaultBoolean.False;
            _spinEditLogLevel.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            _spinEditLogLevel.Properties.IsFloatValue       = false;
            // Spin range is 0 through 999, built with decimal(lo, mid, hi, flags). The Validating
            // handler narrows the accepted values to 0 through 9.
            _spinEditLogLevel.Properties.MaxValue           = new decimal(new int[] { 999, 0, 0, 0 });
            _spinEditLogLevel.Properties.MinValue           = new decimal(new int[] { 0, 0, 0, 0 });

            // Setting the minimum and maximum size to the same 60-pixel width fixes the editor's
            // width while keeping its default height.
            _spinEditLogLevel.MinimumSize                   = new System.Drawing.Size(60, _spinEditLogLevel.Height);
            _spinEditLogLevel.MaximumSize                   = new System.Drawing.Size(60, _spinEditLogLevel.Height);
            
            _spinEditLogLevel.Validating += _spinEditLogLevel_Validating;

            LayoutControlItem item = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.LogLevel ), _spinEditLogLevel );
            item.TextLocation = Locations.Left;
        }

        private void AddScriptLines(LayoutControlGroup groupControl)
        {
            if( _checkEditErrorLines != null )
            {
                _checkEditErrorLines.Dispose();
            }

            _checkEditErrorLines = new CheckEdit();
            _checkEditErrorLines.TabIndex = 0;
            _checkEditErrorLines.Checked  = _handler.ShowScriptLines;
            _checkEditErrorLines.Text     = string.Empty;
            _checkEditErrorLines.StyleController = groupControl.Owner as IStyleController;

            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ScriptLines), _checkEditErrorLines );
            item.TextLocation = Locations.Left;
            // HideToCustomization moves the item out of the visible layout into the customization
            // list. Its check box is still created, seeded and read by SaveState and Commit.
            item.HideToCustomization();
        }

        private void AddTypology(LayoutControlGroup groupControl)
        {
            if (_checkEditShowTypology != null)
            {
                _checkEditShowTypology.Dispose();
            }

            _checkEditShowTypology = new CheckEdit();
            _checkEditShowTypology.TabIndex = 0;
            _checkEditShowTypology.Checked = _handler.ShowPrint;
            _checkEditShowTypology.Text = string.Empty;
            _checkEditShowTypology.StyleController = groupControl.Owner as IStyleController;

            LayoutControlItem item = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.ShowTypologyPrint), _checkEditShowTypology);
            item.TextLocation = Locations.Left;
        }

		#region IPreferencesPage Members

        public string Caption
		{
            get { return "Log"; }
		}		

        /// <summary>
        /// Applies only the keys that are present. The bool and int unboxing casts match the types
        /// SaveState stored.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null) throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.PopupErrors.ToString()))
            {
                _handler.PopupErrors = (bool)savedState[States.PopupErrors.ToString()];
            }

            if (savedState.ContainsKey(States.LogLevel.ToString()))
            {
                _handler.LogLevel = (int)savedState[States.LogLevel.ToString()];
            }

            if (savedState.ContainsKey(States.ErrorLines.ToString()))
            {
                _handler.ShowScriptLines = (bool)savedState[States.ErrorLines.ToString()];
            }

            if (savedState.ContainsKey(States.Typology.ToString()))
            {
                _handler.ShowPrint = (bool)savedState[States.Typology.ToString()];
            }
        }

        /// <summary>
        /// Throws on null. Uses the main form's font for the caption when one is set, then adds
        /// popup errors, log level, script lines and typology in that order under a horizontal
        /// default layout.
        /// </summary>
        public void RenderGroup(LayoutControlGroup groupControl)
		{            
            if (groupControl == null) throw new ArgumentNullException("groupControl");

            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }
            
            groupControl.DefaultLayoutType        = LayoutType.Horizontal;

            AddPopupErrors(groupControl);
            AddLogLevel(groupControl);
            AddScriptLines(groupControl);
            AddTypology(groupControl);
        }

		/// <summary>
		/// Clears the container first, then stores only changed values. Log level is compared and
		/// stored as int: 5 in the spin edit with handler level 3 stores "LogLevel" = 5, while
		/// equal values store nothing.
		/// </summary>
		public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");

            stateContainer.Clear();

            if( _checkEditPopupErrors.Checked != _handler.PopupErrors )
			{
                SaveState(stateContainer, States.PopupErrors, _checkEditPopupErrors.Checked );
			}

            if ((int) _spinEditLogLevel.Value != _handler.LogLevel)
            {
                SaveState(stateContainer, States.LogLevel, (int) _spinEditLogLevel.Value);
            }
            
            if (_checkEditErrorLines.Checked != _handler.ShowScriptLines)
            {
                SaveState(stateContainer, States.ErrorLines, _checkEditErrorLines.Checked );
            }
            
            if (_checkEditShowTypology.Checked != _handler.ShowPrint)
            {
                SaveState(stateContainer, States.Typology, _checkEditShowTypology.Checked);
            }
		}
		#endregion

        #region Event Handler
        /// <summary>
        /// Returns true, meaning cancel, when the invariant-parsed spin value is above 9 or below
        /// 0, and sets the error text on ctrl. For example, 12 gives the error and true, and 4
        /// gives false. A null ctrl skips the check and returns false.
        /// </summary>
        private bool ValidateLogLevel(Control ctrl, SpinEdit spinBox)
        {
            bool cancel = false;
            string error = "Valid values are 0-9";

            if (ctrl != null)
            {
                if (int.Parse(spinBox.EditValue.ToString(), CultureInfo.InvariantCulture) > 9 ||
                    int.Parse(spinBox.EditValue.ToString(), CultureInfo.InvariantCulture) < 0)
                {
                    _errors.SetError(ctrl, error);
                    cancel = true;
                }
                else
                {
                    cancel = false;
                }
            }

            return cancel;
        }

        /// <summary>
        /// Clears any earlier error first, so a corrected value removes the message. Setting
        /// e.Cancel keeps focus in the spin edit until the value passes.
        /// </summary>
        private void _spinEditLogLevel_Validating(object sender, CancelEventArgs e)
        {
            _errors.Clear();
            e.Cancel = ValidateLogLevel(sender as Control, _spinEditLogLevel);
        }
        #endregion

        #region IDisposable
        private bool disposed_;

        /// <summary>
        /// Same single-run pattern as the general group. On the disposing path it also releases the
        /// ErrorProvider; from the finalizer it only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if( !disposed_ )
            {
                disposed_ = true; //Call this only once

                if( disposing )
                {
                    //Dispose managed resources
                    if (_checkEditPopupErrors != null)
                    {
                        _checkEditPopupErrors.Dispose();
                        _checkEditPopupErrors = null;
                    }

                    if (_spinEditLogLevel != null)
                    {
                        _spinEditLogLevel.Dispose();
                        _spinEditLogLevel = null;
                    }

                    if (_checkEditErrorLines != null)
                    {
                        _checkEditErrorLines.Dispose();
                        _checkEditErrorLines = null;
                    }

                    if (_checkEditShowTypology != null)
                    {
                        _checkEditShowTypology.Dispose();
                        _checkEditShowTypology = null;
                    }

                    if (_errors != null)
                    {
                        _errors.Dispose();
                        _errors = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose( true );

            //Tell the GC not to call the Finalize because we've already disposed this class.
            GC.SuppressFinalize( this );
        }

        ~LogPreferencesGroup()
        {            
            Dispose( false );
        }
        #endregion
    }
}
