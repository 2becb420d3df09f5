using System.Windows.Forms;

namespace DORVERIO.Developer.Processor.UI.Controls
{
    /// <summary>
    /// Navigation commands for stepping through JOBs and their Results. Each move returns nothing,
    /// so a caller cannot tell from the call whether the position changed.
    /// </summary>
    public interface IJobNavigatorHandler
    {
        /// <summary>
        /// Moves the current file/directory to the first JOB.
        /// </summary>
        void MoveFirstJob();

        /// <summary>
        /// Moves the current file/directory to the first Result.
        /// </summary>
        void MoveFirstResult();

        /// <summary>
        /// Moves the current file/directory to the previous JOB.
        /// </summary>
        void MovePrevious();

        /// <summary>
        /// Moves the current file/directory to the next JOB.
        /// </summary>
        void MoveNext();

        /// <summary>
        /// Moves the current file/directory to the last Result.
        /// </summary>
        void MoveLastResult();

        /// <summary>
        /// Moves the current file/directory to the last JOB.
        /// </summary>
        void MoveLastJob();
    }
}
