/*
 * Models one exportable table as three lists of row collections: header rows, body rows and footer
 * rows. Enumeration, Count and the indexer expose only the body rows. Each Add method skips a row
 * already present, and the footer counts as shown only when it holds more rows than the
 * significance count set through SetSigVCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
    #region Exportable Grid

    public class Grid : IGridRowCollection
    {
        private int _sigVCount;

        /// <summary>
        /// True only when the footer rows outnumber _sigVCount: 3 footer rows with a count of 2
        /// show the footer, with a count of 3 they do not. At the default of 0, any footer row
        /// shows it.
        /// </summary>
        public bool ShowFooter { get { return _sigVCount < _footer.Count; } }
        public int Count
        {
            get { return _rows.Count; }
        }

        #region fields

        private string _tableName = string.Empty;
        private string _inlineHeader = string.Empty;
        private List<IGridElementCollection> _header = new List<IGridElementCollection>();
        private readonly List<IGridElementCollection> _rows = new List<IGridElementCollection>(); //list of all rows
        private readonly List<IGridElementCollection> _footer = new List<IGridElementCollection>();
        #endregion

        #region c'tor
        public Grid(string tableName)
        {
            _tableName = tableName;
        }
        #endregion 

        #region properties

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string InlineHeader
        {
            get { return _inlineHeader; }
            set { _inlineHeader = value; }
        }

        public List<IGridElementCollection> Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public ReadOnlyCollection<IGridElementCollection> Footer
        {
            get
            {
                return _footer.AsReadOnly();
            }
        }

        #endregion
        
        #region methods

        public void AddHeader(IGridElementCollection row)
        {
            // Contains uses the row's equality, so the same row is never added twice; the same
            // check guards body and footer rows.
            if (!_header.Contains(row))
            {
                _header.Add(row);
            }
        }

        public void RemoveHeader(int index)
        {
            // An index at or beyond the count is ignored, but a negative index still reaches
            // RemoveAt and throws ArgumentOutOfRangeException.
            if (_header.Count > index)
            {
                _header.RemoveAt(index);
            }
        }

        public void AddRow(IGridElementCollection row)
        {
            if (!_rows.Contains(row))
            {
                _rows.Add(row);
            }
        }

        public void AddFooter(IGridElementCollection row)
        {
            if (!_footer.Contains(row))
            {
                _footer.Add(row);
            }
        }

        public void SetSigVCount(int count)
        {
            _sigVCount = count;
        }

        #endregion

        #region IEnumerable[IGridRowCollection] Members
        public IEnumerator<IGridElementCollection> GetEnumerator()
        {
            return _rows.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _rows.GetEnumerator();
        }
        #endregion

        public IGridRowCollection DeepCopy()
        {
            // MemberwiseClone copies references, so the copy shares the body and footer lists with
            // this grid; only its header list becomes a new list holding the same row objects.
            IGridRowCollection result = (IGridRowCollection)MemberwiseClone();
            result.Header = new List<IGridElementCollection>();
            List<IGridElementCollection> myHeaders = new List<IGridElementCollection>(Header.ToArray());
            result.Header = myHeaders;

            return result;
        }

        public IGridRowCollection Clone()
        {
            // Shallow copy: both grids share all three lists, so AddRow on either one changes
            // both, while assigning Header on one replaces only that grid's reference.
            return (IGridRowCollection)this.MemberwiseClone();
        }

        public IGridElementCollection this[int index]
        {
            get { return _rows[index]; }
        }
    }
    #endregion
}
