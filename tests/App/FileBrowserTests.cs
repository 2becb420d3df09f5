/*
 * Checks that the file browser's paste, rename and delete work on real files and folders under the
 * test folder `_folder`. Each test first builds its fixtures with `WriteFile` and `WriteFolder`.
 * It then calls fresh `FileListHandler` instances inside `OnUi`, and afterwards asserts on the
 * disk from the test thread. Folder cases hold a nested file, so the checks show whether the whole
 * tree was copied, moved, renamed or removed.
 */
using System.IO;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.File.UI.FileExplorers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>
    /// The file browser's jobs through its handler (FileListHandler), as its file list calls it on the main window: copy and paste,
    /// cut and paste, rename and delete, each of a file and of a folder.
    /// </summary>
    public partial class ApplicationJobsTests
    {
        /// <summary>
        /// Builds `name/sub/b.txt` holding "b`,` so tests can check a folder operation reached the
        /// nested level by looking for `b.txt`.
        /// </summary>
        private string WriteFolder(string name)
        {
            string path = Path.Combine(_folder, name);
            Directory.CreateDirectory(Path.Combine(path, "sub"));
            System.IO.File.WriteAllText(Path.Combine(path, "sub", "b.txt"), "b");
            return path;
        }

        [TestMethod, Timeout(60000)]
        public void FileBrowserPastesACopiedFileAndFolder()
        {
            string file = WriteFile("copied.txt", "cr sex");
            string folder = WriteFolder("copied");
            string into = Directory.CreateDirectory(Path.Combine(_folder, "into")).FullName;
            OnUi(() =>
            {
                // `Paste` takes the destination folder first and the source path second; the copy
                // keeps the source's own name under `into`.
                new FileListHandler().Paste(into, file, EPasteStyle.Copy);
                new FileListHandler().Paste(into, folder, EPasteStyle.Copy);
            });
            Assert.AreEqual("cr sex", System.IO.File.ReadAllText(Path.Combine(into, "copied.txt")));
            Assert.AreEqual("b", System.IO.File.ReadAllText(Path.Combine(into, "copied", "sub", "b.txt")));
            // `Copy` style must leave both sources in place, unlike `Cut` below.
            Assert.IsTrue(System.IO.File.Exists(file) && Directory.Exists(Path.Combine(folder, "sub")), "the originals stay");
        }

        [TestMethod, Timeout(60000)]
        public void FileBrowserPasteOfACutFileMovesIt()
        {
            string path = WriteFile("cut.job", "cr sex");
            string folder = Directory.CreateDirectory(Path.Combine(_folder, "pasted")).FullName;
            // `Cut` style moves the file, so it must exist at the destination and no longer at its
            // old path.
            OnUi(() => new FileListHandler().Paste(folder, path, EPasteStyle.Cut));
            Assert.AreEqual("cr sex", System.IO.File.ReadAllText(Path.Combine(folder, "cut.job")));
            Assert.IsFalse(System.IO.File.Exists(path));
        }

        [TestMethod, Timeout(60000)]
        public void FileBrowserRenamesAFileAndAFolder()
        {
            string file = WriteFile("rename.txt", "cr sex");
            string folder = WriteFolder("rename");
            OnUi(() =>
            {
                // `RenameDiskObject` gets only the new name, not a path, so the result stays in
                // the same parent (`_folder`), as the asserts below check.
                Assert.IsTrue(new FileListHandler().RenameDiskObject(file, "renamed.txt"));
                Assert.IsTrue(new FileListHandler().RenameDiskObject(folder, "renamed"));
            });
            Assert.AreEqual("cr sex", System.IO.File.ReadAllText(Path.Combine(_folder, "renamed.txt")));
            Assert.IsTrue(System.IO.File.Exists(Path.Combine(_folder, "renamed", "sub", "b.txt")));
            // Both old paths must be gone, so a rename that copied instead of moving fails here.
            Assert.IsFalse(System.IO.File.Exists(file) || Directory.Exists(folder));
        }

        [TestMethod, Timeout(60000)]
        public void FileBrowserDeletesAFileAndAFolder()
        {
            string file = WriteFile("delete.txt", "cr sex");
            string folder = WriteFolder("delete");
            OnUi(() =>
            {
                // The folder passed next still contains `sub/b.txt`, so `true` here also covers
                // deleting a non-empty folder.
                Assert.IsTrue(new FileListHandler().DeleteDiskObject(file));
                Assert.IsTrue(new FileListHandler().DeleteDiskObject(folder));
            });
            Assert.IsFalse(System.IO.File.Exists(file) || Directory.Exists(folder));
        }
    }
}
