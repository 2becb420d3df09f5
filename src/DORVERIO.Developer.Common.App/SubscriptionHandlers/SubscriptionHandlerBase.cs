using DORVERIO.Developer.Infrastructure.Common.Notification;

namespace DORVERIO.Developer.Common.App.SubscriptionHandlers
{
    /// <summary> Subscription handler base. </summary>
    public abstract class SubscriptionHandlerBase : ISubscriber
    {
        #region ISubscriber Members

        /// <summary> Executes the event operation. </summary>
        /// <param name="events"> [in,out] If non-null, the events. </param>
        public abstract bool OnEvent(IPublicationEvent[] events);

        #endregion
    }
}
