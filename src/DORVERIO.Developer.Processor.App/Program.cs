using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.App.AppInformation;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Processor.App.Services;

namespace DORVERIO.Developer.Processor.App
{
    /// <summary>
    /// The start of the program: settings, splash screen, main window, application, welcome page; settings stored and restart done on exit.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, including the splash screen and
            // FormMain.Instance, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => new FatalError(e.Exception).ShowDialog();

            // Settings are upgraded before anything reads them: WindowFont, RestoreSettings and
            // showWelcomePage all come later.
            GlobalStateManager.UpgradeUserSettings();
            DORVERIOProcessorStateManager.UpgradeUserSettings();
            ResourceService.Manager.Init();
            // Stays true until the splash screen has closed below.
            StateManager.Instance.GlobalStateManager.IsLoading = true;
            SplashScreen.ShowSplashScreen(new SplashInformation());

            // A null WindowFont keeps the form's default font.
            FormMain.Instance.Font = GlobalStateManager.WindowFont ?? FormMain.Instance.Font;
            StateManager.Instance.CheckOfficeInstallations();
            StateManager.Instance.RegisterApplication(DORVERIOProcessorApplication.App);
            StateManager.Instance.RestoreSettings();
            StateManager.Instance.setWelcomePage2(new WelcomePage());
            if (GlobalSettings.Globals.showWelcomePage)
                FormMain.Instance.Shown += (sender, e) => FormMain.Instance.BeginInvoke(new Action(() => StateManager.Instance.getWelcomePage2().ShowDialog(FormMain.Instance)));

            SplashScreen.CloseSplashScreen(false);
            StateManager.Instance.GlobalStateManager.IsLoading = false;
            FormMain.Instance.FormClosed += (sender, e) => Exit(args);
            // Debug mode needs "debug" as a separate argument, matched exactly and
            // case-sensitively.
            DORVERIOProcessorApplication.App.Run(args.Contains("debug"));
        }

        /// <summary>
        /// Ends the program once the main window has closed: settings stored, restart done. A running or paused job keeps its loop inside
        /// the window's loop, so under Mono the end of Main would not come while a job runs or waits.
        /// </summary>
        static void Exit(string[] args)
        {
            // Settings are stored before the restart, so the new process reads the saved values.
            StateManager.Instance.StoreSettings();
            if (StateManager.Instance.GlobalStateManager.IsRestarting)
                Restart(args);
            // Ends the process even while a job's loop is still running inside the window's loop.
            Environment.Exit(0);
        }

        /// <summary>
        /// Starts the program again, through the runtime that runs it (Mono's runtime takes the program as its first argument).
        /// </summary>
        static void Restart(string[] args)
        {
            var host = Process.GetCurrentProcess().MainModule.FileName;
            // Each argument is wrapped in quotes, so args {"debug"} become "\"debug\"".
            var arguments = string.Join(" ", args.Select(arg => "\"" + arg + "\""));
            // Under Mono, host is the runtime, so the program path goes first: "\"/path/app.exe\"
            // \"debug\"".
            if (host != Application.ExecutablePath)
                arguments = "\"" + Application.ExecutablePath + "\" " + arguments;
            Process.Start(host, arguments);
        }
    }
}
