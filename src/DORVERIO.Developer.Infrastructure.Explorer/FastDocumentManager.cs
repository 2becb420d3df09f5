using System;
using System.IO;
using System.Text;

using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Summary description for DocumentManager.
    /// This class is used specifically to manage objects that inherits from the Document class.
    /// </summary>
    public class FastDocumentManager : DiskCollection
    {
        #region construction and finalization
        protected FastDocumentManager()
        {
        }

        public FastDocumentManager(FastRootFolder parent) : base(parent, true)
        {
        }
        #endregion construction and finalization

        #region properties
        public Folder ParentFolder
        {
            get
            {
                return Parent as Folder;
            }
        }
        public Document this[string path]
        {
            get
            {
                return ObjectFromKey(path) as Document;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Runs the removals and the reload inside one job, so they are committed together.
        /// Removals come first, so documents whose files are gone are dropped before new files are
        /// loaded.
        /// </summary>
        public override void Refresh()
        {
            // Prepare for refresh.
            WorkManager.Instance.Prepare("job.reload");

            //First remove the ones we no longer want
            foreach (Document doc in this)
            {
                // If the file does not exist anymore, delete it (and its children).
                if (!doc.DoesExist)
                {
                    // A document whose file no longer exists on disk is deleted along with its
                    // children.
                    doc.Delete();
                }
            }

            //Then load the files that were not in our collection
            LoadDocuments(false);

            // Commit refresh.
            WorkManager.Instance.Commit();
        }
        /// <summary>
        /// </summary>
        protected virtual void LoadDocuments(bool publish)
        {
        }
        /// <summary>
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual Document LoadDocument(string path, string name, bool publish)
        {
            // Returns null if the file is missing, the name is null or empty, or an IO or access
            // error happens before the add finishes.
            Document newDocument = null;
            // Holds the new document only until the manager takes it, so the finally block can
            // dispose it if adding throws.
            Document toCreate = null;

            // This function will not work for documents of non-exiting directories.
            if (System.IO.File.Exists(path) && !string.IsNullOrEmpty(name))
            {
                try
                {
                    // Is the file already loaded?
                    newDocument = this[path];

                    // A document already loaded under this path is returned as it is, without
                    // opening a job.
                    if (newDocument == null)
                    {
                        //Prepare to do work 
                        WorkManager.Instance.Prepare("document.load");
                        //Create a new document to make sure all is OK before adding it to the manager
                        toCreate = new Document(path, name);
                        toCreate.AbsolutePath = path;
                        toCreate.UseAbsolutePath = true;

                        // Add the document to the items.
                        InternalAddObject(toCreate, publish);
                        newDocument = toCreate;
                        // Ownership has passed to the manager, so the finally block must no longer
                        // dispose this document.
                        toCreate = null;

                        // Commit action
                        WorkManager.Instance.Commit();
                    }
                }
                catch (IOException ex)
                {
                    // IO and access errors are logged as warnings and not rethrown.
                    Logger.Instance.Warn("Loading Document: ");
                    Logger.Instance.Warn(ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.Instance.Warn("Loading Document: ");
                    Logger.Instance.Warn(ex);
                }
                finally
                {
                    // Not null only when the add failed, so the half-built document is released.
                    if (toCreate != null) toCreate.Dispose();
                }
            }

            return newDocument;
        }
        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <param name="sourcePath"></param>
        /// <returns></returns>
        public virtual Document CreateDocument(string name, string sourcePath)
        {
            // The parameter order is swapped here: the constructor takes the source path first and
            // the name second.
            Document document = new Document(sourcePath, name);
            return InitDocument(document);
        }
        /// <summary>
        /// </summary>
        /// <param name="path"></param>
        /// <param name="newFileName"></param>
        /// <param name="textEncoding"></param>
        /// <returns></returns>
        public Document CreateDocument(string path, string newFileName, Encoding textEncoding)
        {
            // The path argument becomes the absolute path and the file name becomes the document
            // name.
            Document document = new Document(newFileName, textEncoding);
            document.AbsolutePath = path;
            document.UseAbsolutePath = true;

            return InitDocument(document);
        }
        /// <summary>
        /// </summary>
        /// <param name="sourceDocument"></param>
        /// <returns></returns>
        public virtual Document CreateDocument(Document sourceDocument)
        {
            if (sourceDocument == null) throw new ArgumentNullException("sourceDocument");

            // The copy keeps the name of the source document.
            return CreateDocument(sourceDocument, sourceDocument.Name);
        }
        /// <summary>
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        protected Document InitDocument(Document document)
        {
            if (document == null) throw new ArgumentNullException("document");

            // The document is added without publishing, inside its own job.
            WorkManager.Instance.Prepare("job.createDocument");
            bool exitOK = false;

            try
            {
                InternalAddObject(document, false);

                // The add counts as a success if the job commits, or if the document still has a
                // pending commit state.
                if (WorkManager.Instance.Commit() || (document.CurrentCommitState != CommitState.None))
                    exitOK = true;
            }
            finally
            {
                // The document is disposed on failure and also when InternalAddObject throws, so
                // the caller gets null or an exception, never a half-added document.
                if (!exitOK)
                    document.Dispose();
            }

            return exitOK ? document : null;
        }
        /// <summary>
        /// </summary>
        /// <param name="sourceDocument"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public virtual Document CreateDocument(Document sourceDocument, string newName)
        {
            Document document = new Document(sourceDocument, newName);
            return InitDocument(document);
        }
        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual Document CreateDocument(string name)
        {
            // Uses the platform default encoding.
            return CreateDocument(name, Encoding.Default);
        }

        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual Document CreateDocument(string name, Encoding textEncoding)
        {
            Document document = new Document(name, textEncoding);

            return InitDocument(document);
        }

        /// <summary>
        /// Deletes the specified document and all of the published relationships for the owner and all of it's children.
        /// </summary>
        /// <param name="document"></param>
        public bool Delete(Document document)
        {
            // The cast sends documents through the override below, so open and locked checks
            // apply.
            return Delete((DiskObject)document);
        }

        public override bool Delete(DiskObject obj)
        {
            bool rez = false;

            if (obj != null)
            {
                WorkManager.Instance.Prepare("job.document.delete");

                // Anything that is not a Document is not deleted, but the job still commits and
                // the result is false.
                var document = obj as Document;
                if (document != null)
                {
                    if (document.IsOpen)
                    {
                        // An open document is closed before it is deleted.
                        document.Close();
                    }

                    if (document.IsLocked)
                    {
                        // A locked document only raises a warning, so the result stays false.
                        WorkManager.Instance.RaiseError(ErrorType.Warning, document, "DocumentLockedError", null, document.DisplayPath);
                    }
                    else
                    {
                        rez = base.Delete(document);
                    }
                }

                // The non-short-circuit & makes Commit run every time, which closes the job opened
                // by Prepare even when the delete failed.
                rez = WorkManager.Instance.Commit() & rez;
            }

            return rez;
        }
        /// <summary>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public override bool Rename(DiskObject obj, string newName)
        {
            bool rez = false;

            if (obj != null)
            {
                WorkManager.Instance.Prepare("job.document.rename");

                // Only the base rename result is returned; the commit result is ignored.
                rez = base.Rename(obj, newName);

                WorkManager.Instance.Commit();
            }
            return rez;
        }
        /// <summary>
        /// </summary>
        /// <param name="displayPath"></param>
        /// <returns></returns>
        public IExplorerNode GetDocumentFromDisplayPath(string displayPath)
        {
            Document doc = this[displayPath];

            if (doc == null)
            {
                //Need to add it
                LoadDocuments(true);
                doc = this[displayPath];
            }
            return doc;
        }
        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual bool ValidDocument(string name)
        {
            // Always true here; derived managers may narrow it.
            return true;
        }

        public void Remove(Document doc)
        {
            // Takes the document out of the list only: no job runs, nothing is deleted on disk,
            // and nothing is disposed.
            List.Remove(doc);
        }

        public bool Contains(Document doc)
        {
            bool rez = false;
            // A null document returns false.
            if (doc != null)
            {
                rez = List.Contains(doc);
            }
            return rez;
        }
        #endregion methods
    }
}
