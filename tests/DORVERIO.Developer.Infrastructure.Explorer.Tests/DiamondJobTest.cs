/*
 * Exercises Diamond jobs, the job manager and result serialization. Before each test a document
 * named "TestDocument" is created under a "diamond" root folder in the current working directory.
 * The job tests run a Diamond script through DiamondJob.Execute. The manager tests add the
 * document's text as a job and check lookup by index and name, back-references and removal. The
 * last test feeds every XML file in a resources folder to ResultSerializer.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization;
using DORVERIO.Developer.Infrastructure.Common;
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    [TestClass]
    public class DiamondTest
    {
        private IDocument _jobFile;

        [TestInitialize]
        public void InitializeTests()
        {
            string currentFolder = Environment.CurrentDirectory;
            RootFolder rootFolder = new RootFolder(null, currentFolder, "diamond");
            DocumentManager documentManager = new DocumentManager(rootFolder);
            // The document is created fresh before every test, and JobManagerTest and OverAllTest
            // later read its text with Open.
            _jobFile = documentManager.CreateDocument("TestDocument");            
        }

        [TestMethod]
        public void JobValidTest()
        {
            // Script lines are separated by CRLF; the two job tests use the same script except for
            // the value on its "dp" line (.0 here).
            string codeString ="de C:\\Diamond\\c4832dsh\r\ndv C:\\Diamond\\c4832rp\r\ntv\r\ne: Example of 4 crossings horizontally and vertically linked together\r\nend\r\nrc\r\ncr GSL*regio/kh/cr lft*regio\r\nkv\r\n#rc\r\nrl\r\ndp .0\r\ncr GSL*welstand/kh/cr lft*welstand\r\nstop";
            DiamondJob _diamondJob = new DiamondJob(_jobFile, codeString, "Job Test");
            // There is no assertion, so the test passes exactly when construction and Execute
            // throw no exception.
            _diamondJob.Execute();
        }

        [TestMethod]
        public void JobInvalidTest()
        {
            // Same script as JobValidTest except the "dp" line value is .99.
            string codeString = "de C:\\Diamond\\c4832dsh\r\ndv C:\\Diamond\\c4832rp\r\ntv\r\ne: Example of 4 crossings horizontally and vertically linked together\r\nend\r\nrc\r\ncr GSL*regio/kh/cr lft*regio\r\nkv\r\n#rc\r\nrl\r\ndp .99\r\ncr GSL*welstand/kh/cr lft*welstand\r\nstop";
            DiamondJob _diamondJob = new DiamondJob(_jobFile, codeString, "Job Test");
            _diamondJob.Execute();
        }

        [TestMethod]
        public void JobManagerTest()
        {
            // Both constructor arguments are null; a new manager must start with zero children.
            DiamondJobManager _diamondJobManager = new DiamondJobManager(null, null);
            Assert.AreEqual(_diamondJobManager.Children.Count, 0);
            
            string codeString = _jobFile.Open();
            string name = _jobFile.Name;
            // The job is keyed by the document's name, which the checks below use with Contains
            // and the string indexer.
            IDiamondJob _diamondJob = _diamondJobManager.AddJob(null, codeString, name);
            Assert.AreEqual(_diamondJobManager.Children.Count, 1);
            Assert.IsTrue(_diamondJobManager.Contains(_diamondJob.Name));
            Assert.AreEqual(_diamondJob, _diamondJobManager[_diamondJob.Name]);
            Assert.AreEqual(_diamondJob.Manager, _diamondJobManager);
            Assert.AreEqual(_diamondJob, _diamondJobManager.Children[0]);

            // Removal is by position; index 0 is the only job, so both the count and the name
            // lookup must show it gone.
            _diamondJobManager.RemoveAt(0);
            Assert.AreEqual(_diamondJobManager.Children.Count, 0);
            Assert.IsFalse(_diamondJobManager.Contains(_diamondJob.Name));

        }

        [TestMethod]
        public void OverAllTest()
        {
            DiamondJobManager _diamondJobManager = new DiamondJobManager(null, null);

            string codeString = _jobFile.Open();
            string name = _jobFile.Name;
            IDiamondJob _diamondJob = _diamondJobManager.AddJob(null, codeString, name);

            // The "as" cast yields null if the first child is not an IDiamondResult; the variables
            // then keep their defaults (empty name, null root).
            IDiamondResult _diamondResult = _diamondJob.Children[0] as IDiamondResult;
            
            bool DiamondResultOwnedByDiamondJob = false;
            string resultName = string.Empty;
            IExplorerNode _rootNode = null;
            if (_diamondResult != null)
            {
                resultName = _diamondResult.Name;
                _rootNode = _diamondResult.RootNode;
                DiamondResultOwnedByDiamondJob = _diamondResult.IsOwnedBy(_diamondJob);
            }

            Assert.IsTrue(_diamondJob.Contains(resultName));
            // With a null result, _rootNode stays null and this assertion fails because the job is
            // not null, so that case still fails the test.
            Assert.AreEqual(_rootNode, _diamondJob);
            Assert.IsTrue(DiamondResultOwnedByDiamondJob);
        }
        [TestMethod]
        public void DiamondXMLToDataTable()
        {
            // The path is relative to the working directory, so the test run must deploy
            // Resources/NIPOXMLTables next to the binaries; Directory.GetFiles throws if the
            // folder is missing.
            string _outerResultDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, "Resources", "NIPOXMLTables");
            int i = 0;
            string[] resultFiles = Directory.GetFiles(_outerResultDirectory);

            // Only files directly in the folder are read; the index passed to CreateChartDataSet
            // follows the order GetFiles returns, which is not guaranteed to be sorted, e.g. 0 for
            // the first file returned, 1 for the next.
            foreach (var item in resultFiles)
            {
                string outputXML = System.IO.File.ReadAllText(item);
                ResultSerializer _resultSerializer = new ResultSerializer(outputXML);
                _resultSerializer.CreateChartDataSet(i);
                i++;
            }
        }
  
    }

}
