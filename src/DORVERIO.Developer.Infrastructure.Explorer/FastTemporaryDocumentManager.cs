using System.Globalization;
using System.Windows.Forms;

using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Summary description for FastTemporaryDocumentManager.
    /// </summary>
    internal class FastTemporaryDocumentManager : FastDocumentManager
    {
        internal FastTemporaryDocumentManager(FastRootFolder parent) : base(parent)
        {
        }
        #region methods
        /// <summary>
        /// </summary>
        /// <param name="namePrefix"></param>
        /// <param name="nameSuffix"></param>
        /// <returns></returns>
        internal IDocument CreateTemporaryDocument(bool canCloseFromMenu, string namePrefix, string nameSuffix)
        {
            string DocumentName = string.Empty;

            //Quick exit if the name is not already used in the temporary namespace
            if (Contains(namePrefix + nameSuffix))
            {
                bool IsValidName = false;

                //Find first unused name in the temporary namespace
                int suffix = 1;

                while (!IsValidName)
                {
                    // Numbering starts at 1: with prefix "Doc" and suffix ".txt" taken, the tries
                    // are "Doc1.txt", "Doc2.txt", and so on. The invariant culture keeps the
                    // digits plain.
                    DocumentName = namePrefix + suffix.ToString(CultureInfo.InvariantCulture) + nameSuffix;
                    IsValidName = !Contains(DocumentName);
                    suffix++;
                }
            }
            else
            {
                DocumentName = namePrefix + nameSuffix;
            }

            TemporaryDocument document = new TemporaryDocument(canCloseFromMenu, DocumentName);
            // Can return null if the add does not commit.
            return InitDocument(document);
        }
        #endregion
    }
}
