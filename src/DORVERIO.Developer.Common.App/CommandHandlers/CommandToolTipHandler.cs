/*
 * Shows a tooltip, rendered by an embedded web browser, with help for the command word being
 * typed, when autosuggestion is enabled for the document's file type. DoCommand receives the typed
 * character. GetCaption combines that character with the current word and resolves the result
 * through CommandList.xml to either an HTML help file or a plain description. That text is loaded
 * into the browser, and the tooltip is placed beside the caret. The browser and tooltip are
 * created once in the constructor, reused on every call, and released by Dispose.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using GlobalSettings;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class CommandToolTipHandler : CommandHandlerBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// A single browser is reused for every tooltip. Script errors are suppressed at
        /// construction, so faulty help pages raise no script error dialogs.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ToolTip _toolTip = new System.Windows.Forms.ToolTip();
        WebBroswerToolTip2 toolTip;
        IHelpView helpDisplay;

private bool disposed_;
        #endregion

        #region Constructors

        public CommandToolTipHandler()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.webBrowser.ScriptErrorsSuppressed = true;

            // The tooltip is built around the browser, and DoCommand writes each caption into the
            // browser before showing the tooltip.
            toolTip = new WebBroswerToolTip2(webBrowser);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Pixel x of the caret's line and column in the text view, plus 100; for example, a caret
        /// drawn at x=40 gives 140.
        /// </summary>
        private static int XPos
        {
            get { return TextView.GetDrawingXPos(Caret.Line, Caret.Column) + 100; }
        }


        private static int YPos
        {
            get { return (Caret.Position.Y - TextView.FirstVisibleLine + 1) * TextView.FontHeight; }
        }

        /// <summary>
        /// This and the two properties below read the active text area on each access, so they need
        /// TextEditor.DocView to be non-null. DoCommand checks that before using them.
        /// </summary>
        private static ICSharpCode.TextEditor.TextArea TextArea
        {
            get { return TextEditor.DocView.TextEditor.ActiveTextAreaControl.TextArea; }
        }

        private static ICSharpCode.TextEditor.TextView TextView
        {
            get { return TextArea.TextView; }
        }

        private static ICSharpCode.TextEditor.Caret Caret
        {
            get { return TextArea.Caret; }
        }

        #endregion

        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            helpDisplay = StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay;
            if (StateManager.Instance.GlobalStateManager.GetAutosuggestion(TextEditor.DocumentFileType))
            {
                if (args != null && args.Length != 0)
                {
                    char c = (char)args[0];
                    if (TextEditor.DocView != null)
                    {
                        string s = GetCaption(c);
                        // The browser text is set and the tooltip hidden even when the caption is
                        // empty, so a word with no help clears any tooltip left from the previous
                        // key.
                        webBrowser.DocumentText = s;
                        webBrowser.Width = 800;
                        toolTip.Hide();
                        if (!string.IsNullOrEmpty(s))
                        {
                            toolTip.Width = 800;
                            // Placed relative to the text area at the caret-based coordinates from
                            // XPos and YPos.
                            toolTip.Show(TextArea, XPos, YPos);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds the word with UpdateCurrentWord(c) and strips trailing '@' characters, so
        /// "SELECT@@" is looked up as "SELECT". Returns the HTML help text, else the description,
        /// else an empty string.
        /// </summary>
        private static string GetCaption(char c)
        {
            string caption = string.Empty;
            string description = string.Empty;
            string commandName = TextEditor.UpdateCurrentWord(c).TrimEnd(new char[] { '@' });
            if (!string.IsNullOrEmpty(commandName))
            {
                XmlElement element = GetCommand(commandName);
                if (element != null)
                {
                    bool commandFound = false;
                    description = element["htmlHelp"].InnerText;
                    if (description != null)
                    {
                        string tooltips = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                                       GlobalStateManager.ResourceFilePath(@"HTMLHelp\" +
                                                                                           description + ".html"));
                        // When the HTML file is missing, commandFound stays false and the
                        // description element is used instead.
                        if (System.IO.File.Exists(tooltips))
                        {
                            commandFound = true;
                            string text = "";
                            using (StreamReader sr = new StreamReader(tooltips, true))
                            {
                                text = sr.ReadToEnd();
                                text = text.Replace(@"[PATH]", GlobalStateManager.ResourceFilePath(@"HTMLHelp\"));
                                return text;
                            }
                        }
                    }

                    if (!commandFound)
                    { 
                        caption = element["description"].InnerText;
                        return caption;
                    }
                }
            }
            return caption;
        }

        /// <summary>
        /// Strips backticks, '#' and tabs, keeps only the text after the last '/', upper-cases it,
        /// and returns the first child of commands whose name matches, or null. For example,
        /// "a/b/go" becomes "GO".
        /// </summary>
        private static XmlElement GetCommand(string commandName)
        {
            commandName = commandName.Replace("`", "").Replace("#", "").Replace("\t", "");
            commandName = commandName.LastIndexOf(@"/") >= 0 ? commandName.Substring(commandName.LastIndexOf(@"/") + 1) : commandName;
            commandName = commandName.ToUpper();
            XmlElement command = null;

            XmlDocument xdoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xdoc.XmlResolver = null;
            string xmlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalStateManager.ResourceFilePath("CommandList.xml"));
            string text = "";
            using (StreamReader sr = new StreamReader(xmlFilePath, true))
            {
                text = sr.ReadToEnd();
                xdoc.LoadXml(text);
            }

            foreach (XmlElement el in xdoc["commands"])
            {
                if (el["name"].InnerText == commandName)
                {
                    command = el;
                    break;
                }
            }

            return command;
        }

        /// <summary>
        /// The browser and both tooltips are released only on an explicit Dispose. The finalizer
        /// path only sets the flag, since other managed objects may already have been finalized by
        /// then. The flag makes any later call a no-op.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
                if (disposing)
                {
                    if (this._toolTip != null)
                    {
                        this._toolTip.Dispose();
                        this._toolTip = null;
                    }

                    if (this.webBrowser != null)
                    {
                        this.webBrowser.Dispose();
                        this.webBrowser = null;
                    }

                    if (this.toolTip != null)
                    {
                        this.toolTip.Dispose();
                        this.toolTip = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CommandToolTipHandler()
        {
            Dispose(false);
        }
    }
}
