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
        /// <summary>
        /// Static and shared by every test. Cleanup resets OnGet so one test's handler never runs
        /// in the next.
        /// </summary>
        private static readonly SpssConnectorTests.Texts _texts = new SpssConnectorTests.Texts();

        [ClassInitialize]
        public static void ClassInit(TestContext context) { OpenItemService.Register(_texts); }

        [TestInitialize]
        public void Init()
        {
            ResultTests.ProgramSettings();
            ScreenLogger.Instance.Init(_log = new LogDisplay(new LogDisplayHandler()));
            _jobs = new DiamondJobManager(null, null);
            StateManager.Instance.GlobalStateManager.ShowPrint = false;   // Preferences: no print lines in the log (with them the host can outlive the wait below after an error)
            _jobs.RegisterDiamondLogSettings(StateManager.Instance.GlobalStateManager);
            _documents = new DocumentManager(new RootFolder(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Diamond"), "diamond"));
            // The host processes already running before the test. Cleanup waits only for hosts
            // this test started.
            _hostsBefore = Hosts();
        }

        [TestCleanup]
        public void Cleanup()
        {
            _texts.OnGet = path => string.Empty;
            // The host ends by itself once the job has ended (after a cancel, once it has waited 10 s for the tables it is not asked for).
            var stopwatch = Stopwatch.StartNew();
            while (Hosts().Except(_hostsBefore).Any() && stopwatch.ElapsedMilliseconds < 30000) System.Threading.Thread.Sleep(100);
            // This is reached after at most about 30 s of polling every 100 ms.
            Assert.IsFalse(Hosts().Except(_hostsBefore).Any(), "the Diamond host is still running");
        }

        private static int[] Hosts()
        {
            // Processes can exit or refuse access while they are listed, so any failure just
            // counts as "not a host".
            return Process.GetProcesses().Where(p => { try { return p.StartInfo != null && IsHost(p.Id); } catch { return false; } }).Select(p => p.Id).ToArray();
        }

        private static bool IsHost(int pid)
        {
            // This reads the Linux /proc file system. Where it does not exist, IsHost is always
            // false and Cleanup finds no hosts.
            string cmdline = "/proc/" + pid + "/cmdline";
            return System.IO.File.Exists(cmdline) && System.IO.File.ReadAllText(cmdline).Contains("DORVERIO.Developer.Infrastructure.Diamond.exe");
        }

        private IDiamondJob Run(string job)
        {
            Document document = _documents[job] ?? _documents.CreateDocument(job);
            // The assertions after Run read the results straight away, so they rely on AddJob
            // returning only once the job has ended.
            return _jobs.AddJob(null, document, document.Open());
        }

        [TestMethod]
        public void JobRunsInTheHostAndGivesOneResultPerTable()
        {
            var asked = new List<string>();
            _texts.OnGet = path => { asked.Add(Path.GetFileName(path)); return string.Empty; };

            IDiamondJob job = Run("survey.job");

            Assert.AreEqual(1, _jobs.Count);
            Assert.IsTrue(job.Name.StartsWith("survey - ", StringComparison.Ordinal));
            Assert.AreEqual(2, job.ResultManager.Count, _log.Text);
            // The engine asks for the data file before the variable file.
            CollectionAssert.AreEqual(new[] { "survey.dat", "survey.var" }, asked);
            StringAssert.Contains(_log.Text, "Data file survey.dat: 3 variables, 8 records");

            var first = (DiamondResult)job.Children[0];
            DataTable table = first.ChartDataSet.Tables[0];
            DataRow femaleEast = table.Rows.Cast<DataRow>().Single(r => (string)r["Gender"] == "Female" && (string)r["Region"] == "East");
            Assert.AreEqual("2|100", femaleEast["freq"] + "|" + femaleEast["perc"]);
            // Female is 5 of the 8 records: 5 / 8 = 62.5 percent.
            Assert.AreEqual("Female|5|62.5|2|50.0|1|50.0|2|100.0", string.Join("|", first.Grids[0][1].Select(e => e.Text)));

            var second = (DiamondResult)job.Children[1];
            Assert.AreSame(second, first.NextResult);
            // North is 4 of the 8 records: 4 / 8 = 50.0 percent.
            Assert.AreEqual("North|4|50.0", string.Join("|", second.Grids[0][0].Select(e => e.Text)));
        }

        /// <summary>The job, .var and .dat that the SPSS connector writes from sample.sav, run in the host; TABLEEXPORT lines added to the
        /// job make DiamondJob.ProcessResults export a table to each format's file instead of the output explorer.</summary>
        [TestMethod]
        public void ConnectorJobCountsTheSavAndExportsEachFormat()
        {
            // A unique folder, deleted with everything written to it in the finally block.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string sav = Path.Combine(folder, "sample.sav");
                System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "spss", "sample.sav"), sav);
                SpssConnectorTests.ReadSpss(sav);
                var formats = new[] { "Csv", "Html", "Excel", "PowerPoint", "Pdf" };
                // For each format, this adds an export line followed by one more table, so every
                // format gets its own exported table file.
                System.IO.File.AppendAllLines(Path.ChangeExtension(sav, ".job"), formats.SelectMany(f => new[] { "TABLEEXPORT FORMAT=" + f + "; TYPE=Save; FILE=" + f, "!CROFF LongVariableName" }));
                // Switched back off in the finally block so other tests see Office as absent.
                ResultExportTests.OfficeInstalled(true);
                // Run looks up jobs through _documents, so it must point at the temporary folder.
                _documents = new DocumentManager(new RootFolder(null, folder, "spss"));

                IDiamondJob job = Run("sample.job");

                // The connector's two tables (!CROFF SCORE, !CROFF LongVariableName by the header SCORE; DP.2): the three cases of the .sav.
                Assert.AreEqual(2, job.ResultManager.Count, _log.Text);
                StringAssert.Contains(_log.Text, "Data file sample.dat: 3 variables, 3 records");
                var rows = ((DiamondResult)job.Children[1]).Grids[0];
                Assert.AreEqual("|Total|Zero|Ten points|No answer|7.50", string.Join("|", rows.Header[1].Select(e => e.Text)));
                // One is 1 of the 3 cases: 1 / 3 = 33.33 percent with two decimals.
                Assert.AreEqual("One|1|33.33|0|0.00|0|0.00|0|0.00|1|100.00", string.Join("|", rows[0].Select(e => e.Text)));
                Assert.AreEqual("Total|3|100.00|0|0.00|0|0.00|1|100.00|1|100.00", string.Join("|", rows[3].Select(e => e.Text)));

                // This gathers the text of the files whose path relative to the folder starts with
                // the format name. Chart images are left out because they are bitmaps, not text.
                Func<string, string> written = f => string.Join("\n", Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                    .Where(p => p.Substring(folder.Length + 1).StartsWith(f, StringComparison.Ordinal) && !p.EndsWith(".bmp", StringComparison.Ordinal)).Select(System.IO.File.ReadAllText));
                StringAssert.Contains(written("Csv"), "Total,3,100.00,0,0.00,0,0.00,1,100.00,1,100.00");
                StringAssert.Contains(written("Html"), ">One</td>");
                Assert.AreEqual(1, Directory.GetFiles(Path.Combine(folder, "Html"), "*Chart0.bmp").Length, "the HTML page's chart image");
                StringAssert.Contains(written("Excel"), "33.33");
                StringAssert.Contains(written("PowerPoint"), "33.33");
                StringAssert.Contains(written("Pdf"), "(33.33) Tj");
            }
            finally { ResultExportTests.OfficeInstalled(false); Directory.Delete(folder, true); }
        }

        [TestMethod]
        public void CancelStopsTheJobAndKeepsNoResult()
        {
            // The user cancels in the progress dialog once the engine has made a table and asks for the next file: the dialog's
            // handler stops the job and the progress subscriber cancels the work (ProgressSubscriptionHandler).
            ProgressDialogHandler.SetJobManager(_jobs);
            // Cancel is pressed on the UI thread, where the job's loop lets the dialog run (Application.DoEvents), while the engine waits for the file.
            int asked = 0;
            var pressed = new System.Threading.ManualResetEventSlim();
            // The third file request blocks the engine for up to 10 s until Cancel has been
            // pressed.
            _texts.OnGet = path => { if (++asked == 3) pressed.Wait(10000); return string.Empty; };
            IDiamondJob job;
            // A WinForms Timer ticks only while messages are pumped, so it fires during the
            // DoEvents calls in the job's loop.
            using (var press = new Timer { Interval = 10 })
            {
                // pressed.IsSet keeps the cancel from running more than once. Set releases the
                // waiting file request.
                press.Tick += (sender, e) => { if (asked >= 3 && !pressed.IsSet) { new ProgressDialogHandler().ExecuteCancel(); WorkManager.Instance.Cancel(); pressed.Set(); } };
                press.Start();
                job = Run("cancel.job");
            }

            Assert.AreEqual(0, job.ResultManager.Count, _log.Text);
            Assert.IsTrue(_log.Text.Split('\n').Any(line => line.Trim() == job.Name), _log.Text); // the log's Cancelled line
        }

        [TestMethod]
        public void EngineErrorReachesTheErrorEvent()
        {
            var errors = new List<string>();
            _jobs.Error += (sender, e) => errors.Add(e.Value);

            Run("error.job");

            // The engine's error arrives as a single message, with its line number, through the
            // manager's Error event.
            CollectionAssert.AreEqual(new[] { "Line 3: unknown command 'xx'" }, errors, _log.Text);
        }
    }
}
