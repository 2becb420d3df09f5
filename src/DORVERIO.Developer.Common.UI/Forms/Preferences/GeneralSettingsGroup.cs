/*
 * Builds the General preferences panel and moves its values between the UI and an
 * IGeneralPreferencesHandler. RenderGroup creates spin edits for undo depth and recent-file count,
 * a language combo, a dock-mode combo and a footer text box, each seeded from the handler.
 * SaveState then records into a dictionary only the values that differ from the handler, keyed by
 * the States names. Commit writes those entries back to the handler. The editors exist only after
 * RenderGroup has run, so it must precede SaveState, and Dispose releases the controls it created.
 */
using System;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
	public class GeneralSettingsGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
	{
        /// <summary>
        /// Member names become the dictionary keys through PreferencesGroupBase.SaveState, so
        /// SaveState and Commit must use the same member for a given setting.
        /// </summary>
        private enum States
		{
			MaximumUndoActions,
            RecentlyOpenedFiles,
            DefaultApplication,
            Language,
            Dockmode,
            Footer
		}

        private readonly IGeneralPreferencesHandler _handler;

        /// <summary>
        /// The editor fields are created in RenderGroup and its Add helpers; they are null before
        /// that and again after Dispose.
        /// </summary>
        private SpinEdit _numMaxUndo;
        private SpinEdit _recentlyOpenedFiles;
		private ComboBoxEdit _comboLanguageMode;
        private ComboBoxEdit _comboDockMode;
        private TextEdit _textboxFooter;

        /// <summary>
        /// Keeps the handler for seeding and committing values, and gives the group a fixed Id
        /// instead of the base default.
        /// </summary>
        public GeneralSettingsGroup(IGeneralPreferencesHandler handler)
		{
            _handler = handler;
			Id = new Guid("{B2B7206E-C492-495D-8171-D26F6F9C51FA}");
		}

        private void AddDockModes(LayoutControlGroup groupControl)
		{
            // The combo holds two DockModeEntry items, and SetDockMode selects the handler's
            // current mode by comparing DockMode values.
            _comboDockMode = new ComboBoxEdit();			
			
            _comboDockMode.TabIndex = 1;
            // HideTextEditor turns the combo into a pick list, so the user chooses an entry
            // instead of typing text.
            _comboDockMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            _comboDockMode.StyleController = groupControl.Owner as IStyleController;
            _comboDockMode.Properties.Items.AddRange(new object[] { new DockModeEntry(DockMode.VS2005), new DockModeEntry(DockMode.Standard) });

            LayoutControlItem dockModeItem = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.Dockmode ), _comboDockMode );
            dockModeItem.TextLocation = Locations.Left;
		    SetDockMode( _handler.CurrentDockMode );

            _comboDockMode.SelectedItem = GetDefaultDockMode( _handler.CurrentDockMode );
		}

        private void AddRecentlyOpened(LayoutControlGroup groupControl)
		{
            // Switches the group's default layout to horizontal after RenderGroup set it to
            // vertical; this affects how this AddItem call and the following ones place their
            // items.
            groupControl.DefaultLayoutType = LayoutType.Horizontal;
            _recentlyOpenedFiles = new SpinEdit();
            _recentlyOpenedFiles.StyleController = groupControl.Owner as IStyleController;
            _recentlyOpenedFiles.Value = _handler.NumberRecentlyOpened;
            
            _recentlyOpenedFiles.BackgroundImage = null;
            _recentlyOpenedFiles.Properties.AccessibleDescription = null;
            _recentlyOpenedFiles.Properties.AccessibleName = null;
            // Null input is disallowed and IsFloatValue is false, so Value holds a whole number
            // that SaveState can cast to int.
            _recentlyOpenedFiles.Properties.AllowNullInput = DefaultBoolean.False;
            _recentlyOpenedFiles.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            _recentlyOpenedFiles.Properties.IsFloatValue = false;
            // decimal(int[]) takes the low, middle and high 32-bit words plus a flags word;
            // {999,0,0,0} is 999 with scale 0 and {1,0,0,0} is 1, so the count is limited to 1
            // through 999.
            _recentlyOpenedFiles.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            _recentlyOpenedFiles.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});

            LayoutControlItem numitem = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.RecentlyOpenedFiles ), _recentlyOpenedFiles );
            numitem.TextLocation = Locations.Left;
		}

        private void AddLanguages(LayoutControlGroup groupControl)
		{
            _comboLanguageMode = new ComboBoxEdit();
            _comboLanguageMode.TabIndex = 1;
            
            _comboLanguageMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            _comboLanguageMode.StyleController = groupControl.Owner as IStyleController;

            LayoutControlItem languageItem = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.Language ), _comboLanguageMode );
            languageItem.TextLocation = Locations.Left;

            // The items are filled before the current language is selected, because
            // SetCurrentLanguage assigns SelectedItem from an entry built from the handler's
            // language string.
            SetSupportedLanguages( _handler.AvailableLanguages );
		    SetCurrentLanguage( _handler.CurrentLanguage );
        }

        private void AddFooterText( LayoutControlGroup groupControl )
        {            
            _textboxFooter = new TextEdit();
            // The footer box starts with the handler's text; SaveState later compares the edited
            // text against that same handler value.
            _textboxFooter.Text = _handler.Footer;

            LayoutControlItem languageItem = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.Page2Text ), _textboxFooter );
            languageItem.TextLocation = Locations.Left;
        }

        /// <summary>
        /// Throws on null. Appends one LanguageEntry per string in enumeration order, without
        /// clearing existing items or skipping duplicates, so a second call lists every language
        /// twice.
        /// </summary>
        public void SetSupportedLanguages(ICollection<string> supportedLanguages)
        {
            if (supportedLanguages == null) throw new ArgumentNullException("supportedLanguages");

            foreach (string language in supportedLanguages)
            {
                _comboLanguageMode.Properties.Items.Add(new LanguageEntry(language));
            }
        }

        private void SetCurrentLanguage(string language)
        {
            LanguageEntry entry = new LanguageEntry( language);

            _comboLanguageMode.SelectedItem = entry;
        }

        /// <summary>
        /// The result depends only on the combo's current selection: it is the DockMode of the
        /// selected DockModeEntry, and VS2005 when nothing is selected or the item is not a
        /// DockModeEntry.
        /// </summary>
        private DockMode GetDefaultDockMode(DockMode mode)
        {
            mode = DockMode.VS2005;

		    if( _comboDockMode.SelectedItem != null )
		    {
                DockModeEntry entry = _comboDockMode.SelectedItem as DockModeEntry;

                if( entry != null )
                {
                    mode = entry.DockMode;
                }
		    }

            return mode;
        }

        /// <summary>
        /// Linear scan that selects the first item whose DockMode equals the argument and then
        /// stops. If no item matches, the selection stays unchanged. The foreach cast expects every
        /// item to be a DockModeEntry, which holds for the items that AddDockModes adds.
        /// </summary>
        private void SetDockMode(DockMode dockMode)
		{
            foreach (DockModeEntry entry in _comboDockMode.Properties.Items)
			{
				if( entry.DockMode == dockMode )
				{
                    _comboDockMode.SelectedItem = entry;
					break;
				}
			}
		}

        #region IPreferenceGroup Members

        /// <summary>
        /// The localized caption is read from ResourceService on every access.
        /// </summary>
        public string Caption
        {
            get { return ResourceService.GetLabelText( ETextResource.General ); }
        }
        
        /// <summary>
        /// Throws on null. Applies the main form's font to the group caption only when one has been
        /// set. Then it adds the editors in layout order: undo depth, recent files, language, dock
        /// mode and footer.
        /// </summary>
        public void RenderGroup(LayoutControlGroup groupControl)
		{
            if (groupControl == null) throw new ArgumentNullException("groupControl");
          
		    if( FormMain.Instance.FontSet )
		    {
		        groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
		    }

		    groupControl.DefaultLayoutType = LayoutType.Vertical;
            //maximum undo
            _numMaxUndo = new SpinEdit();
            _numMaxUndo.StyleController = groupControl.Owner as IStyleController;
            _numMaxUndo.Value = _handler.MaximumUndoActions;
            _numMaxUndo.Properties.AllowNullInput = DefaultBoolean.False;
            _numMaxUndo.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            _numMaxUndo.Properties.IsFloatValue = false;
            // Same 1 through 999 range as the recent-files spin edit.
            _numMaxUndo.Properties.MaxValue = new decimal(new int[] {999,0,0,0});
            _numMaxUndo.Properties.MinValue = new decimal(new int[] {1,0,0,0});

            LayoutControlItem maxUndoItem = groupControl.AddItem( ResourceService.GetLabelText( ETextResource.MaximumUndoOperations ), _numMaxUndo );
            maxUndoItem.TextLocation = Locations.Left;
            AddRecentlyOpened( groupControl );
			//languages
			AddLanguages( groupControl );
			//dockmode
			AddDockModes( groupControl );
            AddFooterText( groupControl );
		}

		/// <summary>
		/// Clears the container first, so afterwards it holds only this group's changed settings.
		/// For example, undo 50 in the spin edit against 30 in the handler stores key
		/// "MaximumUndoActions" with boxed int 50, while an unchanged value stores nothing. Spin
		/// values are cast to int before they are stored, which matches the unboxing casts in
		/// Commit.
		/// </summary>
		public void SaveState(IDictionary<string, object> stateContainer)
		{
            if (stateContainer == null) throw new ArgumentNullException("stateContainer");

            stateContainer.Clear();

            if (_numMaxUndo.Value != _handler.MaximumUndoActions)
            {
                SaveState(stateContainer, States.MaximumUndoActions, (int)_numMaxUndo.Value);
            }
            
            if (_recentlyOpenedFiles.Value != _handler.NumberRecentlyOpened)
            {
                SaveState(stateContainer, States.RecentlyOpenedFiles, (int)_recentlyOpenedFiles.Value);
            }

            // Language and dock mode are compared by their ToString text, and the selected entry
            // object itself is stored. SelectedItem must be non-null at this point.
            if (_comboLanguageMode.SelectedItem.ToString() != _handler.CurrentLanguage.ToString())
			{
                SaveState(stateContainer, States.Language, _comboLanguageMode.SelectedItem);
			}

		    if( _comboDockMode.SelectedItem.ToString() != _handler.CurrentDockMode.ToString() )
		    {
                SaveState( stateContainer, States.Dockmode, _comboDockMode.SelectedItem );
		    }

            if (_textboxFooter.Text != _handler.Footer)
            {
                SaveState(stateContainer, States.Footer, _textboxFooter.Text);
            }
		}

        /// <summary>
        /// Applies only the keys present in savedState; a missing key leaves that handler property
        /// untouched. The int and string casts match the types SaveState stored, and any other
        /// boxed type would throw InvalidCastException.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            if (savedState == null) throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(States.MaximumUndoActions.ToString()))
            {
                _handler.MaximumUndoActions = (int) savedState[States.MaximumUndoActions.ToString()];
            }

            if (savedState.ContainsKey(States.RecentlyOpenedFiles.ToString()))
            {
                _handler.NumberRecentlyOpened = (int)savedState[States.RecentlyOpenedFiles.ToString()];
            }

            if (savedState.ContainsKey(States.Language.ToString()))
            {
                // A value that is not a LanguageEntry is ignored. Restart is set only when the tag
                // actually differs from the handler's current language.
                LanguageEntry entry = savedState[States.Language.ToString()] as LanguageEntry;

				if( entry != null )
				{
                    if (_handler.CurrentLanguage != entry.LanguageTag)
					{
                        _handler.CurrentLanguage = entry.LanguageTag;
                        _handler.Restart = true;
					}
				}
            }

            if( savedState.ContainsKey( States.Dockmode.ToString()))
            {
                // For dock mode the key acts only as a flag: the value applied comes from the
                // combo's current selection, not from the dictionary.
                DockModeEntry entry = _comboDockMode.SelectedItem as DockModeEntry;

                if( entry != null )
                {
                    _handler.CurrentDockMode = entry.DockMode;
                }
            }

            if (savedState.ContainsKey(States.Footer.ToString()))
            {
                _handler.Footer = (string)savedState[States.Footer.ToString()];
            }
		}
        #endregion

        #region IDisposable
        private bool disposed_;

        /// <summary>
        /// With disposing true (from Dispose()) the five editors are released and their fields
        /// nulled. With false (from the finalizer) nothing else is touched, because other managed
        /// objects may already be finalized. The flag is set first, so any later call returns
        /// immediately.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if( !disposed_ )
            {
                disposed_ = true; //Call this only once

                if( disposing )
                {
                    //Dispose managed resources
                    if (_numMaxUndo != null)
                    {
                        _numMaxUndo.Dispose();
                        _numMaxUndo = null;
                    }

                    if (_recentlyOpenedFiles != null)
                    {
                        _recentlyOpenedFiles.Dispose();
                        _recentlyOpenedFiles = null;
                    }

                    if (_comboLanguageMode != null)
                    {
                        _comboLanguageMode.Dispose();
                        _comboLanguageMode = null;
                    }

                    if( _comboDockMode != null )
                    {
                        _comboDockMode.Dispose();
                        _comboDockMode = null;
                    }

                    if (_textboxFooter != null)
                    {
                        _textboxFooter.Dispose();
                        _textboxFooter = null;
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

        ~GeneralSettingsGroup()
        {            
            Dispose( false );
        }
        #endregion
    }
}
