using DORVERIO.Developer.Common.App.Services;

using DORVERIO.Developer.Infrastructure.Common.Notification;

using System;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    /// <summary> Navigation control subscription handler. </summary>
    public class NavigationSubscriptionHandler : SubscriptionHandlerBase
    {
        #region Constructor(s)

        /// <summary> Constructor. </summary>
        public NavigationSubscriptionHandler()
        {
            // The handler registers with the explorer state once, at construction. From then on,
            // document open, close, selection and copy changes all end in a navigation refresh.
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToSelectedOpenDocumentChanged(Instance_OnOpenDocumentChanged);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCloseDocument(Instance_OnCloseDocument);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToObjectSelected(Instance_OnObjectSelected);
            StateManager.Instance.ApplicationStateManager.ExplorerState.AddToCopyObjectChanged(Instance_OnCopyObjectChanged);
        }

        #endregion

        #region SubscriptionHandlerBase Members

        /// <summary> Called when event(s) occur. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        public override bool OnEvent(IPublicationEvent[] events)
        {
            if (events == null) throw new System.ArgumentNullException("events");

            foreach (IPublicationEvent iEvent in events)
            {
                if (iEvent is PropertyChangedPublicationEvent)
                {
                    var propertyChangedEvent = (iEvent as PropertyChangedPublicationEvent);
                    // A "loaded" property change is skipped. Every other property change refreshes
                    // the navigation, once per event in the batch.
                    if (propertyChangedEvent.PropertyName != "loaded")
                    {
                        StateManager.Instance.NavigationService.Refresh();
                    }
                }
                if (iEvent is ObjectAddedPublicationEvent)
                {
                    // Added objects also refresh the navigation. A single event can match both
                    // checks only if it is of both event types.
                    StateManager.Instance.NavigationService.Refresh();
                }
            }
            
            // Always reports false, whatever events arrived.
            return false;
        }

        # endregion

        #region Event Handlers

        private void Instance_OnCopyObjectChanged(object sender, EventArgs e)
        {
            StateManager.Instance.NavigationService.Refresh();
        }

        /// <summary> Instance on object selected. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnObjectSelected(object sender, EventArgs e)
        {
            StateManager.Instance.NavigationService.Refresh();
        }

        /// <summary> Instance on open document changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnOpenDocumentChanged(object sender, EventArgs e)
        {
            // The document that just became current is subscribed to all publication types. Its
            // later property and add events then reach OnEvent.
            IExplorerView document = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView;
            if (document != null)
            {
                // Subscribing is skipped when no document is current, but the refresh below still
                // runs.
                document.SubscribeTo(this, EPublicationType.All);
            }
            StateManager.Instance.NavigationService.Refresh();
        }

        /// <summary> Instance on close document. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information to send to registered event handlers. </param>
        private void Instance_OnCloseDocument(object sender, EventArgs e)
        {
            // This mirrors the open handler. The closing document is unsubscribed, and the
            // navigation refreshes only when there was a document to close.
            IExplorerView document = StateManager.Instance.ApplicationStateManager.ExplorerState.CloseDocument;
            if (document != null)
            {
                document.UnsubscribeFrom(this, EPublicationType.All);
                StateManager.Instance.NavigationService.Refresh();
            }
        }

        #endregion
    }
}
