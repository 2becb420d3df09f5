/*
 * Shows help for the word under the caret in the application's help view, when the autosuggestion
 * setting for the current document's file type is on. The word is cleaned, upper-cased and looked
 * up by name in CommandList.xml under the resource path. If the matching entry's htmlHelp file
 * exists in the HTMLHelp folder, its contents are shown; otherwise the entry's description text is
 * used. The hint "press <b>ESC</b> to close" is removed from the text before it is shown.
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
    public class CommandHelpDisplayHandler : CommandHandlerBase, IDisposable
    {
        #region Fields
        IHelpView helpDisplay;

        private bool disposed_;
        #endregion

        protected override void DoCommand(params object[] args)
        {
            // The help view is fetched from the state manager on every call, not kept from an
            // earlier one.
            helpDisplay = StateManager.Instance.ApplicationStateManager.HelpStateManager.HelpDisplay;
            if (StateManager.Instance.GlobalStateManager.GetAutosuggestion(TextEditor.DocumentFileType))
            {
                if (TextEditor.DocView != null)
                {
                    string s = GetCaption();
                    // An empty caption, from no word or no matching command, leaves the help view
                    // unchanged.
                    if (!string.IsNullOrEmpty(s))
                    {
                        s = s.Replace("press <b>ESC</b> to close", "");
                        helpDisplay.ShowHelp(s);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the HTML help file's contents with [PATH] replaced, or else the command's
        /// description, or an empty string when there is no word or no matching command.
        /// </summary>
        private static string GetCaption()
        {
            string caption = string.Empty;
            string description = string.Empty;

            string commandName;
            // Any exception while reading the current word is treated as no word at all.
            try
            {
                commandName = TextEditor.GetCurrentWord();
            }
            catch
            {
                commandName = string.Empty;
            }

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
                            using (StreamReader streamRead = new StreamReader(tooltips, true))
                            {
                                text = streamRead.ReadToEnd();
                                // Every [PATH] placeholder in the HTML is replaced with the
                                // resource path of the HTMLHelp folder.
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
        /// Normalizes the name, then scans the children of the root commands element for the first
        /// whose name text matches exactly, returning null when none does. For example,
        /// "`#lib/select" loses the backtick and '#' to give "lib/select", keeps the part after the
        /// last slash to give "select", and becomes "SELECT".
        /// </summary>
        private static XmlElement GetCommand(string commandName)
        {
            XmlElement command = null;

            commandName = commandName.Replace("`", "").Replace("#", "").Replace("\t", "");
            commandName = commandName.LastIndexOf(@"/") >= 0 ? commandName.Substring(commandName.LastIndexOf(@"/") + 1) : commandName;
            commandName = commandName.ToUpper();

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while it loads.
            xDoc.XmlResolver = null;
            string xmlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalStateManager.ResourceFilePath("CommandList.xml"));
            string text = "";
            // CommandList.xml is read again on every lookup. The true argument lets the reader
            // detect the encoding from a byte order mark.
            using (StreamReader streamReader = new StreamReader(xmlFilePath, true))
            {
                text = streamReader.ReadToEnd();
                xDoc.LoadXml(text);
            }

            foreach (XmlElement xmlElement in xDoc["commands"])
            {
                if (xmlElement["name"].InnerText == commandName)
                {
                    command = xmlElement;
                    break;
                }
            }

            return command;
        }

        /// <summary>
        /// Only records that disposal happened; this class holds nothing else for it to release.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CommandHelpDisplayHandler()
        {
            Dispose(false);
        }
    }
}
