/*
 * Builds a publication collection that starts with a progress publication and an error
 * publication, each kept in a field for direct access. Progress events raised through the first
 * skip any queuing begun by Publication.BeginQueueEvents and reach subscribers at once.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common.Notification
{
    /// <summary>
    /// Provides notification services to work classes.
    /// </summary>
    public class WorkPublicationCollection : PublicationCollection, IWorkPublicationCollection
    {
        #region Private Members

        private IPublication _progressPublication;
        private IPublication _errorPublication;

        #endregion

        #region Constructors

        /// <summary>
        /// AddPublication returns its argument, so each field is the same object as its collection
        /// entry; progress sits at index 0 and error at index 1.
        /// </summary>
        public WorkPublicationCollection()
        {
            _progressPublication = AddPublication(new ProgressPublication());
            _errorPublication = AddPublication(new ErrorPublication());
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the progress publication object.
        /// </summary>
        public IPublication ProgressPublication
        {
            get
            {
                return _progressPublication;
            }
        }

        /// <summary>
        /// Gets the error publication.
        /// </summary>
        public IPublication ErrorPublication
        {
            get
            {
                return _errorPublication;
            }
        }
        #endregion
    }
}
