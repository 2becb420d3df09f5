/*
 * Supplies the code-completion list for the text editor: command names and descriptions read from
 * an XML resource, followed by the document's variable names. Each completion round calls
 * GenerateCompletionData, which records the word under the caret. It returns the commands whose
 * name contains that word plus all variables. InsertAction later uses the same recorded word to
 * size the selection it makes before inserting the chosen item. ProcessKey decides for each
 * keystroke whether the key continues the word or commits the choice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App
{
    /// <summary>
    /// Implements ICompletionDataProvider.
    /// </summary>
    class CompletionProvider : ICompletionDataProvider
    {
        private bool _insertSpace;  // whether a space shall be inserted after command completion
        private string _currentWord = string.Empty;

        private List<ICompletionData> _commands;
        private List<ICompletionData> _variables;

        public CompletionProvider(SortedList<string, int> variables)
        {
            // add DM commands
            _commands = new List<ICompletionData>();

            // copy DM commands from XML resource into _commands
            System.Xml.XmlDocument commandList = new System.Xml.XmlDocument();
            commandList.LoadXml(ResourceService.Manager.GetString(EResourceType.Xml, "CommandList"));
            // The resource needs a root "commands" element whose children each hold "name" and
            // "description" elements. A child missing either element throws a
            // NullReferenceException here.
            foreach (XmlNode commandNode in commandList["commands"])
            {
                _commands.Add(new DefaultCompletionData(commandNode["name"].InnerText, commandNode["description"].InnerText, 0));
            }

            // add DM variables
            _variables = new List<ICompletionData>();

            // Only the variable names are kept and their line numbers are dropped. A null list
            // yields no variables.
            if (variables != null)
            {
                foreach (KeyValuePair<string, int> kvp in variables)
                {
                    _variables.Add(new DefaultCompletionData(kvp.Key, string.Empty, 0));
                }
            }
        }

        #region ICompletionDataProvider Members

        public ImageList ImageList
        {
            get { return new ImageList(); }
        }

        public int DefaultIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Letters, digits and '_' (for example 'a', '7', '_') continue the word, while any other
        /// key, such as '(' or '.', gives InsertionKey. A space yields BeforeStartKey only while
        /// _insertSpace is set, and that flag is cleared after one use.
        /// </summary>
        public CompletionDataProviderKeyResult ProcessKey(char key)
        {
            CompletionDataProviderKeyResult result;

            if ((key == ' ') && (_insertSpace == true))
            {
                _insertSpace = false;
                // return 'BeforeStartKey' on [space] if a space shall be inserted with an insertion
                result = CompletionDataProviderKeyResult.BeforeStartKey;
            }
            else if (Char.IsLetterOrDigit(key) || (key == '_'))
            {
                _insertSpace = false;
                // return 'NormalKey' if the key is a letter, digit or '_'
                result = CompletionDataProviderKeyResult.NormalKey;
            }
            else
            {
                // return 'InsertionKey' on any other key
                result = CompletionDataProviderKeyResult.InsertionKey;
            }
            return result;
        }

        public bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (textArea == null)
            {
                throw new ArgumentNullException("textArea");
            }

            if (_insertSpace == true)
            {
                // The post-increment moves the insertion point past the inserted space, so the
                // caret and selection below start after it.
                textArea.Document.Insert(insertionOffset++, " ");
            }
            // The selection then spans the word recorded by the last GenerateCompletionData plus
            // one character before it, up to the insertion point. With the word "pri" at offset
            // 10, it covers offsets 6 to 10.
            textArea.Caret.Position = textArea.Document.OffsetToPosition(insertionOffset);

            // select the current word
            TextEditor.SelectText(insertionOffset - _currentWord.Length - 1, insertionOffset);

            return data.InsertAction(textArea, key);
        }

        public ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped)
        {
            _currentWord = TextEditor.GetCurrentWord();

            List<ICompletionData> result = new List<ICompletionData>();

            // build the completion list for commands
            foreach (ICompletionData command in _commands)
            {
                // string.Contains is case-sensitive and matches anywhere in the name, so "set"
                // matches a command containing "reset". An empty current word matches every
                // command.
                if (command.Text.Contains(_currentWord))
                {
                    result.Add(command);
                }
            }

            // build the completion list for variables
            foreach (ICompletionData variable in _variables)
            {
                // Variables are added after the commands and are not filtered by the current word.
                result.Add(variable);
            }

            return result.ToArray();
        }

        #endregion
    }
}
