/*
 * Groups several grid tables into one exportable unit with a title, short title, side and head
 * question lists, chart titles, header and footer elements, and an optional diamond score result.
 * Tables are added through AddTable and read back through enumeration, Count and the indexer.
 * Header, footer and table adds skip entries already present, while question and chart title adds
 * accept duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
    #region Exportable Grid Collection

    public class GridCollection : IGridCollection
    {
        private string _title = string.Empty;
        private string _shortTitle = string.Empty;

        private List<string> _sideQuestions = new List<string>();
        private List<string> _headQuestions = new List<string>();
        private List<string> _chartsTitles = new List<string>();

        private readonly List<IGridElement> _header = new List<IGridElement>();
        private readonly List<IGridElement> _footer = new List<IGridElement>();
        private readonly List<IGridRowCollection> _tables = new List<IGridRowCollection>();

        #region properties

        public int Count
        {
            get { return _tables.Count; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        
        public string ShortTitle
        {
            get { return _shortTitle; }
            set { _shortTitle = value; } 
        }
        
        /// <summary>
        /// Returns the live list, so callers can also change questions directly; the same holds for
        /// HeadQuestions and ChartsTitles.
        /// </summary>
        public List<string> SideQuestions
        {
            get { return _sideQuestions; }
        }

        public List<string> HeadQuestions
        {
            get { return _headQuestions; }
        }

        public List<string> ChartsTitles
        {
            get { return _chartsTitles; }
        }

        /// <summary>
        /// Read-only views over the live lists, so elements added later through AddHeader or
        /// AddFooter also appear in views already handed out.
        /// </summary>
        public ReadOnlyCollection<IGridElement> Header
        {
            get { return _header.AsReadOnly(); }
        }

        public ReadOnlyCollection<IGridElement> Footer
        {
            get { return _footer.AsReadOnly(); }
        }

        #endregion properties

        #region methods

        public void AddSideQuestion(string question)
        {
            _sideQuestions.Add(question);
        }

        public void AddHeadQuestion(string question)
        {
            _headQuestions.Add(question);
        }

        public void AddChartTitle(string title)
        {
            _chartsTitles.Add(title);
        }

        public void AddHeader(IGridElement row)
        {
            if (!_header.Contains(row))
            {
                _header.Add(row);
            }
        }

        public void AddFooter(IGridElement row)
        {
            if (!_footer.Contains(row))
            {
                _footer.Add(row);
            }
        }

        /// <summary>
        /// Contains decides duplicates by the table's equality; adding the same table again leaves
        /// Count unchanged.
        /// </summary>
        public void AddTable(IGridRowCollection table)
        {
            if (!_tables.Contains(table))
            {
                _tables.Add(table);
            }
        }

        #endregion methods

        #region IEnumerable[Grid] Members

        public IEnumerator<IGridRowCollection> GetEnumerator()
        {
            return _tables.GetEnumerator();
        }

        #endregion IEnumerable[Grid] Members

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _tables.GetEnumerator();
        }

        #endregion IEnumerable Members

        public IGridRowCollection this[int index]
        {
            get { return _tables[index]; }
        }
        /// <summary>
        /// Diamond score test
        /// </summary>
        public IDiamondResult DiamondResult { get;  set; }

        /// <summary>
        /// The three string lists are copied, so question and chart-title edits on the copy stay
        /// separate, but header and footer elements, tables and DiamondResult are the same objects
        /// in both.
        /// </summary>
        public GridCollection DeepCopy()
        {
            var result = new GridCollection
            {
                _title = _title,
                _shortTitle = _shortTitle,
                _sideQuestions = new List<string>(_sideQuestions),
                _headQuestions = new List<string>(_headQuestions),
                _chartsTitles = new List<string>(_chartsTitles),
                DiamondResult = DiamondResult
            };
            // The readonly lists cannot be assigned in the object initializer, so the new
            // instance's own lists are filled with AddRange instead.
            result._header.AddRange(_header);
            result._footer.AddRange(_footer);
            result._tables.AddRange(_tables);
            return result;
        }

    }
    #endregion
}
