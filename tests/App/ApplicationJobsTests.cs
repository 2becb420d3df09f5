/*
 * Runs the editor application from a test thread and checks its jobs. The assembly initializer
 * points the settings variables at a unique temporary folder, and the class initializer starts the
 * program on its own STA thread with a message loop, after which every job goes to that thread
 * through OnUi. Tests write their input files into a per-class temporary folder, run the program's
 * command handlers on the UI thread, and assert on the explorer state and the active text editor.
 * A modal window that a command opens is answered by Answer, which must be armed before the
 * command runs because its timer does the clicking from inside the modal loop. After each test,
 * TestCleanup closes popups and open documents without saving, and ClassCleanup ends the loop and
 * detaches the application's progress subscriber.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Common.UI.Forms.Helpers;
using DORVERIO.Developer.Processor.App.UIHandlers;
using DORVERIO.Developer.Processor.UI.Forms;
using DORVERIO.Developer.Processor.App;
using DORVERIO.File.UI.FileExplorers;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TextEditor = DORVERIO.Developer.Common.App.TextEditor;

namespace DORVERIO.Developer.Tests
{
    /// <summary>
    /// Points the user settings of the whole test run at a temporary folder, before any test reads them.
    /// </summary>
    [TestClass]
    public class TestUserSettings
    {
        /// <summary>
        /// The root of this run's settings folder, kept so that the assembly cleanup can delete it.
        /// </summary>
        private static string _folder;

        /// <summary>
        /// AssemblyInitialize runs once, before the first test of any class in the assembly, so the
        /// variables are set before anything in the process reads them.
        /// </summary>
        [AssemblyInitialize]
        public static void UseTemporarySettingsFolder(TestContext context)
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own folder
            // name and never reuses settings from an earlier run.
            _folder = Path.Combine(Path.GetTempPath(), "dorverio-test-settings-" + Guid.NewGuid().ToString("N"));
            // Following the XDG base directory variables, data and configuration resolve to the
            // "share" and "config" subfolders of that one folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "config"));
        }

        [AssemblyCleanup]
        public static void RemoveTemporarySettingsFolder()
        {
            // The folder exists only if something wrote settings into it. An IOException, for
            // example from a file still in use, is swallowed so that cleanup cannot fail a run
            // whose tests passed.
            try { if (Directory.Exists(_folder)) Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The jobs of the editor application, run through the program's own command handlers on the main window
    /// (brought up once, on a UI thread of its own, as Program.Main and DeveloperApplicationBase.Run bring it up).
    /// </summary>
    [TestClass]
    public partial class ApplicationJobsTests
    {
        /// <summary>
        /// The folder that holds this class's input and output files, created in Start and deleted
        /// in Stop.
        /// </summary>
        private static string _folder;
        /// <summary>
        /// Set on the UI thread when startup throws, then read by the test thread once the ready
        /// event is set; it also keeps the message loop from starting.
        /// </summary>
        private static Exception _startError;

        /// <summary>
        /// The class initializer runs once before the first test of this class. It blocks until the
        /// UI thread has either finished startup or failed.
        /// </summary>
        [ClassInitialize]
        public static void Start(TestContext context)
        {
            _folder = Path.Combine(Path.GetTempPath(), "dorverio-app-jobs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            // Set by the UI thread whether startup succeeded or not, so that the wait below never
            // has to run out its full time.
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                try
                {
                    // The resource service is initialized before the processor's resource manager
                    // is registered with it.
                    ResourceService.Manager.Init();
                    // IsLoading stays true while the application is registered and its settings
                    // restored, and is cleared before the startup command runs.
                    StateManager.Instance.GlobalStateManager.IsLoading = true;
                    ResourceService.Manager.Register(Processor.App.Services.DORVERIOProcessorResourceManager.Instance);
                    StateManager.Instance.RegisterApplication(DORVERIOProcessorApplication.App);
                    StateManager.Instance.RestoreSettings();
                    StateManager.Instance.GlobalStateManager.IsLoading = false;
                    // The startup command runs before the main window is shown, and the
                    // application is woken only after the window is up.
                    new StartupCommandHandler().Execute();
                    FormMain.Instance.Show();
                    DORVERIOProcessorApplication.App.Wakeup();
                }
                catch (Exception e) { _startError = e; }
                // The event is set before Application.Run, because Run blocks for the life of the
                // loop and the waiting test thread would otherwise never wake.
                ready.Set();
                // Application.Run with no form keeps the thread's message loop going until
                // ExitThread is called in Stop. Every BeginInvoke from OnUi is dispatched by this
                // loop.
                if (_startError == null) Application.Run();
            });
            // As a background thread it cannot keep the test process alive if the loop never ends.
            ui.IsBackground = true;
            // Windows Forms windows and their dialogs require a single-threaded apartment, and the
            // apartment must be set before the thread starts.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // If startup takes more than 60 seconds, the assertion fails the class initializer and
            // no test of the class runs.
            Assert.IsTrue(ready.WaitOne(60000), "the application did not come up");
            // Rethrowing on the test thread makes the class initializer fail with the startup
            // error itself.
            if (_startError != null) throw _startError;
        }

        /// <summary>
        /// EndOfClass runs this cleanup right after this class's last test, not at the end of the
        /// assembly, so the window and subscriber are gone before other classes run.
        /// </summary>
        [ClassCleanup(ClassCleanupBehavior.EndOfClass)]
        public static void Stop()
        {
            // When startup failed there is no message loop, so nothing is sent to the UI thread
            // and only the subscriber and folder are cleaned up.
            if (_startError == null)
            {
                OnUi(() =>
                {
                    // Each view is made clean before it is closed, so that no save dialog opens
                    // and blocks the close. The list is copied because closing removes views from
                    // OpenItems.
                    foreach (IExplorerView view in State.OpenItems.ToList()) { view.MakeClean(); new CloseCommandHandler().Execute(view, false); }
                    FormMain.Instance.Hide();
                    // ExitThread ends the loop started by Application.Run, which lets the UI
                    // thread finish.
                    Application.ExitThread();
                });
            }
            // The application's progress and error subscriber would show its dialogs to the tests that run after this class: it leaves with the application.
            var progress = (ISubscriber)typeof(DeveloperApplicationBase).GetField("_progressSub", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The same subscriber is removed from both the progress and the error publications.
            WorkManager.Instance.Publications.ProgressPublication.Unsubscribe(progress);
            WorkManager.Instance.Publications.ErrorPublication.Unsubscribe(progress);
            // An IOException is swallowed, so that a file still held open does not fail the
            // cleanup.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Runs after every test, so the next test starts with only the main window and no
        /// documents left open by this one.
        /// </summary>
        [TestCleanup]
        public void CloseDocuments()
        {
            OnUi(() =>
            {
                // Every form except the main window is closed first: popups such as Find or
                // Replace left open by a test.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != FormMain.Instance).ToList()) form.Close();
                // Only dirty views need MakeClean. Unsaved edits are dropped, and the close asks
                // nothing.
                foreach (IExplorerView view in State.OpenItems.ToList()) { if (view.IsDirty) view.MakeClean(); new CloseCommandHandler().Execute(view, false); }
            });
        }

        /// <summary>
        /// A shortcut to the explorer state that holds the open items, the current view, the
        /// selection and the recent files.
        /// </summary>
        private static IExplorerState State
        {
            get { return StateManager.Instance.ApplicationStateManager.ExplorerState; }
        }

        /// <summary>The files open in editor tabs (the untouched new file shown when nothing else is open does not count).</summary>
        private static int Tabs
        {
            // Every open item is cast to Document. Example: two opened files plus the untouched
            // new file give 2.
            get { return State.OpenItems.Count(view => !((Document)view).IsTemporary && InTab(view)); }
        }

        private static bool InTab(IExplorerView view)
        {
            // A view is in a tab when it is a key of the active tab view's OpenViews.
            return FormMain.Instance.ActiveDocTabView.OpenViews.ContainsKey(view);
        }

        /// <summary>Runs a job on the UI thread and waits for it (a job that hangs fails the test instead of the run).</summary>
        private static T OnUi<T>(Func<T> job)
        {
            // BeginInvoke queues the job on the UI thread's loop. The caller must be on another
            // thread, since blocking the loop here would keep the job from ever running until the
            // 20-second wait fails.
            IAsyncResult result = FormMain.Instance.BeginInvoke(job);
            Assert.IsTrue(result.AsyncWaitHandle.WaitOne(20000), "the job did not end");
            // EndInvoke returns the job's result and raises on this thread any exception the job
            // threw, so assertion failures inside a job fail the test.
            return (T)FormMain.Instance.EndInvoke(result);
        }

        private static void OnUi(Action job)
        {
            // Wraps the action as a function that returns 0, so that one path does the invoking
            // and waiting.
            OnUi(() => { job(); return 0; });
        }

        /// <summary>Answers the next modal window of the given kind as a user would, from a timer that runs inside its modal loop.</summary>
        private static void Answer<TForm>(Action<TForm> answer) where TForm : Form
        {
            // The match is a plain cast: any open form of type TForm, or of a type derived from
            // it.
            Answer(form => form as TForm, answer);
        }

        private static void Answer<TForm>(Func<Form, TForm> match, Action<TForm> answer) where TForm : Form
        {
            // A Windows Forms timer ticks on the UI thread. Its messages are still dispatched
            // while a modal window runs its own loop, so the answer runs while the command that
            // opened the window is blocked in ShowDialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // The timer gives up after 100 ticks of 50 ms, about five seconds, if no matching
            // window has appeared.
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                // Only a visible window matches, so that a hidden form of the same type is not
                // answered.
                TForm form = Application.OpenForms.Cast<Form>().Select(match).FirstOrDefault(f => f != null && f.Visible);
                if (form == null && ++ticks < 100) return;
                // The timer is stopped and disposed at the first match, so each Answer call
                // answers exactly one window.
                timer.Stop();
                timer.Dispose();
                if (form == null)
                {
                    // Nothing of the kind came: end whatever window waits, so that the test fails instead of hanging.
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != FormMain.Instance && f.Modal).ToList())
                        other.DialogResult = DialogResult.Cancel;
                    return;
                }
                // If the answer throws, the window is cancelled and closed so that the blocked
                // command can return, and the exception is rethrown.
                try { answer(form); }
                catch { form.DialogResult = DialogResult.Cancel; form.Close(); throw; }
            };
            // Arming only starts the timer. The command that opens the window must be run after
            // this call, on the same thread.
            timer.Start();
        }

        /// <summary>
        /// The button is found by field name through Field, so a renamed field fails the test with
        /// a MissingFieldException.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)Field(form, button)).PerformClick();
        }

        /// <summary>
        /// GetField with NonPublic does not return private fields declared in a base class, which
        /// is why the loop walks the BaseType chain itself, from the runtime type up to object.
        /// </summary>
        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(owner);
            }
            // The exception carries both the runtime type name and the field name.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void CloseMessageBoxes()
        {
            // The message box is matched by its type name and answered OK.
            Answer(form => form.GetType().Name == "MessageBoxForm" ? form : null, form => form.DialogResult = DialogResult.OK);
        }

        /// <summary>
        /// Existing files with the same name are overwritten, and the full path is returned for
        /// Open and for the checks after the job.
        /// </summary>
        private string WriteFile(string name, string text)
        {
            string path = Path.Combine(_folder, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Opens the file the way the program opens a path it is given.
        /// </summary>
        private static void Open(string path)
        {
            new OpenSelectedFileCommandHandler().Execute(path);
        }

        [TestMethod, Timeout(60000)]
        public void NewFileOpensAnEmptyEditorTab()
        {
            OnUi(() =>
            {
                var handler = new NewFileCommandHandler();
                // Enabled without an argument: a new file can always be started, even with nothing
                // open.
                Assert.IsTrue(handler.GetIsEnabled(null));
                handler.Execute();
                var document = (Document)State.CurrentOpenView;
                // The document the handler reports as created must be the one that is now current.
                Assert.AreSame(document, handler.NewFile);
                Assert.IsTrue(document.IsTemporary);
                Assert.IsTrue(InTab(document));
                Assert.AreSame(document, TextEditor.DocView.Document);
                // The new, temporary document starts with empty editor text.
                Assert.AreEqual(string.Empty, TextEditor.Text);
            });
        }

        [TestMethod, Timeout(60000)]
        public void OpenShowsTheFileInAnEditorTabAndListsItFirstInRecentFiles()
        {
            // The two files hold different text, so the editor text shows which of them is
            // current.
            string first = WriteFile("first.txt", "cr sex*regio");
            string second = WriteFile("second.txt", "sex 1 2");
            OnUi(() =>
            {
                // Counted first, because earlier tests may have left the untouched new file or
                // other documents open.
                int before = Tabs;
                Open(first);
                Open(second);
                Assert.AreEqual(before + 2, Tabs);
                Assert.AreEqual(second, ((Document)State.CurrentOpenView).LocalPath);
                Assert.AreEqual("sex 1 2", TextEditor.Text);
                // Recent files are listed most recent first: after opening first then second, the
                // order is second, first.
                CollectionAssert.AreEqual(new[] { second, first }, State.RecentlyOpenedFiles.Cast<string>().Take(2).ToArray());

                Open(first); // already open: selected again, not opened twice
                Assert.AreEqual(before + 2, Tabs);
                Assert.AreEqual("cr sex*regio", TextEditor.Text);
                // Selecting an already open file again moves it to the head of the recent files.
                Assert.AreEqual(first, State.RecentlyOpenedFiles[0]);
            });
        }

        [TestMethod, Timeout(60000)]
        public void SaveWritesTheEditorTextToTheFile()
        {
            string path = WriteFile("save.txt", "cr sex");
            OnUi(() =>
            {
                Open(path);
                // After opening, the caret is at the start of the text, so the insertion goes
                // before "cr sex". That is why the file is expected to read "* regiocr sex" after
                // saving.
                TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.InsertString("* regio");
                Assert.IsTrue(State.CurrentOpenView.IsDirty);
                var save = new SaveCommandHandler();
                Assert.IsTrue(save.GetIsEnabled(null));
                save.Execute();
                // Saving clears the dirty flag of the current view.
                Assert.IsFalse(State.CurrentOpenView.IsDirty);
            });
            // Read on the test thread after the job has returned, so the save has finished.
            Assert.AreEqual("* regiocr sex", System.IO.File.ReadAllText(path));
        }

        [TestMethod, Timeout(60000)]
        public void CloseOfAChangedFileAsksAndLeavesTheFileAsItWas()
        {
            string path = WriteFile("close.txt", "cr sex");
            OnUi(() =>
            {
                int before = Tabs;
                Open(path);
                TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.InsertString("x");
                bool asked = false;
                // Armed before Close, since the close blocks in the save dialog's modal loop. The
                // answer chooses not to save.
                Answer<SaveDialog>(dialog => { asked = true; Click(dialog, "_buttonDontSave"); });
                new CloseCommandHandler().Execute();
                Assert.IsTrue(asked, "the save dialog was not shown");
                Assert.AreEqual(before, Tabs);
                // No open document still points at the path.
                Assert.IsFalse(State.OpenItems.OfType<Document>().Any(d => d.LocalPath == path));
            });
            // The file keeps its original text because the change was not saved.
            Assert.AreEqual("cr sex", System.IO.File.ReadAllText(path));
        }

        [TestMethod, Timeout(60000)]
        public void FindSelectsTheNextMatchDownOrUp()
        {
            string path = WriteFile("find.txt", "cr sex\ncr regio\ncr regio*sex");
            OnUi(() =>
            {
                Open(path);
                new FindCommandHandler().Execute();
                // The Find popup is reached through the handler's static property.
                FindPopup popup = FindCommandHandler.FindPopup;
                popup.FindText = "regio";
                Click(popup, "_buttonFind");
                Assert.AreEqual("regio", TextEditor.DocView.TextEditor.ActiveTextAreaControl.SelectionManager.SelectedText);
                Assert.AreEqual(1, TextEditor.Line);
                Click(popup, "_buttonFind");
                Assert.AreEqual(2, TextEditor.Line);
                ((RadioButton)Field(popup, "_rbUp")).Checked = true;
                Click(popup, "_buttonFind");
                Assert.AreEqual(1, TextEditor.Line);
                // Cancel closes the popup, so the cleanup finds no Find window left.
                Click(popup, "_buttonCancel");
            });
        }

        [TestMethod, Timeout(60000)]
        public void ReplaceAllReplacesEveryMatch()
        {
            string path = WriteFile("replace.txt", "cr sex\ncr regio*sex");
            OnUi(() =>
            {
                Open(path);
                new ReplaceCommandHandler().Execute();
                // Single requires exactly one Replace popup to be open.
                ReplacePopup popup = Application.OpenForms.OfType<ReplacePopup>().Single();
                popup.FindText = "sex";
                ((Control)Field(popup, "_txtReplace")).Text = "gender";
                // Armed before the click, because the message box appears modally while Replace
                // all runs.
                CloseMessageBoxes(); // the count of replacements
                Click(popup, "_buttonReplaceAll");
                // Both occurrences are replaced: "cr sex\ncr regio*sex" becomes "cr gender\ncr
                // regio*gender".
                Assert.AreEqual("cr gender\ncr regio*gender", TextEditor.Text);
                // Replace all changes the document, so the view is dirty.
                Assert.IsTrue(State.CurrentOpenView.IsDirty);
                popup.Close();
            });
        }

        /// <summary>Mark all and Replace all with a regular expression that matches empty text (a line's end) end, on CRLF lines too.</summary>
        [TestMethod, Timeout(60000)]
        public void EmptyMatchesEndMarkAllAndReplaceAll()
        {
            // Two CRLF-terminated lines, with "$" as a regular expression that matches the empty
            // text at each line end.
            string path = WriteFile("marks.txt", "cr sex\r\ncr regio\r\n");
            OnUi(() =>
            {
                Open(path);
                new FindCommandHandler().Execute();
                FindPopup find = FindCommandHandler.FindPopup;
                find.FindText = "$";
                ((DevExpress.XtraEditors.CheckEdit)Field(find, "_checkBoxRegularExpression")).Checked = true;
                // Mark all has to return, and Replace all after it: the test timeout catches a
                // loop that does not end.
                Click(find, "_buttonMarkAll");
                // The Find popup is closed before the Replace popup is opened.
                Click(find, "_buttonCancel");
                new ReplaceCommandHandler().Execute();
                ReplacePopup replace = Application.OpenForms.OfType<ReplacePopup>().Single();
                replace.FindText = "$";
                ((Control)Field(replace, "_txtReplace")).Text = ";";
                ((DevExpress.XtraEditors.CheckEdit)Field(replace, "_checkBoxRegularExpression")).Checked = true;
                CloseMessageBoxes(); // the count of replacements
                Click(replace, "_buttonReplaceAll");
                // One ";" goes before each CRLF, and none after the final CRLF: "cr sex;\r\ncr
                // regio;\r\n".
                Assert.AreEqual("cr sex;\r\ncr regio;\r\n", TextEditor.Text);
                replace.Close();
            });
        }

        /// <summary>Go to variable lists each variable of the definition blocks once, also one that two blocks define, and a last block without its end.</summary>
        [TestMethod, Timeout(60000)]
        public void VariablesOfTheDefinitionBlocks()
        {
            // Two definition blocks: the first ends with "end", and the second has no end line and
            // is followed by blank lines. "age" appears in both blocks.
            string path = WriteFile("vars.var", "defvar\n*age\nend\ndefvar\n*age\n*sex\n\n\n");
            OnUi(() =>
            {
                Open(path);
                // Keys are expected once each, in order of first appearance: age, sex.
                CollectionAssert.AreEqual(new[] { "age", "sex" }, TextEditor.GetVariables().Keys.ToArray());
            });
        }

        /// <summary>Saving a resource file keeps every row, also one added in the grid with its value and comment empty.</summary>
        [TestMethod, Timeout(60000)]
        public void SaveOfAResourceFileKeepsEveryRow()
        {
            string path = Path.Combine(_folder, "strings.resx");
            // The resource file is written before it is opened: a string entry "b" and a binary
            // entry "c" holding one byte.
            using (var writer = new System.Resources.ResXResourceWriter(path)) { writer.AddResource("b", "2"); writer.AddResource("c", new byte[] { 3 }); }
            OnUi(() =>
            {
                Open(path);
                // The document control of the selected tab is the resource editor, whose Table
                // holds the grid rows.
                var editor = (DORVERIO.Developer.Common.UI.Controls.ResourceEditor.ResourceEditor)FormMain.Instance.ActiveDocTabView.GetSelectedOpenDocumentView.DocumentControl;
                System.Data.DataRow row = editor.Table.NewRow();
                row["Name"] = "a";
                // The new row has only a name, with value and comment left empty, and is inserted
                // at the top.
                editor.Table.Rows.InsertAt(row, 0);
                new SaveCommandHandler().Execute();
            });
            // The string entry that was in the file before is still written after the save.
            StringAssert.Contains(System.IO.File.ReadAllText(path), "name=\"b\"");
            // The file is read back on the test thread, and the bytes of entry "c" must still be
            // the single byte 3.
            using (var reader = new System.Resources.ResXResourceReader(path)) CollectionAssert.AreEqual(new byte[] { 3 }, (byte[])reader.Cast<System.Collections.DictionaryEntry>().Single(entry => (string)entry.Key == "c").Value, "a binary entry, not in the table, is kept");
        }

        [TestMethod, Timeout(60000)]
        public void GoToLineMovesTheCaretToTheLineAsked()
        {
            string path = WriteFile("goto.txt", "line 1\nline 2\nline 3\nline 4");
            OnUi(() =>
            {
                Open(path);
                // The caret starts on line index 0 after opening.
                Assert.AreEqual(0, TextEditor.Line);
                // The popup takes a one-based line number, so asking for 3 moves the caret to line
                // index 2.
                Answer<GoToPopup>(popup => { popup.LineNumber = 3; Click(popup, "_buttonOK"); });
                new GoToCommandHandler().Execute();
                Assert.AreEqual(2, TextEditor.Line);
            });
        }

        [TestMethod, Timeout(60000)]
        public void UndoTakesBackTheEditAndRedoDoesItAgain()
        {
            string path = WriteFile("undo.txt", "cr sex");
            OnUi(() =>
            {
                Open(path);
                // Two separate insertions, "t" then " ", which undo still takes back together.
                foreach (char typed in "t ") TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.InsertString(typed.ToString()); // typed key by key: one undo step
                Assert.AreEqual("t cr sex", TextEditor.Text);
                var undo = new UndoCommandHandler();
                Assert.IsTrue(undo.GetIsEnabled(null));
                undo.Execute();
                Assert.AreEqual("cr sex", TextEditor.Text);
                var redo = new RedoCommandHandler();
                Assert.IsTrue(redo.GetIsEnabled(null));
                redo.Execute();
                // Redo restores both characters at once.
                Assert.AreEqual("t cr sex", TextEditor.Text);
                // The view is dirty again after redo.
                Assert.IsTrue(State.CurrentOpenView.IsDirty);
            });
        }

        [TestMethod, Timeout(60000)]
        public void FontSizeGrowsAndShrinksInTheEditor()
        {
            string path = WriteFile("font.txt", "cr sex");
            OnUi(() =>
            {
                Open(path);
                // The size is read before the change, since each grow or shrink moves it by one
                // point.
                float size = StateManager.Instance.GlobalStateManager.SelectedFont.Size;
                new FontCommandHandler(true).Execute();
                Assert.AreEqual(size + 1, StateManager.Instance.GlobalStateManager.SelectedFont.Size);
                // The open editor follows the global font setting straight away.
                Assert.AreEqual(size + 1, TextEditor.DocView.TextEditor.Font.Size);
                new FontCommandHandler(false).Execute();
                Assert.AreEqual(size, StateManager.Instance.GlobalStateManager.SelectedFont.Size);
                Assert.AreEqual(size, TextEditor.DocView.TextEditor.Font.Size);
            });
        }

        [TestMethod, Timeout(60000)]
        public void ShowSpacesAndLineNumbersToggleInTheEditor()
        {
            string path = WriteFile("show.txt", "cr sex");
            OnUi(() =>
            {
                Open(path);
                var editor = TextEditor.DocView.TextEditor;
                // Each toggle runs twice, so the setting ends where it started and later tests see
                // the values they began with.
                bool spaces = StateManager.Instance.GlobalStateManager.ShowSpaces;
                new ShowSpacesMenuCommandHandler().Execute();
                Assert.AreEqual(!spaces, StateManager.Instance.GlobalStateManager.ShowSpaces);
                Assert.AreEqual(!spaces, editor.ShowSpaces);
                new ShowSpacesMenuCommandHandler().Execute();
                Assert.AreEqual(spaces, editor.ShowSpaces);

                // The same is done for line numbers, which are toggled in the global settings and
                // in the editor.
                bool numbers = StateManager.Instance.GlobalStateManager.LineNumbers;
                new ShowLineNumbersMenuCommandHandler().Execute();
                Assert.AreEqual(!numbers, StateManager.Instance.GlobalStateManager.LineNumbers);
                Assert.AreEqual(!numbers, editor.ShowLineNumbers);
                new ShowLineNumbersMenuCommandHandler().Execute();
                Assert.AreEqual(numbers, editor.ShowLineNumbers);
            });
        }

        [TestMethod, Timeout(60000)]
        public void ToolBarMenuTogglesHideAndShowTheirBars()
        {
            OnUi(() =>
            {
                // Each bar is found by a name equal to the enum member's name, for example
                // Standard.
                foreach (EToolBar toolBar in new[] { EToolBar.Standard, EToolBar.Editor, EToolBar.Outputs })
                {
                    Bar bar = StateManager.Instance.NavigationService.ToolBarService.getBarManager().Bars.Cast<Bar>()
                        .Single(b => b.BarName == Enum.GetName(typeof(EToolBar), toolBar));
                    var handler = new ShowToolBarMenuCommandHandler(toolBar);
                    // Each bar must be shown and checked at start, hidden and unchecked after one
                    // toggle, and shown again after the second, so it ends as it began.
                    Assert.IsTrue(bar.Visible && handler.GetIsChecked(null), toolBar + " shown at start");
                    handler.Execute();
                    Assert.IsFalse(bar.Visible || handler.GetIsChecked(null), toolBar + " hidden");
                    handler.Execute();
                    Assert.IsTrue(bar.Visible && handler.GetIsChecked(null), toolBar + " shown again");
                }
            });
        }

        [TestMethod, Timeout(60000)]
        public void LogSavesToAFileAndClears()
        {
            string path = Path.Combine(_folder, "saved.log");
            OnUi(() =>
            {
                // The log display kept by the application's log state.
                ILogView log = StateManager.Instance.ApplicationStateManager.LogStateManager.LogDisplay;
                // An info line is written so that the saved file and the clear have known text to
                // look for.
                log.Write(EDiamondLogType.Info, "job ended");
                Assert.IsTrue(log.Text.Contains("job ended"), log.Text);

                // What File > Save log runs once its save dialog has given the file and the encoding.
                Assert.IsTrue(new SaveLogViewCommandHandler().Execute(new FileInfo(path), System.Text.Encoding.UTF8));
                Assert.IsTrue(System.IO.File.Exists(path), "the log was not saved");
                // The saved file must contain the line that was written.
                StringAssert.Contains(System.IO.File.ReadAllText(path), "job ended");

                bool asked = false;
                // The clear asks for confirmation in a message box, which is answered Yes.
                Answer(form => form.GetType().Name == "MessageBoxForm" ? form : null, form => { asked = true; form.DialogResult = DialogResult.Yes; });
                new BeginClearLogTextHandler(log).Execute();
                Assert.IsTrue(asked, "clearing the log was not confirmed");
                // After the confirmed clear, the log text is empty.
                Assert.AreEqual(string.Empty, log.Text);
            });
        }

        [TestMethod, Timeout(60000)]
        public void PreferencesAppliedWithOkAreTheSettings()
        {
            string path = WriteFile("preferences.txt", "cr sex");
            OnUi(() =>
            {
                Open(path);
                // The saved default is restored in the finally block, since the settings outlive
                // this test.
                bool numbers = StateManager.Instance.GlobalStateManager.DefaultLineNumbers;
                try
                {
                    Answer<PreferenceDialog>(dialog =>
                    {
                        // The dialog's page manager and category list are private fields, read
                        // through Field.
                        var manager = (IPreferencePageManager)Field(dialog, "pageManager_");
                        IPreferencePage page = manager.Pages.OfType<UIPreferencesPage>().Single();
                        ((DevExpress.XtraEditors.ListBoxControl)Field(dialog, "listBoxCategories_")).SelectedItem = page;
                        var group = page.Groups.OfType<UIPreferencesGroupPage>().Single();
                        ((CheckBox)Field(group, "_checkEditLineNumbers")).Checked = !numbers;
                        // The General page, shown first, keeps its language: no restart is asked (one would keep the OK waiting and fail the test).
                        Click(dialog, "buttonOK_");
                    });
                    // Opens the dialog; the answer armed above sets the box and clicks OK from
                    // inside its modal loop.
                    new OptionsPreferencesHandler().Execute();
                    Assert.AreEqual(!numbers, StateManager.Instance.GlobalStateManager.DefaultLineNumbers);
                    // OK applies the new default to the open editor at once.
                    Assert.AreEqual(!numbers, TextEditor.DocView.TextEditor.ShowLineNumbers);
                }
                finally
                {
                    StateManager.Instance.GlobalStateManager.DefaultLineNumbers = numbers;
                }
            });
        }

        [TestMethod, Timeout(60000)]
        public void CloseAllSavesTheChangedFileChosenAndClosesEveryOpenFile()
        {
            // Two files with one-letter texts, so the saved result shows exactly what was typed.
            string first = WriteFile("all1.txt", "a");
            string second = WriteFile("all2.txt", "b");
            OnUi(() =>
            {
                Open(first);
                Open(second);
                // Only the second file, the current one, is changed: "x" goes before "b" at the
                // caret.
                TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea.InsertString("x");
                Assert.AreEqual(2, Tabs);
                var handler = new CloseAllDocumentsCommandHandler();
                Assert.IsTrue(handler.GetIsEnabled(null));
                bool asked = false;
                // Only the changed file should ask, and the answer is Save.
                Answer<SaveDialog>(dialog => { asked = true; Click(dialog, "_buttonSave"); });
                handler.Execute();
                Assert.IsTrue(asked, "the save dialog was not shown");
                // No tab is left; Tabs does not count the untouched new file.
                Assert.AreEqual(0, Tabs);
                Assert.IsFalse(State.OpenItems.OfType<Document>().Any(d => d.LocalPath == first || d.LocalPath == second));
            });
            // The unchanged file is left as it was, and the changed one holds "xb".
            Assert.AreEqual("a", System.IO.File.ReadAllText(first));
            Assert.AreEqual("xb", System.IO.File.ReadAllText(second));
        }

        /// <summary>survey.job run in the host by the application's job manager, as Execute job does (on the UI thread: the job writes to the log display).</summary>
        private static IDiamondJob RunSurvey()
        {
            // The application's own job manager runs the job in this process.
            DiamondJobManager jobs = DORVERIOProcessorApplication.App.ApplicationStateManager.JobManager;
            // The document folder is the Resources/Diamond folder under the test output directory.
            var documents = new DocumentManager(new RootFolder(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Diamond"), "diamond"));
            // The log settings are registered with the job manager before the job is added, since
            // the job writes to the log display.
            jobs.RegisterDiamondLogSettings(StateManager.Instance.GlobalStateManager);
            Document survey = documents.CreateDocument("survey.job");
            // AddJob returns the job, whose ResultManager holds the results.
            return jobs.AddJob(null, survey, survey.Open());
        }

        /// <summary>Delete of a result in the output explorer: the neighbour that the tree selects in its place is what the program holds selected (what the next Delete acts on).</summary>
        [TestMethod, Timeout(60000)]
        public void DeleteOfAResultLeavesTheTreeAndTheProgramOnTheSameNeighbour()
        {
            // The method group converts to the function taken by OnUi, so the job runs on the UI
            // thread and is returned here.
            IDiamondJob job = OnUi(RunSurvey);
            var explorer = (FileExplorer)DORVERIOProcessorApplication.App.ApplicationStateManager.OutputExplorer.ActiveUserControl;
            OnUi(() =>
            {
                // The job must produce at least two results: the first is deleted and the second
                // is expected to take its place.
                IExplorer first = job.ResultManager[0], second = job.ResultManager[1];
                // The job's node is expanded so that its result nodes exist in the tree before one
                // is selected.
                explorer.ExpandNode(job);
                new SelectObjectCommandHandler().Execute(first);
                Assert.AreSame(first, explorer.SelectedDiskObject);
                explorer.SelectedNode.TreeView.Focus(); // the context menu's Delete is the output explorer's while the tree has the focus
                // The delete asks for confirmation in a message box, which is answered Yes.
                Answer(form => form.GetType().Name == "MessageBoxForm" ? form : null, form => form.DialogResult = DialogResult.Yes);
                new DeleteCommandHandler().Execute();
                // One result is left after the delete.
                Assert.AreEqual(1, job.ResultManager.Count);
                Assert.AreSame(second, explorer.SelectedDiskObject);
                // The program's selected object must be the same neighbour the tree selects.
                Assert.AreSame(second, State.SelectedObject);
            });
        }

        /// <summary>Output › XML shows the result open in the tab as XML, whatever the output explorer has selected.</summary>
        [TestMethod, Timeout(60000)]
        public void ViewAsXmlShowsTheOpenResult()
        {
            IDiamondJob job = OnUi(RunSurvey);
            OnUi(() =>
            {
                var open = (IDiamondResult)job.ResultManager[0];
                // The first result is opened in a tab, and then the job itself is selected in the
                // output explorer.
                new OpenFileCommandHandler().Execute(open);
                new SelectObjectCommandHandler().Execute(job);
                new ViewAsXmlCommandHandler().Execute();
                // The open result is shown as XML even though the selection is the job.
                Assert.IsTrue(open.ShowXml);
            });
        }

        /// <summary>Customize chart from the result customization bar: the chart type chosen goes to the selected result only, or to all the job's results;
        /// the dialog shows the template's other values and leaves them as they were.</summary>
        [TestMethod, Timeout(60000)]
        public void CustomizeChartAppliesToTheSelectedResultOrToAll()
        {
            // The job is run on the UI thread, and only its result manager is kept.
            IDiamondResultManager results = OnUi(RunSurvey).ResultManager;
            var bar = new ResultCustomizationBarHandler();
            // The first chart-type item in the bar's display list is the item passed to the
            // customize dialog.
            object chart = bar.DisplayTypeList.OfType<StringTagItem<EChartType>>().First();
            // Each call arms two answers. The chart dialog's answer arms the apply popup's answer
            // before clicking OK, because that OK opens the popup modally; the popup sets the
            // scope and confirms.
            Action<EChartType, EApplyStyle> customize = (type, scope) =>
            {
                Answer<CustomizeChartDialog>(dialog =>
                {
                    var types = (DevExpress.XtraEditors.ComboBoxEdit)Field(dialog, "comboBoxEditChartType");
                    types.SelectedItem = types.Properties.Items.OfType<StringTagItem<EChartType>>().Single(item => item.Tag == type);
                    Answer<ApplyResultSettingsPopup>(popup => {  ((DevExpress.XtraEditors.RadioGroup)Field(popup, "radioGroupApplyTo")).EditValue = scope; Click(popup, "simpleButtonOk"); });
                    Click(dialog, "simpleButtonOk");
                });
                bar.ShowCustomizeDisplayDialog(chart);
            };
            OnUi(() =>
            {
                // The second result is selected, passed as an array of one.
                new SelectObjectCommandHandler().Execute(new object[] { results[1] });
                // The first result's view type is recorded to show that a selected-only change
                // leaves it alone.
                EDocumentViewType first = results[0].DocumentViewType;
                // The template's other chart values are joined with "|" into one string, so one
                // comparison checks them all.
                Func<ITemplate, string> others = t => string.Join("|", t.ChartLegendLocation, t.ChartGridLines, t.ShowPieSeriesValues, t.PieSeriesValuesDisplay, t.SeriesValuesDisplay, t.ChartValueType, t.Palette, t.IsStacked);
                string before = others(results[1].Template);
                customize(EChartType.Pie, EApplyStyle.SelectedOnly);
                // The dialog left the selected result's other template values as they were.
                Assert.AreEqual(before, others(results[1].Template));
                Assert.AreEqual(EDocumentViewType.Pie, results[1].DocumentViewType);
                Assert.AreEqual(first, results[0].DocumentViewType);
                // The first result's template does not get the pie default either.
                Assert.AreNotEqual(EChartType.Pie, results[0].Template.DefaultChartType);
                customize(EChartType.Line, EApplyStyle.All);
                // With the All scope, every result of the job gets the line view and the line
                // default. The message lists each result's pair when the check fails.
                Assert.IsTrue(results.Children.Cast<IDiamondResult>().All(r => r.DocumentViewType == EDocumentViewType.Line && r.Template.DefaultChartType == EChartType.Line), string.Join(",", results.Children.Cast<IDiamondResult>().Select(r => r.DocumentViewType + "/" + r.Template.DefaultChartType)));
            });
        }
    }
}
