/*
 * Base list of publications. AddPublication appends straight to the inner Items list, bypassing
 * the InsertItem hook, and returns the same publication so a constructor can store it in one step.
 */
using System.Collections.ObjectModel;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Base implementation for all publication classes to derive from.
    /// </summary>
    public abstract class PublicationCollection : Collection<IPublication>, IPublicationCollection
    {
        #region Constructors

        protected PublicationCollection()
        {
        }
        #endregion

        #region Public Methods

        public IPublication AddPublication(IPublication publication)
        {
            Items.Add(publication);

            return publication;
        }
        #endregion
    }
}
