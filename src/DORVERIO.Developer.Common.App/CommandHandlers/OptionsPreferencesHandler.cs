/*
 * Opens the preferences dialog with general, UI, export and logging pages, each backed by its own
 * handler, and applies the results when the user presses OK. The general and UI handlers are kept
 * in locals so their values can be read after the dialog closes. The general handler's Restart
 * flag leads to a restart prompt, and the UI handler's font and display choices refresh all open
 * document tabs. Settings are then stored and the navigation tree refreshed. A confirmed restart
 * runs only after the dialog has been disposed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using DORVERIO.Developer.Common.UI.Interfaces;
using DevExpress.XtraEditors;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that will handle the command that opens the "Options/Preferences" dialog.
    /// </summary>
    public class OptionsPreferencesHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            var generalHandler = new GeneralPreferencesHandler();
            var openTableDialogHandler = new OpenTableDialogHandler();
            var uiHandler = new UIPreferencesPageHandler();
            var restart = false;

            var pageList = new List<IPreferencePage>(new IPreferencePage[]
            {
                new GeneralPage(generalHandler),
                new UIPreferencesPage(uiHandler),
                new ExportPreferencesPage(new ExportPreferencePageHandler()),
                new LoggingPreferencePage(new LogPreferencesHandler())
            });

            var pageManager = new PreferencePageManager(pageList);
            using (var form = new PreferenceDialog(pageManager))
            {
                // Turning off validation on the cancel button lets the user close the dialog even
                // while a page holds an invalid value.
                var cancel = form.CancelButton as Control;
                if (cancel != null)
                    cancel.CausesValidation = false;

                // Fonts are applied before the dialog is shown, so the pages appear with the main
                // form's font.
                SetControlsFont(form.Controls);

                // The fixed border stops resizing, and the height is then scaled by 1.8, so a
                // 400-pixel form becomes 720 pixels.
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                //Increase the height by 80%
                form.Height = (int)(1.8 * form.Height);

                if (form.ShowDialog(FormMain.Instance) == DialogResult.OK)
                {
                    if (generalHandler.Restart)
                    {
                        using (var restartDialog = new RestartDialog())
                        {
                            restartDialog.ShowDialog();
                            // The restart flag stays false unless the user confirms it in the
                            // restart dialog.
                            restart = restartDialog.Restart;
                        }
                    }

                    // refresh all displays
                    var documentTab = FormMain.Instance.ActiveDocTabView;
                    if (documentTab != null)
                    {
                        documentTab.RefreshAllTabs(uiHandler.SelectedFont, uiHandler.ShowSpaces,
                                                   uiHandler.ShowLineNumbers,
                                                   uiHandler.SelectedDataFont);
                    }

                    StateManager.Instance.StoreSettings();
                    // applies the settings

                    // refresh the tree
                    StateManager.Instance.NavigationService.Refresh();
                }
            }

            // This runs outside the using block, so the preferences form is already disposed when
            // the restart closes the main form.
            if (restart)
            {
                var restartCommand = new RestartCommandHandler();
                restartCommand.Execute();
            }
        }

        /// <summary>
        /// Walks the control tree depth first. Each DevExpress styled control gets the main form's
        /// font, and each layout group header gets a font 1.8 times its size; for example, 8.25 pt
        /// becomes 14.85 pt.
        /// </summary>
        private void SetControlsFont(Control.ControlCollection controls)
        {
            if (controls == null) return;

            foreach (Control child in controls)
            {
                SetControlsFont(child.Controls);

                var control = child as BaseStyleControl;
                if (control != null) control.Appearance.Font = FormMain.Instance.Font;

                var layoutControl = child as DevExpress.XtraLayout.LayoutControl;
                if (layoutControl != null)
                {
                    var root = layoutControl.Root;
                    if (root != null)
                    {
                        // Only the direct items of the layout root get the larger header font.
                        foreach (DevExpress.XtraLayout.LayoutControlGroup group in root.Items)
                        {
                            group.AppearanceGroup.Font = new Font(FormMain.Instance.Font.FontFamily, 1.8f * FormMain.Instance.Font.Size);
                            // Without UseFont set, the appearance keeps its default font and
                            // ignores the one assigned above.
                            group.AppearanceGroup.Options.UseFont = true;
                        }
                    }
                }
            }
        }
    }
}
