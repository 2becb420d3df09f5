using System;
using System.IO;
using System.Text;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// A shared object that contains the documents managed within a folder.
    /// </summary>
    public class DocumentManager : DiskCollection
    {
        protected DocumentManager()
        {
        }

        public DocumentManager(Folder parent)
            : base(parent)
        {
        }

        public Folder ParentFolder
        {
            get
            {
                return Parent as Folder;
            }
        }

        /// <summary>
        /// Access to the document using its current name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns>
        /// Returns the existing document, or null if it does not exist.
        /// </returns>
        public Document this[string name]
        {
            get
            {
                // Null if nothing matches the name or the match is not a Document.
                return ObjectFromKey(name) as Document;
            }
        }

        /// <summary>
        /// Runs as a single "job.reload" job: drop documents whose files vanished, then add new
        /// files without publishing, and commit once at the end.
        /// </summary>
        public override void Refresh()
        {
            WorkManager.Instance.Prepare("job.reload", false);
            // Clean out any documents that no longer exist on the disk
            foreach (Document document in this)
            {            
                if (!document.DoesExist)
                    document.Delete();
            }
            // Now reload all of the documents from the file manager            
            LoadDocuments(false);
            WorkManager.Instance.Commit();
        }

        /// <summary>
        /// Finds all of the documents managed by this document collection and
        /// adds the ones that are not yet in the collection.
        /// </summary>
        /// <param name="publish">Specifies if changes should be published to notify
        /// other objects.  If set to false, no notification will be given.  This
        /// should only be used on initial load.  Settings it to false if the project
        /// is already opened may cause various resources to be out of sync with the
        /// project's actual state.</param>
        protected internal virtual void LoadDocuments(bool publish)
        {
            // Add Documents that are not already in the collection to it.
            Document document = null;
            // A missing folder leaves the collection untouched rather than throwing.
            if (ParentFolder.DoesExist)
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(LocalPath);
                    FileInfo[] fileInfos = dirInfo.GetFiles();
                    foreach (FileInfo fileInfo in fileInfos)
                    {
                        // Find existing document, if found, use it.
                        if (this[fileInfo.Name] == null)
                        {
                            // Only names not already in the collection get a new Document, so
                            // existing instances keep their state across reloads.
                            document = new Document(fileInfo.Name);
                            InternalAddObject(document, publish);

                            // The document has been added; it must not be disposed.  Bug #3009
                            document = null;
                        }
                    }
                }
                catch (IOException e)
                {
                    // IO and access errors are only logged as warnings. Documents added before the
                    // failure stay in the collection.
                    Logger.Instance.Warn("Loading Documents: ");
                    Logger.Instance.Warn(e);
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.Instance.Warn("Loading Documents: ");
                    Logger.Instance.Warn(e);                    
                }
                finally
                {
                    // Dispose of the document, because it has not been added to the DocumentManager.  Bug #3009
                    if (document != null)
                        document.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds the document inside its own "job.createDocument" job. On failure the document is
        /// disposed, so callers must not use the instance they passed in unless it is returned.
        /// </summary>
        private Document InitDocument(Document document)
        {
            WorkManager.Instance.Prepare("job.createDocument", false);
            bool commitSucceeded = false;
            try
            {
                InternalAddObject(document, false);
                // A document that reached any commit state other than None counts as created even
                // when Commit itself returns false.
                if (WorkManager.Instance.Commit() || document.CurrentCommitState != CommitState.None)
                    commitSucceeded = true;
            }
            finally
            {
                // Dispose of the document, because it has not been added to the DocumentManager.  Bug #3009
                if (!commitSucceeded)                
                    document.Dispose();                
            }
            // Null means the document was not kept. An exception from InternalAddObject propagates
            // after the finally block has disposed the document.
            return commitSucceeded ? document : null;
        }

        public virtual Document CreateDocument(string name, string sourcePath)
        {            
            Document document = new Document(sourcePath, name);
            return InitDocument(document);
        }

        public virtual Document CreateDocument(Document sourceDocument)
        {
            if (sourceDocument == null)
                throw new ArgumentNullException("sourceDocument");
            // The copy keeps the source document's name.
            return CreateDocument(sourceDocument, sourceDocument.Name);                
        }
        
        public virtual Document CreateDocument(Document sourceDocument, string newName)
        {
            Document document = new Document(sourceDocument, newName);
            return InitDocument(document);
        }

        public virtual Document CreateDocument(string name)
        {
            return CreateDocument(name, Encoding.Default);
        }

        public virtual Document CreateDocument(string name, Encoding textEncoding)
        {
            Document document = new Document(name, textEncoding);
            return InitDocument(document);
        }

        public bool Delete(Document document)
        {
            return Delete((DiskObject)document);
        }
        /// <summary>
        /// Returns false for null, for objects that are not Documents, for locked documents, and
        /// whenever the commit fails.
        /// </summary>
        public override bool Delete(DiskObject obj)
        {
            bool success = false;
            if (obj != null)
            {
                WorkManager.Instance.Prepare("job.document.delete", false);
                Document document = obj as Document;
                if (document != null)
                {
                    if (document.IsOpen)
                        document.Close();
                    // A locked document is reported as a critical error on the job instead of
                    // being deleted.
                    if (document.IsLocked)
                    {
                        WorkManager.Instance.RaiseError(ErrorType.Critical, document,
                            "DocumentLockedError", null, document.DisplayPath);
                    }
                    else
                        success = base.Delete(document);
                }
                // Commit runs on every path after Prepare, including the locked and non-Document
                // cases, so the job is always closed.
                success = WorkManager.Instance.Commit() && success;
            }
            return success;
        }

        public override bool Rename(DiskObject obj, string newName)
        {
            bool success = false;
            if (obj != null)
            {
                WorkManager.Instance.Prepare("job.document.rename", false);
                success = base.Rename(obj, newName);
                // The commit result is ignored; only the outcome of the base rename is returned.
                WorkManager.Instance.Commit();
            }
            return success;
        }

        /// <summary>
        /// Get the document from the display path, determining if the collection
        /// was able to be found, and possibly performing a reload.
        /// </summary>
        /// <param name="displayPath">The display path of the document without parents.</param>
        /// <returns></returns>
        public IExplorerNode GetDocumentFromDisplayPath(string displayPath)
        {
            Document document = this[displayPath];
            if (document == null)
            {
                // On a miss, reload with publishing on, since the project is already open. The
                // result is still null if the file is not on disk.
                LoadDocuments(true);
                document = this[displayPath];
            }
            return document;
        }

        public virtual bool ValidDocument(string name)
        {
            return true;
        }
    }
}
