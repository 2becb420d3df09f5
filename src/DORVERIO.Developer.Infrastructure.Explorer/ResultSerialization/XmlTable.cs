/*
 * Holds the layout of a result table: two integer settings, both starting at zero and never
 * validated, and three string lists.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization
{
    class XmlTable
    {
        private int _seriesStart;
        private int _seriesWidth;
        private List<string> _seriesValues = new List<string>();
        private List<string> _crossValues = new List<string>();
        private List<string> _3DValues = new List<string>();

        public int SeriesStart
        {
            get { return _seriesStart; }
            set { _seriesStart = value; }
        }

        public int SeriesWidth
        {
            get { return _seriesWidth; }
            set { _seriesWidth = value; }
        }

        /// <summary>
        /// The lists have no setter, so callers fill the ones created with the table; they are
        /// never null.
        /// </summary>
        public List<string> SeriesValues { get { return _seriesValues; } }

        public List<string> CrossValues { get { return _crossValues; } }

        public List<string> ThreeDValues { get { return _3DValues; } }
    }
}
