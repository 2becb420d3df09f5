/*
 * DocumentManager is tested over a fresh folder in the temp directory for each test, covering
 * save, open, copy under a new name and delete, with checks on both the files on disk and the
 * manager's indexer. Init creates the folder and Cleanup deletes it recursively, so no test sees
 * another's files.
 */
using System;
using System.IO;
using DORVERIO.Developer.Infrastructure.Explorer;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    [TestClass]
    public class DocumentTests
    {
        private string _folder;
        private DocumentManager _documents;

        [TestInitialize]
        public void Init()
        {
            _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_folder);
            _documents = new DocumentManager(new RootFolder(null, _folder, "tests"));
        }

        [TestCleanup]
        public void Cleanup() { Directory.Delete(_folder, true); }

        [TestMethod]
        public void SaveWritesTheTextAndOpenReadsItBack()
        {
            Document document = _documents.CreateDocument("job.txt");
            document.Save("cr sex*regio");
            // The file is read straight from disk, so the check proves Save wrote it rather than
            // only keeping the text in memory.
            Assert.AreEqual("cr sex*regio", System.IO.File.ReadAllText(Path.Combine(_folder, "job.txt")));
            Assert.AreEqual("cr sex*regio", document.Open());
        }

        [TestMethod]
        public void SaveAsCopiesTheDocumentUnderTheNewName()
        {
            Document source = _documents.CreateDocument("job.txt");
            source.Save("cr regio");
            // This overload takes an existing document, and its content is expected in the new
            // file while the source file stays.
            Document copy = _documents.CreateDocument(source, "copy.txt");
            Assert.IsNotNull(copy);
            Assert.AreEqual("cr regio", System.IO.File.ReadAllText(Path.Combine(_folder, "copy.txt")));
            // The indexer by file name must return the very instance that was created, not an
            // equal copy.
            Assert.AreSame(copy, _documents["copy.txt"]);
            Assert.IsTrue(System.IO.File.Exists(Path.Combine(_folder, "job.txt")));
        }

        [TestMethod]
        public void DeleteRemovesTheFileAndTheDocument()
        {
            Document document = _documents.CreateDocument("job.txt");
            document.Save("x");
            Assert.IsTrue(_documents.Delete(document));
            Assert.IsFalse(System.IO.File.Exists(Path.Combine(_folder, "job.txt")));
            // After Delete the indexer gives null for the removed name.
            Assert.IsNull(_documents["job.txt"]);
        }

        /// <summary>Save as with the filter of all the program's files (several patterns) keeps the name typed.</summary>
        [TestMethod]
        public void AllFilesFilterKeepsTheTypedName()
        {
            // FilterIndex is 1-based, so 1 selects "All Files", whose two patterns give no single
            // extension to append to the name "a".
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = "All Files|*.job;*.var|Job file|*.job", FilterIndex = 1, FileName = Path.Combine(_folder, "a") })
            {
                DORVERIO.Developer.Infrastructure.Common.FileTypeManager.SetFileNameExtension(dialog);
                Assert.AreEqual(Path.Combine(_folder, "a"), dialog.FileName);
            }
        }
    }
}
