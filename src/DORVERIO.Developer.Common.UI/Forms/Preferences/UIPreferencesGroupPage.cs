/*
 * A preference group with four check boxes: large toolbar icons, toolbar text, line numbers and
 * shown spaces. RenderGroup builds the boxes from the handler's current values and must run before
 * SaveState, which reads them. SaveState writes only the boxes whose state differs from the
 * handler, and Commit later copies whichever of those entries are present back into the handler.
 * Dispose releases the boxes, after which SaveState can no longer be used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Common.UI.Forms.Preferences
{
    public class UIPreferencesGroupPage : PreferencesGroupBase, IPreferenceGroup, IDisposable
    {
        #region --> Constructors

        public UIPreferencesGroupPage(IUIPreferencesPageHandler handler)
        {
            _handler = handler;

            // Every instance gets this same fixed Id.
            Id = new Guid("{B13A2371-28B4-44DF-9E04-E8A0C1128C98}");
        }

        #endregion

        #region RenderGroup

        private void AddLargeIcons(LayoutControlGroup groupControl)
        {
            // Disposing any earlier box lets RenderGroup be called again, with each call replacing
            // the box rather than leaving the old one undisposed.
            if (_checkEditLargeIcons != null)
            {
                _checkEditLargeIcons.Dispose();
            }

            _checkEditLargeIcons = new CheckEdit();
            _checkEditLargeIcons.TabIndex = 0;
            _checkEditLargeIcons.Checked = _handler.ShowLargeIcons;
            // The box itself has no caption; the label comes from the layout item and is placed to
            // its left.
            _checkEditLargeIcons.Text = string.Empty;
            // Takes the owning layout control's styling when that owner is a style controller;
            // otherwise the cast gives null.
            _checkEditLargeIcons.StyleController = groupControl.Owner as IStyleController;
            LayoutControlItem layoutControlItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.PreferencesToolBarImageText), _checkEditLargeIcons);
            layoutControlItem.TextLocation = Locations.Left;
        }

        private void AddToolBarText(LayoutControlGroup groupControl)
        {
            if (_checkEditToolBarText != null)
            {
                _checkEditToolBarText.Dispose();
            }

            _checkEditToolBarText = new CheckEdit();
            _checkEditToolBarText.TabIndex = 0;
            _checkEditToolBarText.Checked = _handler.DisplayToolBarText;
            _checkEditToolBarText.Text = string.Empty;
            _checkEditToolBarText.StyleController = groupControl.Owner as IStyleController;
            LayoutControlItem layoutControlItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.PreferencesToolBarTextText), _checkEditToolBarText);
            layoutControlItem.TextLocation = Locations.Left;
        }

        private void AddLineNumbers(LayoutControlGroup groupControl)
        {
            if (_checkEditLineNumbers != null)
            {
                _checkEditLineNumbers.Dispose();
            }

            _checkEditLineNumbers = new CheckEdit();
            _checkEditLineNumbers.TabIndex = 0;
            _checkEditLineNumbers.Checked = _handler.ShowLineNumbers;
            _checkEditLineNumbers.Text = string.Empty;
            _checkEditLineNumbers.StyleController = groupControl.Owner as IStyleController;
            LayoutControlItem layoutControlItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.PreferencesLineNumberText), _checkEditLineNumbers);
            layoutControlItem.TextLocation = Locations.Left;
        }

        private void AddSpaces(LayoutControlGroup groupControl)
        {
            if (_checkEditSpaces != null)
            {
                _checkEditSpaces.Dispose();
            }

            _checkEditSpaces = new CheckEdit();
            _checkEditSpaces.TabIndex = 0;
            _checkEditSpaces.Checked = _handler.ShowSpaces;
            _checkEditSpaces.Text = string.Empty;
            _checkEditSpaces.StyleController = groupControl.Owner as IStyleController;
            LayoutControlItem layoutControlItem = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.PreferencesSpacesText), _checkEditSpaces);
            layoutControlItem.TextLocation = Locations.Left;
        }

        public void RenderGroup(LayoutControlGroup groupControl)
        {
            if (groupControl == null)
                throw new ArgumentNullException("groupControl");

            // The group heading uses the main form's font only when one has been set there.
            if (FormMain.Instance.FontSet)
            {
                groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
                groupControl.AppearanceGroup.Options.UseFont = true;
            }

            // The vertical layout stacks the four items in the order they are added below.
            groupControl.DefaultLayoutType = LayoutType.Vertical;

            AddLargeIcons(groupControl);
            AddToolBarText(groupControl);
            AddLineNumbers(groupControl);
            AddSpaces(groupControl);
        }

        #endregion

        #region IPreferenceGroup

        public string Caption
        {
            get
            {
                return ResourceService.GetLabelText(ETextResource.PreferencesUIGroupCaption);
            }
        }

        /// <summary>
        /// Applies entries produced by SaveState to the handler, and throws on a null dictionary.
        /// </summary>
        public void Commit(IDictionary<string, object> savedState)
        {
            // Any key missing from savedState leaves that setting unchanged. Keys are the States
            // member names, for example "LineNumbers", and each value must be a boxed bool or the
            // cast throws.
            if (savedState == null)
                throw new ArgumentNullException("savedState");

            if (savedState.ContainsKey(UIPreferencesGroupPage.States.LargeIcons.ToString()))
            {
                _handler.ShowLargeIcons = (bool)savedState[UIPreferencesGroupPage.States.LargeIcons.ToString()];
            }
            if (savedState.ContainsKey(UIPreferencesGroupPage.States.ToolBarText.ToString()))
            {
                _handler.DisplayToolBarText = (bool)savedState[UIPreferencesGroupPage.States.ToolBarText.ToString()];
            }
            if (savedState.ContainsKey(UIPreferencesGroupPage.States.LineNumbers.ToString()))
            {
                _handler.ShowLineNumbers = (bool)savedState[UIPreferencesGroupPage.States.LineNumbers.ToString()];
            }
            if (savedState.ContainsKey(UIPreferencesGroupPage.States.Spaces.ToString()))
            {
                _handler.ShowSpaces = (bool)savedState[UIPreferencesGroupPage.States.Spaces.ToString()];
            }
        }

        public void SaveState(IDictionary<string, object> stateContainer)
        {
            if (stateContainer == null)
                throw new ArgumentNullException("stateContainer");

            // Clearing first means the container holds only the changes found by this call. If no
            // box was toggled, it ends up empty and a later Commit changes nothing.
            stateContainer.Clear();

            // Example: with ShowLargeIcons true and the box unchecked, an entry for LargeIcons
            // with the value false is saved. A box left as it was loaded saves nothing.
            if (_checkEditLargeIcons.Checked != _handler.ShowLargeIcons)
            {
                SaveState(stateContainer, UIPreferencesGroupPage.States.LargeIcons, _checkEditLargeIcons.Checked);
            }
            if (_checkEditToolBarText.Checked != _handler.DisplayToolBarText)
            {
                SaveState(stateContainer, UIPreferencesGroupPage.States.ToolBarText, _checkEditToolBarText.Checked);
            }
            if (_checkEditLineNumbers.Checked != _handler.ShowLineNumbers)
            {
                SaveState(stateContainer, UIPreferencesGroupPage.States.LineNumbers, _checkEditLineNumbers.Checked);
            }
            if (_checkEditSpaces.Checked != _handler.ShowSpaces)
            {
                SaveState(stateContainer, UIPreferencesGroupPage.States.Spaces, _checkEditSpaces.Checked);
            }
        }

        #endregion

        /// <summary>
        /// The member names double as the dictionary keys that Commit reads.
        /// </summary>
        enum States
        {
            LargeIcons = 0,
            ToolBarText = 1,
            LineNumbers = 2,
            Spaces = 3
        }

        #region --> IDisposable

        CheckEdit _checkEditLargeIcons;
        CheckEdit _checkEditToolBarText;
        CheckEdit _checkEditLineNumbers;
        CheckEdit _checkEditSpaces;

        IUIPreferencesPageHandler _handler;
        /// <summary>
        /// Set at the start of Dispose(bool), so any later call does nothing.
        /// </summary>
        private bool disposed_;

        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                // Only an explicit Dispose frees the check boxes. From the finalizer, disposing is
                // false and the managed controls are left alone.
                if (disposing)
                {
                    // Free other state (managed objects). 
                    if (_checkEditLargeIcons != null)
                    {
                        // Each field is nulled after disposal, so later code sees no box rather
                        // than a disposed one.
                        _checkEditLargeIcons.Dispose();
                        _checkEditLargeIcons = null;
                    }
                    if (_checkEditToolBarText != null)
                    {
                        _checkEditToolBarText.Dispose();
                        _checkEditToolBarText = null;
                    }
                    if (_checkEditLineNumbers != null)
                    {
                        _checkEditLineNumbers.Dispose();
                        _checkEditLineNumbers = null;
                    }
                    if (_checkEditSpaces != null)
                    {
                        _checkEditSpaces.Dispose();
                        _checkEditSpaces = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        ~UIPreferencesGroupPage()
        {
            Dispose(false);
        }

        #endregion
    }
}
