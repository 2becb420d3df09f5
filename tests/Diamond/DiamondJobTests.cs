using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Notification;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.Services;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>Jobs run through DiamondJobManager, the Diamond host process and the engine stand-in.</summary>
    [TestClass]
    public class DiamondJobTests
    {
        private DiamondJobManager _jobs;
        private LogDisplay _log;
        private DocumentManager _documents;
        private int[] _hostsBefore;

        [TestInitialize]
        public void Init()
        {
            ResultTests.ProgramSettings();
            ScreenLogger.Instance.Init(_log = new LogDisplay(new LogDisplayHandler()));
            _jobs = new DiamondJobManager(null, null);
            StateManager.Instance.GlobalStateManager.ShowPrint = false;   // Preferences: no print lines in the log (with them the host can outlive the wait below after an error)
            _jobs.RegisterDiamondLogSettings(StateManager.Instance.GlobalStateManager);
            _documents = new DocumentManager(new RootFolder(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Diamond"), "diamond"));
            _hostsBefore = Hosts();
        }

        [TestCleanup]
        public void Cleanup()
        {
            // The host ends by itself once the job has ended.
            var stopwatch = Stopwatch.StartNew();
            while (Hosts().Except(_hostsBefore).Any() && stopwatch.ElapsedMilliseconds < 15000) System.Threading.Thread.Sleep(100);
            Assert.IsFalse(Hosts().Except(_hostsBefore).Any(), "the Diamond host is still running");
        }

        private static int[] Hosts()
        {
            return Process.GetProcesses().Where(p => { try { return p.StartInfo != null && IsHost(p.Id); } catch { return false; } }).Select(p => p.Id).ToArray();
        }

        private static bool IsHost(int pid)
        {
            string cmdline = "/proc/" + pid + "/cmdline";
            return System.IO.File.Exists(cmdline) && System.IO.File.ReadAllText(cmdline).Contains("DORVERIO.Developer.Infrastructure.Diamond.exe");
        }

        private IDiamondJob Run(string job)
        {
            Document document = _documents[job] ?? _documents.CreateDocument(job);
            return _jobs.AddJob(null, document, document.Open());
        }

        [TestMethod]
        public void JobRunsInTheHostAndGivesOneResultPerTable()
        {
            IDiamondJob job = Run("survey.job");

            Assert.AreEqual(1, _jobs.Count);
            Assert.IsTrue(job.Name.StartsWith("survey - ", StringComparison.Ordinal));
            Assert.AreEqual(2, job.ResultManager.Count, _log.Text);
            StringAssert.Contains(_log.Text, "Data file survey.dat: 3 variables, 8 records");

            var first = (DiamondResult)job.Children[0];
            DataTable table = first.ChartDataSet.Tables[0];
            DataRow femaleEast = table.Rows.Cast<DataRow>().Single(r => (string)r["Gender"] == "Female" && (string)r["Region"] == "East");
            Assert.AreEqual("2|100", femaleEast["freq"] + "|" + femaleEast["perc"]);
            Assert.AreEqual("Female|5|62.5|2|50.0|1|50.0|2|100.0", string.Join("|", first.Grids[0][1].Select(e => e.Text)));

            var second = (DiamondResult)job.Children[1];
            Assert.AreSame(second, first.NextResult);
            Assert.AreEqual("North|4|50.0", string.Join("|", second.Grids[0][0].Select(e => e.Text)));
        }

        [TestMethod]
        public void CancelStopsTheJob()
        {
            // The user presses Cancel in the progress dialog once the running job reports its progress.
            ProgressDialogHandler.SetJobManager(_jobs);
            var cancel = new CancelOnProgress();
            WorkManager.Instance.Publications.ProgressPublication.Subscribe(cancel);
            IDiamondJob job;
            try { job = Run("survey.job"); }
            finally { WorkManager.Instance.Publications.ProgressPublication.Unsubscribe(cancel); }

            // The engine stops where it was: the job's second table never comes.
            StringAssert.Contains(_log.Text, "Job cancelled");
            Assert.IsTrue(job.ResultManager.Count < 2, _log.Text);
        }

        private class CancelOnProgress : ISubscriber
        {
            private bool _cancelled;
            public bool OnEvent(IPublicationEvent[] events)
            {
                if (!_cancelled && events.OfType<ProgressPublicationEvent>().Any(e => e.MessageKey == "progress.updating")) { _cancelled = true; new ProgressDialogHandler().ExecuteCancel(); }
                return false;
            }
        }

        [TestMethod]
        public void EngineErrorReachesTheErrorEvent()
        {
            var errors = new List<string>();
            _jobs.Error += (sender, e) => errors.Add(e.Value);

            Run("error.job");

            CollectionAssert.AreEqual(new[] { "Line 3: unknown command 'xx'" }, errors, _log.Text);
        }
    }
}
