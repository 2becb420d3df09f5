using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.Services;
using GlobalSettings.PluginManager;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>The SPSS connector plug-in (plugins/SPSSConnector.dll) run through PluginManager on tests/Resources/spss/sample.sav.</summary>
    [TestClass]
    public class SpssConnectorTests
    {
        /// <summary>
        /// Each test gets its own temporary folder, which Cleanup deletes with everything the
        /// plug-in wrote into it.
        /// </summary>
        private string _folder;

        /// <summary>The texts a job stores for the engine, kept as the editor tabs keep them (the program's DocumentTabView needs the main window).</summary>
        internal class Texts : IDocumentTabView
        {
            public Func<string, string> OnGet = path => string.Empty;
            public readonly Dictionary<string, string> Stored = new Dictionary<string, string>();
            public void ClearTexts() { Stored.Clear(); }
            /// <summary>
            /// Stored texts win; any other path falls back to OnGet, which by default answers with
            /// an empty string.
            /// </summary>
            public string GetText(string path) { string text; return Stored.TryGetValue(path, out text) ? text : OnGet(path); }
            public void StoreText(string key, string value) { Stored[key] = value; }
            /// <summary>
            /// Nothing is written out, so what the job stores stays in Stored for the assertions.
            /// </summary>
            public void StoreTexts() { }
        }

        [TestInitialize]
        public void Init()
        {
            // A fresh GUID name keeps tests from seeing each other's .var, .job, .dat and .xml
            // files.
            _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            // The plug-in writes its outputs next to the .sav, so working on a copy keeps the
            // resource folder unchanged.
            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "spss", "sample.sav"), SampleFile(".sav"));
        }

        [TestCleanup]
        public void Cleanup() { Directory.Delete(_folder, true); }

        private string SampleFile(string extension) { return Path.Combine(_folder, "sample" + extension); }

        /// <summary>
        /// Drops a leading U+FEFF from each line, so comparisons don't depend on whether a
        /// byte-order mark is written.
        /// </summary>
        private static string[] Lines(string path) { return System.IO.File.ReadAllLines(path).Select(l => l.TrimStart('\uFEFF')).ToArray(); }

        /// <summary>Runs the action while a timer answers the plug-in's modal dialogs as a user would: Accept on Form1, OK on message boxes.</summary>
        private static T WithUser<T>(Func<T> action)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's message loop
            // keeps it ticking while the plug-in waits. Disposing it after the action stops the
            // answering.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // Clicking or closing changes OpenForms, so the loop walks a copy.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // The search goes into child controls, so the button is found inside
                        // panels too.
                        Control[] accept = form.Controls.Find("acceptButton", true);
                        if (form.GetType().FullName == "SPSSConnector.Form1" && accept.Length > 0) ((Button)accept[0]).PerformClick();
                        else if (form.Modal && form.GetType().Name.Contains("MessageBox")) form.Close();
                    }
                };
                timer.Start();
                return action();
            }
        }

        internal static List<string> ReadSpss(string sav)
        {
            return WithUser(() => PluginManager.Instance.PerformPluginAction("SPSSConnector", "readSPSS", new[] { sav }));
        }

        [TestMethod]
        public void ReadSpssWritesTheAtenaFilesFromTheSav()
        {
            // The list is a heading followed by the .var and .job paths. The .dat and .xml are
            // written too but are not listed.
            CollectionAssert.AreEqual(new[] { "SPSS Converter Output Files", SampleFile(".var"), SampleFile(".job") }, ReadSpss(SampleFile(".sav")));

            // Numeric variables are used, text ones (NAME, COMMENT) not; value labels and the long variable name as in the .sav.
            CollectionAssert.AreEqual(new[] { "*ID [SPSS:ID]: Respondent id", "", "*SCORE [SPSS:SCORE]: Score (0-10)", "0: Zero", "10: Ten points", "99: No answer", "",
                "*LongVariableName [SPSS:LongVariableName]: ", "1: One", "2: Two", "" }, Lines(SampleFile(".var")));
            string[] job = Lines(SampleFile(".job"));
            Assert.AreEqual("DE sample", job[0]);
            // Only presence is checked; the job's other lines and their order are not.
            CollectionAssert.IsSubsetOf(new[] { "CR SCORE*?0", "**!CROFF ID", "!CROFF SCORE", "!CROFF LongVariableName" }, job);
            // Fixed columns: ID F8.0, SCORE F8.2 (system-missing as blanks), LongVariableName F3.0.
            CollectionAssert.AreEqual(new[] { "       1    7.50  1", "       2          2", "       3   99.00300" }, Lines(SampleFile(".dat")));
            XElement xml = XElement.Load(SampleFile(".xml"));
            Assert.AreEqual("sample.sav", (string)xml.Element("savName"));
            CollectionAssert.AreEqual(new[] { "ID:true", "SCORE:true", "NAME:false", "LONGVARIABLENAME:true", "COMMENT:false" },
                xml.Element("varsAT").Elements().Select(v => v.Element("name").Value + ":" + v.Element("used").Value).ToArray());
        }

        [TestMethod]
        public void ExecuteJobResyncsAChangedVarFile()
        {
            ReadSpss(SampleFile(".sav"));
            // The user adds the text variable NAME to the .var; the job's DE line names the data file whose .xml marks it as the connector's.
            System.IO.File.AppendAllText(SampleFile(".var"), "*NAME *TEK [SPSS:NAME]: Name of respondent" + Environment.NewLine);
            var texts = new Texts();
            // The job hands its texts to the registered view, which is why the engine's .var is
            // read from texts.Stored below.
            OpenItemService.Register(texts);
            var job = new DiamondJob(System.IO.File.ReadAllText(SampleFile(".job")), "sample", _folder + Path.DirectorySeparatorChar);

            // The resync is run under WithUser so any dialogs it shows are answered.
            Assert.IsTrue(WithUser(() => job.ParseJobForSPSSConnector()));

            // The engine gets the .var with the [SPSS:..] references turned into columns of the new .dat, which now holds NAME too.
            string[] var = texts.Stored[SampleFile(".var")].Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // Start columns add up the widths in the .dat. ID takes 1 to 8, LongVariableName 17 to
            // 19, and NAME starts at 20 with 12 characters, so "Alice" is padded with 7 blanks.
            CollectionAssert.IsSubsetOf(new[] { "*ID 1L8: Respondent id", "*SCORE 9L6.2: Score (0-10)", "*LongVariableName 17L3: ", "*NAME *TEK 20L12: Name of respondent" }, var.Select(l => l.TrimStart('\uFEFF')).ToArray());
            CollectionAssert.AreEqual(new[] { "       1    7.50  1Alice       ", "       2          2Bob         ", "       3   99.00300            " }, Lines(SampleFile(".dat")));
            // Four variables are used now: ID, SCORE, LONGVARIABLENAME and NAME.
            Assert.AreEqual(4, XElement.Load(SampleFile(".xml")).Element("varsAT").Elements().Count(v => v.Element("used").Value == "true"));
            // Keeps texts reachable until the job's results have been checked.
            GC.KeepAlive(texts);
        }
    }
}
