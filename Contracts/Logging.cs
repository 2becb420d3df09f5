/*
 * Declares the logging contracts. ILogger offers five levels, each with a message-and-arguments
 * overload and an Exception overload, plus Restart. ILogView is the docked pane that receives
 * Diamond log entries tagged with an EDiamondLogType.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DORVERIO.Developer.Common
{
    public interface ILogger
    {
        void Info(string message, params object[] args);
        void Warn(string message, params object[] args);
        void Fatal(string message, params object[] args);
        void LogError(string message, params object[] args);
        void Debug(string message, params object[] args);
        void Info(Exception exception);
        void Warn(Exception exception);
        void LogError(Exception exception);
        void Fatal(Exception exception);
        void Debug(Exception exception);
        void Restart();
    }

    /// <summary>
    /// The log pane that the screen logger writes the Diamond log to.
    /// </summary>
    public interface ILogView
    {
        /// <summary>
        /// The entry type comes first and the arguments follow as params, so a call can pass any
        /// number of values after the type.
        /// </summary>
        void Write(EDiamondLogType type, params object[] args);
        bool InfoSeen { get; set; }
        void ClearLogText();
        string Text { get; }
        DockStyle Dock { get; set; }
        DockPanel DockingPanel { get; set; }
        DockVisibility DockVisibility { get; set; }
    }

    public enum EDiamondLogType
    {
        Info, Start, Done, Cancelled, TextOnly, TextEnterStatus, TextCompleteStatus, TextStatusAndFail
    }
}
