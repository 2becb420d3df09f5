using System.Globalization;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Defines a document manager that creates and maintains a list of temporary documents.
    /// </summary>
    internal class TemporaryDocumentManager : DocumentManager
    {
        #region Constructor
        /// <summary>
        /// Constructs a new temporary document manager.
        /// </summary>
        /// <param name="parent">Defines the parent folder to store the temporary folder.</param>
        internal TemporaryDocumentManager(RootFolder parent)
            : base(parent)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a new temporary document.
        /// </summary>
        /// <param name="canCloseFromMenu">If true, the document tab can be closed from the doc tab menu.</param>
        /// <param name="namePrefix">The name of the document.</param>
        /// <param name="nameSuffix">The name suffix of the document.</param>
        internal IDocument CreateTemporaryDocument(bool canCloseFromMenu, string namePrefix, string nameSuffix)
        {
            string name = string.Empty;
            // Adds the first free counter when the plain name is taken. With prefix "Query" and
            // suffix ".sql", it tries "Query1.sql", then "Query2.sql", until a name is free.
            if (Contains(namePrefix + nameSuffix))
            {
                bool found = false;
                int ctr = 1;
                while (!found)
                {
                    // Invariant culture keeps the digits the same on every locale.
                    name = namePrefix + ctr.ToString(CultureInfo.InvariantCulture) + nameSuffix;
                    found = !Contains(name);
                    ctr += 1;
                }
            }
            else
            {
                name = namePrefix + nameSuffix;
            }

            // Create document.
            WorkManager.Instance.Prepare("job.createDocument", false);
            var temporary = new TemporaryDocument(canCloseFromMenu, name);
            bool successfulCommit = false;

            try
            {
                InternalAddObject(temporary, false);
                // When the commit fails, the document is disposed and null is returned. Callers
                // must handle null.
                if (WorkManager.Instance.Commit()) successfulCommit = true;
            }
            finally
            {
                if (!successfulCommit) temporary.Dispose();
            }

            return successfulCommit ? temporary : null;
        }
        #endregion
    }
}
