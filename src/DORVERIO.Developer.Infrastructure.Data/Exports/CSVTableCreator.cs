/*
 * Turns a grid of cells into CSV text one row at a time, as a table creator driven by the base
 * table export machinery. Calls must follow the order NewRow, WriteCell, and so on, then Finish.
 * NewRow closes the row in progress and starts a new one, WriteCell appends comma-terminated
 * fields to that row, and Finish closes the last row. Result then joins each finished row into one
 * line and puts the exported object's name on the first line.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data.Exports
{
    public class CSVTableCreator : TableExportCreator
    {
        #region Fields

        /// <summary>
        /// Finished rows; each is a list of field strings whose final trailing comma has been
        /// removed.
        /// </summary>
        private readonly List<List<string>> _elementList = new List<List<string>>();
        /// <summary>
        /// The row under construction. It is null until the first NewRow and again after each row
        /// moves into _elementList, so WriteCell needs NewRow to have been called first.
        /// </summary>
        private List<string> _tempElementList;


        private const string _spacer = "_spacer_";
        private const string _newLine = "newline";

        #endregion

        #region ExportCreatorBase

        public override void Initialize(INavigationService navigationService, IExportable exportData)
        {
            base.Initialize(navigationService, exportData);
            _elementList.Clear();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _elementList.Clear();
            _tempElementList = null;
        }

        public override void WriteCell(IGridElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            // Header cells produce no output. A cell spanning several columns writes its text
            // once, then one empty field per extra column; for example, text A with span 3 gives
            // "A," then "," then ",".
            if (element.ElementType != ElementType.Header)
            {
                bool written = false;
                int start = element.OriginalColOrdinal;
                int end = start + element.Span;
                for (int c = start; c < end; c++)
                {
                    if (!written)
                    {
                        _tempElementList.Add(GetText(element.DisplayText) + ",");
                        written = true;
                    }
                    else
                    {
                        _tempElementList.Add(",");
                    }
                }
            }
        }

        private static string GetText(string text)
        {
            // The literal token newline is dropped rather than turned into a line break, so a
            // cell's text never splits a CSV row.
            text = string.IsNullOrEmpty(text) ? string.Empty : text.Replace(_newLine, string.Empty);
            
            //
            // Protect spaces within a element text by having another space
            //
            text = text.Replace(_spacer, " ");

            // Standard CSV quoting wraps a field that holds a comma or quote in quotes and doubles
            // the inner quotes, so He said "hi" becomes "He said ""hi""".
            if (text.IndexOf(',') >= 0 || text.IndexOf('"') >= 0)
            {
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }

            return text;
        }

        public override void NewRow()
        {
            // A row that received no cells is discarded, because RemoveLastComma only keeps
            // non-empty rows.
            if (_tempElementList != null && _tempElementList.Count > 0)
            {
                RemoveLastComma();
            }
            _tempElementList = new List<string>();
        }

        private void RemoveLastComma()
        {
            if (_tempElementList != null && _tempElementList.Count > 0)
            {
                string lastElement = _tempElementList[_tempElementList.Count - 1];
                // Strips the final comma from the last field, or from an empty span field, so the
                // row has no trailing separator; for example, "A," "B," becomes "A," "B".
                _tempElementList[_tempElementList.Count - 1] = lastElement.Remove(lastElement.Length - 1, 1);
                
                _elementList.Add(_tempElementList);
                _tempElementList = null;
            }
        }

        public override void Finish()
        {
            // Flushes the last row, because no later NewRow call would close it.
            RemoveLastComma();
        }

        public override object Result
        {
            get
            {
                 // The string list is rebuilt on every read, so reading Result before Finish
                 // leaves out the row still in progress.
                 return ConvertElementItemsToString();
            }
        }

        private List<string> ConvertElementItemsToString()
        {
            List<string> lines = new List<string>();
            foreach (List<string> row in _elementList)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string data in row)
                {
                    sb.Append(data);
                }
                sb.AppendLine("  ");// adding space to be replaced when spaces are removed
                lines.Add(sb.ToString());
            }
            // The title line goes in front of all rows and ends with its own CRLF.
            lines.Insert(0,string.Format(CultureInfo.InvariantCulture, "{0}\r\n", ExportingObject.Name));
            return lines;
        }
        #endregion ExportCreatorBase
    }
}
