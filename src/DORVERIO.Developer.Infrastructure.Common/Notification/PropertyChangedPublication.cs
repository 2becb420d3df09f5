using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Represents the action of PropertyChanged publication.
    /// </summary>
    public class PropertyChangedPublication : Publication
    {
        #region Constructors

        /// <summary>
        /// The constructor is internal. Raise takes the new value before the old one, matching the
        /// event constructor. Both are object, so swapping them would still compile.
        /// </summary>
        internal PropertyChangedPublication()
            : base("PropertyChanged")
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new instance of the PropertyChangedPublicationEvent event.
        /// </summary>
        /// <param name="source">The source of the publication event.</param>
        /// <param name="propertyName">The property name of the publication event.</param>
        /// <param name="newPropertyValue">The new value of the property.</param>
        /// <param name="oldPropertyValue">The old value of the property.</param>
        /// <returns>True if a consumer wants to break out, otherwise false.</returns>
        public override bool Raise(object source, string propertyName, object newPropertyValue, object oldPropertyValue)
        {
            //
            // Create the most derived object.
            //
            PropertyChangedPublicationEvent publicationEvent = 
                new PropertyChangedPublicationEvent(this, 
                                                    source,
                                                    propertyName,
                                                    newPropertyValue,
                                                    oldPropertyValue);

            //
            // Raise the event.
            //
            return RaiseEvent(publicationEvent, false);
        }

        #endregion
    }
}
