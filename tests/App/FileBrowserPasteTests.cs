using System.IO;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.File.UI.FileExplorers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>
    /// The file browser's Cut and Paste, through the program's file list handler on the main window's thread
    /// (the handler hands the main window to the file operation).
    /// </summary>
    public partial class ApplicationJobsTests
    {
        [TestMethod, Timeout(60000)]
        public void FileBrowserPasteOfACutFileMovesIt()
        {
            string path = WriteFile("cut.job", "cr sex");
            string folder = Directory.CreateDirectory(Path.Combine(_folder, "pasted")).FullName;
            OnUi(() => new FileListHandler().Paste(folder, path, EPasteStyle.Cut));
            Assert.AreEqual("cr sex", System.IO.File.ReadAllText(Path.Combine(folder, "cut.job")));
            Assert.IsFalse(System.IO.File.Exists(path));
        }
    }
}
