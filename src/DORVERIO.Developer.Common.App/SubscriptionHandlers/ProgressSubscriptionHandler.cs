/*
 * Drives the progress dialog and reports errors for work run through WorkManager, subscribing to
 * its progress and error publications at construction. A progress key ending in ".prepare" opens a
 * progress dialog owned by the main form and disables the UI. A key ending in ".complete" closes
 * the dialog and re-enables the UI, and every progress event updates the message and the bar.
 * Error events are handled by work state: during planning, warnings ask the user and errors are
 * collected; during commit, both are collected; critical errors end the application. Collected
 * lists are shown after the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;

using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    public class ProgressSubscriptionHandler : SubscriptionHandlerBase, IDisposable
    {
        private ProgressDialog _progressDialog;
        private bool disposed_;

        /// <summary>
        /// Subscribes on construction, so publications reach this handler as soon as it exists.
        /// </summary>
        public ProgressSubscriptionHandler()
        {
            WorkManager.Instance.Publications.ProgressPublication.Subscribe(this);
            WorkManager.Instance.Publications.ErrorPublication.Subscribe(this);
        }

        #region OnEvent

        /// <summary>
        /// confirmResult and the three lists live for one call only. A Yes For All or No For All
        /// answer therefore covers the rest of this batch, and the next batch asks again. The
        /// method always returns false.
        /// </summary>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            if (events == null)
                throw new ArgumentNullException("events");

            var confirmResult = EConfirmResult.Yes;
            var plannedErrorList = new List<string>();

            var commitWarningErrorList = new List<string>();
            var commitErrorList = new List<string>();

            foreach (var publicationEvent in events)
            {
                ProgressPublicationEvent progressPublicationEvent;
                ErrorPublicationEvent errorPublicationEvent;

                progressPublicationEvent = publicationEvent as ProgressPublicationEvent;
                if (progressPublicationEvent != null)
                {
                    // Progress events are dropped entirely while the application reports
                    // IsLoading, including .prepare and .complete keys.
                    if (StateManager.Instance.GlobalStateManager.IsLoading)
                        continue;

                    // The dialog is created only on the UI thread; a .prepare key arriving on
                    // another thread opens nothing. Any earlier dialog is closed first, so only
                    // one is open.
                    if (progressPublicationEvent.MessageKey.EndsWith(".prepare", StringComparison.Ordinal)
                        && !FormMain.Instance.InvokeRequired)
                    {
                        if (_progressDialog != null)
                        {
                            _progressDialog.Close();
                        }
                        _progressDialog = new ProgressDialog(new ProgressDialogHandler());
                        _progressDialog.Owner = FormMain.Instance;
                        _progressDialog.Show();
                        // DisableUI also makes context menus come up empty. The flag is set before
                        // the navigation refresh, so the refresh sees the UI as disabled.
                        StateManager.Instance.GlobalStateManager.DisableUI = true;
                        StateManager.Instance.NavigationService.Refresh();
                        StateManager.Instance.Application.EnableContainer(false);
                    }

                    if (progressPublicationEvent.MessageKey.EndsWith(".complete", StringComparison.Ordinal))
                    {
                        if (_progressDialog != null)
                        {
                            // Runs only when a dialog is open. The flag is cleared before the
                            // final navigation refresh, and DoEvents lets pending window messages
                            // run first.
                            StateManager.Instance.Application.EnableContainer(true);
                            StateManager.Instance.GlobalStateManager.DisableUI = false;
                            _progressDialog.Close();
                            _progressDialog = null;
                            System.Windows.Forms.Application.DoEvents();
                            StateManager.Instance.NavigationService.Refresh();
                        }
                    }

                    string progressMessage = String.Empty;
					string messageKey = String.Empty;
                    // A JobKey starting with "diamond" shows the job's own progress text and
                    // enables pausing. Any other JobKey has its text looked up and placed ahead of
                    // AdditionalArgs for the MessageKey template. Without a JobKey, the MessageKey
                    // template is formatted with AdditionalArgs directly.
                    if (progressPublicationEvent.JobKey != null)
                    {
                        if (progressPublicationEvent.JobKey.StartsWith("diamond", StringComparison.Ordinal))
                        {
                            messageKey = progressPublicationEvent.JobKey;
                            progressMessage = ResourceService.Manager.GetString(EResourceType.Progress, progressPublicationEvent.JobKey);
                            if (_progressDialog != null)
                            {
                                _progressDialog.EnablePause();
                            }
                        }
                        else
                        {
							messageKey = progressPublicationEvent.JobKey;
							string parameter = ResourceService.Manager.GetString(EResourceType.Progress, progressPublicationEvent.JobKey);
							// args starts with one slot, so the job text is always argument 0.
							// With AdditionalArgs 3 and 10, args becomes [job text, 3, 10],
							// filling {0}, {1} and {2} of the MessageKey template.
							var args = new object[1];
							if (progressPublicationEvent.AdditionalArgs != null && progressPublicationEvent.AdditionalArgs.Length > 0)
							{
								args = new object[progressPublicationEvent.AdditionalArgs.Length + 1];
								Array.Copy(progressPublicationEvent.AdditionalArgs, 0, args, 1, progressPublicationEvent.AdditionalArgs.Length);
							}
							args[0] = parameter;
							progressMessage = ResourceService.Manager.GetString(EResourceType.Progress, progressPublicationEvent.MessageKey, args);
						}
					}
                    else
                    {
                        progressMessage = ResourceService.Manager.GetString(EResourceType.Progress, progressPublicationEvent.MessageKey, progressPublicationEvent.AdditionalArgs);
                    }

                    // messageKey stays empty without a JobKey. Cancel is therefore disabled
                    // whenever work is not in the open state, unless the job key starts with
                    // "diamond".
                    if (_progressDialog != null)
                    {
                        if(WorkManager.Instance.WorkState != WorkState.WorkOpen && !messageKey.StartsWith("diamond", StringComparison.Ordinal))
                        {
                            _progressDialog.DisableCancel();
                        }

                        // When UpdateProgress returns true, the whole WorkManager job is
                        // cancelled.
                        if (_progressDialog.UpdateProgress(progressMessage, 
                                                            progressPublicationEvent.MinValue, 
                                                            progressPublicationEvent.MaxValue, 
                                                            progressPublicationEvent.Value))
                        {
                            WorkManager.Instance.Cancel();
                        }
                    }
                }
                else
                {
                    errorPublicationEvent = publicationEvent as ErrorPublicationEvent;
                    if (errorPublicationEvent != null)
                    {
                        // The error text is formatted from the ErrorText set with the event's Args
                        // before the work state decides how it is reported.
                        string errorMessage = ResourceService.Manager.GetString(EResourceType.ErrorText, errorPublicationEvent.MessageKey, errorPublicationEvent.Args);

                        switch (WorkManager.Instance.WorkState)
                        {
                            // Plan
                            case WorkState.WorkOpen:
                                switch (errorPublicationEvent.ErrorType)
                                {
                                    case ErrorType.Warning:
                                        // With no earlier all-answer in this batch, the user is
                                        // asked. No and No For All undo the source object's
                                        // changes, while Yes and Yes For All leave them in place.
                                        var diskObject = errorPublicationEvent.Source as IBaseObject;

                                        if (confirmResult != EConfirmResult.YesForAll &&
                                            confirmResult != EConfirmResult.NoForAll)
                                        {
                                            string confirmMessage = ResourceService.Manager.GetString(EResourceType.MessageText, "Warning");
                                            using (var confirmationDialog = new ConfirmationDialog(confirmMessage, errorMessage))
                                            {
                                                confirmationDialog.ShowDialog();
                                                confirmResult = confirmationDialog.Result;
                                            }
                                        }

                                        if (confirmResult == EConfirmResult.No ||
                                            confirmResult == EConfirmResult.NoForAll)
                                        {
                                            diskObject.UndoChanges();
                                        }
                                        break;
                                    case ErrorType.Error:
                                        plannedErrorList.Add(errorMessage);
                                        break;
                                    // Application.Exit asks the message loops to end and then
                                    // returns, so the rest of the batch is still processed.
                                    case ErrorType.CriticalError:
                                        XtraMessageBox.Show(errorMessage, ResourceService.Manager.GetString(EResourceType.MessageText, "CriticalError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        System.Windows.Forms.Application.Exit();
                                        break;
                                    // Information messages are listed together with planning
                                    // errors.
                                    case ErrorType.Information:
                                        plannedErrorList.Add(errorMessage);
                                        break;
                                }
                                break;

                            // Commit
                            case WorkState.WorkClose:
                                // During commit the user is never asked; warnings and errors go to
                                // separate lists. In any other work state, error events are
                                // ignored.
                                switch (errorPublicationEvent.ErrorType)
                                {
                                    case ErrorType.Warning:
                                        commitWarningErrorList.Add(errorMessage);
                                        break;
                                    case ErrorType.Error:
                                        commitErrorList.Add(errorMessage);
                                        break;
                                    case ErrorType.CriticalError:
                                        XtraMessageBox.Show(errorMessage, ResourceService.Manager.GetString(EResourceType.MessageText, "CriticalError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        System.Windows.Forms.Application.Exit();
                                        break;
                                }
                                break;
                        }
                    }
                }
            }

            // The lists are shown after the loop, each in its own dialog, in this order: planning
            // errors, commit warnings, commit errors. An empty list shows nothing.
            if (plannedErrorList.Count > 0)
            {
                string caption = ResourceService.Manager.GetString(EResourceType.MessageText, "ErrorList");
                string description = ResourceService.Manager.GetString(EResourceType.MessageText, "ErrorListPreparingDescription");

                using (var errorListDialog = new ErrorListDialog(caption, description, plannedErrorList))
                {
                    errorListDialog.ShowDialog();
                }
            }

            if (commitWarningErrorList.Count > 0)
            {
                string caption = ResourceService.Manager.GetString(EResourceType.MessageText, "WarningsList");
                string description = ResourceService.Manager.GetString(EResourceType.MessageText, "WarningsListCommitingDescription");

                using (var errorListDialog = new ErrorListDialog(caption, description, commitWarningErrorList))
                {
                    errorListDialog.ShowDialog();
                }
            }

            if (commitErrorList.Count > 0)
            {
                string caption = ResourceService.Manager.GetString(EResourceType.MessageText, "ErrorList");
                string description = ResourceService.Manager.GetString(EResourceType.MessageText, "ErrorListCommitingDescription");

                using (var errorListDialog = new ErrorListDialog(caption, description, commitErrorList))
                {
                    errorListDialog.ShowDialog();
                }
            }

            return false;
        }

        #endregion OnEvent

        #region IDisposable Members

        /// <summary>
        /// disposed_ is set first, so later calls do nothing; only a disposing call releases a
        /// dialog that is still open.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    // Dispose managed resources.
                    if (_progressDialog != null)
                    {
                        _progressDialog.Dispose();
                        _progressDialog = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ProgressSubscriptionHandler()
        {
            Dispose(false);
        }

        #endregion
    }
}
