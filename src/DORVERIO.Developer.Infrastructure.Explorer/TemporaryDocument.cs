using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
	/// <summary>
	/// Represents a handle to a temporary document.
	/// </summary>
    public sealed class TemporaryDocument : Document
    {
        private bool _canCloseFromMenu;

        /// <summary>
        /// Constructs a new temporary document.
        /// </summary>
        /// <param name="canCloseFromMenu">If true, the document tab can be closed from the doc tab menu.</param>
        /// <param name="fileName">Document name.</param>
        internal TemporaryDocument(bool canCloseFromMenu, string fileName)
            : base(fileName)
        {
            _canCloseFromMenu = canCloseFromMenu;
            // Created already open, because no file backs the document.
            IsOpen = true;
        }

        /// <summary>
        /// Path to the document.
        /// </summary>
        public override string LocalPath
        {
            // Has no file location. The setter ignores any value.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// The display path.
        /// </summary>
        public override string DisplayPath
        {
            // The name serves as the path, so IsDocumentOpen matches temporary documents by name.
            get { return Name; }
        }

        /// <summary>
        /// Returns whether a local path exists.
        /// </summary>
        /// <param name="path">The path to check for file existence.</param>
        /// <returns>Always false; not supported.</returns>
        public override bool Exists(string path)
        {
            return false;
        }

        /// <summary>
        /// Returns true if restore is enabled.
        /// </summary>
        public override bool CanRestore
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if the document is locked.
        /// </summary>
        public override bool IsLocked
        {
            get { return false; }
        }

        /// <summary>
        /// Indicates whether the document is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Indicates whether this object is a temporary document.
        /// </summary>
        /// <remarks>
        /// Useful in case temporary status of an object needs to be checked from another external location.
        /// </remarks>
        public override bool IsTemporary
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the document.
        /// </summary>
        public override string Open()
        {
            IsOpen = true;
            return string.Empty;
        }

        /// <summary>
        /// Closes the document and deletes it.
        /// </summary>
        public override bool Close()
        {
            // Skipped while WorkManager is raising errors. The document then stays open and Close
            // returns false.
            if (IsOpen && WorkManager.Instance.WorkState != WorkState.RaisingErrors)
            {
                // IsOpen is cleared before Delete and restored when Delete fails, so the return
                // value reflects whether closing really happened.
                IsOpen = false;
                if (!Delete())
                {
                    IsOpen = true;
                }
            }

            return !IsOpen;
        }

        /// <summary>
        /// Saves the document.
        /// </summary>
        /// <param name="content">Content string; ignored.</param>
        public override void Save(string content)
        {
        }

        /// <summary>
        /// Reports success without persisting anything.
        /// </summary>
        protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            return true;
        }

        /// <summary>
        /// Returns true if this document tab can be closed from the doc tab menu.
        /// </summary>
        public override bool CanCloseFromMenu
        {
            get { return _canCloseFromMenu; }
        }
    }
}
