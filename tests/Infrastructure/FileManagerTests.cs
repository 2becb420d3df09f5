using System;
using System.IO;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    [TestClass]
    public class FileManagerTests
    {
        private string _folder;

        [TestInitialize]
        public void Init()
        {
            _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(_folder, "src", "sub"));
            Directory.CreateDirectory(Path.Combine(_folder, "dest"));
            System.IO.File.WriteAllText(Path.Combine(_folder, "src", "a.txt"), "a");
            System.IO.File.WriteAllText(Path.Combine(_folder, "src", "sub", "b.txt"), "b");
        }

        [TestCleanup]
        public void Cleanup() { Directory.Delete(_folder, true); }

        private string P(params string[] parts) { return Path.Combine(_folder, Path.Combine(parts)); }

        [TestMethod]
        public void CopyFileIntoFolderKeepsTheOriginal()
        {
            Assert.IsTrue(FileManager.FileInstance(P("src", "a.txt")).Paste(P("dest"), false));
            Assert.AreEqual("a", System.IO.File.ReadAllText(P("dest", "a.txt")));
            Assert.IsTrue(System.IO.File.Exists(P("src", "a.txt")));
        }

        [TestMethod]
        public void MoveFolderTakesItsContents()
        {
            Assert.IsTrue(FileManager.FolderInstance(P("src")).Paste(P("dest"), true));
            Assert.AreEqual("b", System.IO.File.ReadAllText(P("dest", "src", "sub", "b.txt")));
            Assert.IsFalse(Directory.Exists(P("src")));
        }

        [TestMethod]
        public void CopyFolderCopiesSubfolders()
        {
            Assert.IsTrue(FileManager.FolderInstance(P("src")).Paste(P("copy"), false));
            Assert.AreEqual("b", System.IO.File.ReadAllText(P("copy", "sub", "b.txt")));
            Assert.IsTrue(Directory.Exists(P("src", "sub")));
        }

        [TestMethod]
        public void RenameFileAndFolder()
        {
            Assert.IsTrue(FileManager.FileInstance(P("src", "a.txt")).Rename("c.txt"));
            Assert.IsTrue(FileManager.FolderInstance(P("src", "sub")).Rename("other"));
            Assert.AreEqual("a", System.IO.File.ReadAllText(P("src", "c.txt")));
            Assert.IsTrue(System.IO.File.Exists(P("src", "other", "b.txt")));
            Assert.IsFalse(System.IO.File.Exists(P("src", "a.txt")) || Directory.Exists(P("src", "sub")));
        }

        [TestMethod]
        public void RenameOntoAnExistingFileIsRefused()
        {
            System.IO.File.WriteAllText(P("src", "c.txt"), "c");
            Assert.IsFalse(FileManager.FileInstance(P("src", "a.txt")).Rename("c.txt"));
            Assert.AreEqual("a", System.IO.File.ReadAllText(P("src", "a.txt")));
            Assert.AreEqual("c", System.IO.File.ReadAllText(P("src", "c.txt")));
        }

        [TestMethod]
        public void DeleteFileAndFolder()
        {
            Assert.IsTrue(FileManager.FileInstance(P("src", "a.txt")).Delete());
            Assert.IsTrue(FileManager.FolderInstance(P("src")).Delete());
            Assert.IsFalse(Directory.Exists(P("src")));
        }
    }
}
