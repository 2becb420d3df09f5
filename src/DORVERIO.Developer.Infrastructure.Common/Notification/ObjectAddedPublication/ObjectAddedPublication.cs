using DORVERIO.Developer.Common;


namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Publication to share news on when a new item was added to a <see cref="BaseCollection" />
    /// </summary>
    public class ObjectAddedPublication : Publication
    {
        /// <summary>
        /// Only this assembly can create it. It is registered under the name "ObjectAdded".
        /// </summary>
        internal ObjectAddedPublication()
            : base("ObjectAdded")
        {

        }

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns></returns>
        public override bool Raise(object source, object newValue)
        {
            // The added item travels in the event as its new value.
            var args = new ObjectAddedPublicationEvent(this, source, newValue);
            return RaiseEvent(args, false);
        }
    }
}
