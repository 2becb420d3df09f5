/*
 * Maps the "di-table-specs" XML document onto plain classes through XmlSerializer attributes.
 * TableSpec holds a wrapped list of lookup texts and a TablesElement; tables contain entries, and
 * each entry has a header of "cross" or "sel-3d" elements, rows of cell groups, option groups and
 * stats. Every serialized scalar is kept as an unparsed string. Members marked XmlIgnore are
 * computed helpers that are not read from the XML: null-tolerant caption text, a level number,
 * cross counts, stat and id lookups. No state is shared between objects; each instance only holds
 * what the serializer or a caller assigned to it.
 */
using System;
using System.Collections.Generic;

namespace DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization
{
    /// <summary>
    /// Maps one "c" element inside a cell group: three attributes plus the element's own text as
    /// the value. Every member is a plain string, so numeric cells arrive here as text,
    /// unconverted.
    /// </summary>
    public class CellElement
    {
        #region private fields

        private string _type; // Type attribute (e.g. n, di)
        private string _text; // Text attribute
        private string _value; // Cell value
        private string _m; // Multiplier in display

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string CellType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "text")]
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Named Suffix yet bound to the "m" attribute; when the attribute is absent the serializer
        /// leaves it null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "m")]
        public string Suffix
        {
            get
            {
                return _m;
            }

            set
            {
                _m = value;
            }
        }

        /// <summary>
        /// XmlText binds the element's inner text rather than an attribute, so for &lt;c
        /// type="n"&gt;12&lt;/c&gt; Value is "12" while CellType is "n".
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps a "g" element: a typed group with an optional text child and any number of "c" cells.
    /// RowElement and CrossElement both carry lists of these groups.
    /// </summary>
    public class CellGroup
    {
        #region private fields

        private string _type; // Type attribute
        private TextElement _text; // The text element
        private List<CellElement> _cells; // The c elements

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string GroupType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public TextElement Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// XmlElement on a list reads each "c" child as a direct sibling with no wrapper element,
        /// so &lt;g&gt;&lt;c/&gt;&lt;c/&gt;&lt;/g&gt; yields two entries in Cells.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "c")]
        public List<CellElement> Cells
        {
            get
            {
                return _cells;
            }

            set
            {
                _cells = value;
            }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Returns an empty string when the group has no text child; because TextElement.Text never
        /// yields null either, the result is never null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string GroupText
        {
            get { return _text == null ? string.Empty : _text.Text; }
        }

        #endregion public methods
    }

    /// <summary>
    /// Maps the "tableexport" element; all six attributes stay raw strings, and any of them is null
    /// when its attribute is omitted.
    /// </summary>
    public class ExportElement
    {
        #region private fields

        private string _format; // Format attribute
        private string _index; // Index attribute
        private string _type; // Type attribute (file or clipboard)
        private string _file; // File attribute
        private string _sheetType; // Attribute to indicate easysheet or statstable
        private string _sigType; // Attribute to indicate if sig testing based on rows or columns

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "format")]
        public string Format
        {
            get
            {
                return _format;
            }

            set
            {
                _format = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "index")]
        public string Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string ElementType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "file")]
        public string File
        {
            get
            {
                return _file;
            }

            set
            {
                _file = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "sheet")]
        public string SheetType
        {
            get
            {
                return _sheetType;
            }

            set
            {
                _sheetType = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "sig")]
        public string SigType
        {
            get
            {
                return _sigType;
            }

            set
            {
                _sigType = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps the "displaytype" element; inline, stacked and values are kept as text rather than
    /// booleans or numbers, so no flag parsing or validation happens in this class.
    /// </summary>
    public class DisplayTypeElement
    {
        #region private fields

        private string _type; // Type attribute
        private string _inline; // Inline attribute
        private string _stacked; // Stacked attribute
        private string _values; // Values attribute

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string ElementType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "inline")]
        public string Inline
        {
            get
            {
                return _inline;
            }

            set
            {
                _inline = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "stacked")]
        public string Stacked
        {
            get
            {
                return _stacked;
            }

            set
            {
                _stacked = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "values")]
        public string Values
        {
            get
            {
                return _values;
            }

            set
            {
                _values = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps the "template" element, which carries only a file attribute.
    /// </summary>
    public class TemplateElement
    {
        #region private fields

        private string _file; // File attribute

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "file")]
        public string File
        {
            get
            {
                return _file;
            }

            set
            {
                _file = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps the "tables" element: optional template, display type and export settings, then
    /// repeated "table" children, plus helpers for counting, indexing and iterating those tables.
    /// </summary>
    public class TablesElement
    {
        #region private fields

        private TemplateElement _template;
        private DisplayTypeElement _displayType;
        private ExportElement _export;
        private List<TableElement> _tables;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "template")]
        public TemplateElement Template
        {
            get
            {
                return _template;
            }

            set
            {
                _template = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "displaytype")]
        public DisplayTypeElement DisplayType
        {
            get
            {
                return _displayType;
            }

            set
            {
                _displayType = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "tableexport")]
        public ExportElement Export
        {
            get
            {
                return _export;
            }

            set
            {
                _export = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "table")]
        public List<TableElement> Tables
        {
            get
            {
                return _tables;
            }

            set
            {
                _tables = value;
            }
        }

        #endregion public properties

        /// <summary>
        /// Delegates to the first table only, so it throws when Tables is null or empty, and a
        /// later table with a different count does not affect the result.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int CrossCount
        {
            get { return _tables[0].CrossCount; }
        }

        /// <summary>
        /// Indexes straight into Tables; a position outside 0..Count-1 throws from the list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TableElement this[int position]
        {
            get { return Tables[position]; }
        }

        /// <summary>
        /// A public GetEnumerator lets foreach run over a TablesElement directly through the C#
        /// enumerator pattern, even though the class does not implement IEnumerable.
        /// </summary>
        public IEnumerator<TableElement> GetEnumerator()
        {
            return Tables.GetEnumerator();
        }
    }

    /// <summary>
    /// Maps one "options" element whose "option" children are read as repeated siblings; a
    /// TableEntry can hold several such groups.
    /// </summary>
    public class TableOptions
    {
        #region private fields

        private List<TableOption> _options;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "option")]
        public List<TableOption> Option
        {
            get
            {
                return _options;
            }

            set
            {
                _options = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps a "cross" element: the horvar attribute, an optional caption and the cell groups for
    /// that crossing. It occurs either directly under a header or inside a "sel-3d" element.
    /// </summary>
    public class CrossElement
    {
        #region private fields

        private TextElement _text; // The text element
        private string _horVar; // Horizontal variable attribute (e.g. country)
        private List<CellGroup> _cellGroup; // The g elements		
        private double _ETA;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public TextElement Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "horvar")]
        public string HorizontalVariable
        {
            get
            {
                return _horVar;
            }

            set
            {
                _horVar = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "g")]
        public List<CellGroup> CellGroup
        {
            get
            {
                return _cellGroup;
            }

            set
            {
                _cellGroup = value;
            }
        }

        #endregion public properties

        #region public methods

        [System.Xml.Serialization.XmlIgnore]
        public string CrossText
        {
            get { return _text == null ? string.Empty : _text.Text; }
        }

        /// <summary>
        /// True only when at least one group exists and the first group's type is exactly "ph"
        /// (ordinal, case-sensitive); later groups are not examined. Throws if CellGroup is null.
        /// </summary>
        public bool hasPH()
        {
            return CellGroup.Count != 0 && CellGroup[0].GroupType == "ph";
        }

        /// <summary>
        /// Ignored by the serializer, so it is never read from or written to the XML; it stays 0.0
        /// until code assigns it after deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double ETA
        {
            get { return _ETA;}
            set { _ETA = value; }
        }

        #endregion public methods
    }

    /// <summary>
    /// Maps an entry's "header": a level attribute, an optional "text-3d" caption and two lists,
    /// "sel-3d" and "cross". TableElement.CrossCount prefers the cross list and falls back to
    /// sel-3d when cross is empty.
    /// </summary>
    public class HeaderElement
    {
        #region private fields

        private string _level; // attribute
        private TextElement _text3d;
        private List<ThreeDimensionalElement> _threeDimensional;
        private List<CrossElement> _cross;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "level")]
        public string Level
        {
            get
            {
                return _level;
            }

            set
            {
                _level = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "text-3d")]
        public TextElement Text3D
        {
            get
            {
                return _text3d;
            }

            set
            {
                _text3d = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "sel-3d")]
        public List<ThreeDimensionalElement> ThreeDimensional
        {
            get
            {
                return _threeDimensional;
            }

            set
            {
                _threeDimensional = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "cross")]
        public List<CrossElement> Cross
        {
            get
            {
                return _cross;
            }

            set
            {
                _cross = value;
            }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// TryParse sets level to 0 on failure, so a missing, empty or non-numeric attribute such
        /// as "two" yields 0, while "3" yields 3.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int LevelInt
        {
            get
            {
                int level;
                int.TryParse(_level, out level);
                return level;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Text3DText
        {
            get { return _text3d == null ? string.Empty : _text3d.Text; }
        }

        #endregion public methods
    }

    /// <summary>
    /// Maps a "row" element: a type attribute, an optional caption and the row's cell groups.
    /// </summary>
    public class RowElement
    {
        #region private fields

        private string _type; // Type attribute
        private TextElement _text; // The text element
        private List<CellGroup> _cellGroup; // The g elements		

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string RowType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public TextElement Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "g")]
        public List<CellGroup> CellGroup
        {
            get
            {
                return _cellGroup;
            }

            set
            {
                _cellGroup = value;
            }
        }

        #endregion public properties

        #region public methods

        [System.Xml.Serialization.XmlIgnore]
        public string RowText
        {
            get { return _text == null ? string.Empty : _text.Text; }
        }

        #endregion public methods
    }

    /// <summary>
    /// Maps a "stats" element holding repeated "text" children whose type attribute names a
    /// statistic; TableEntry.hasStat searches these types.
    /// </summary>
    public class StatsElement
    {
        #region private fields

        private List<TextElement> _text;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public List<TextElement> Texts
        {
            get
            {
                return _text;
            }

            set { _text = value; }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps a "table" element made of repeated "entry" children.
    /// </summary>
    public class TableElement
    {
        #region private fields

        private List<TableEntry> _entry;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "entry")]
        public List<TableEntry> Entries
        {
            get
            {
                return _entry;
            }

            set
            {
                _entry = value;
            }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Amount of tables we want to get information from.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int CrossCount
        {
            get
            {
                // Reads only the first entry's header: if its cross list is empty, the sel-3d
                // count is used instead. Example: 0 cross and 4 sel-3d elements give 4; 3 cross
                // elements give 3 whatever the sel-3d count. Throws when Entries is empty or when
                // a list it reads is null.
                return _entry[0].Header.Cross.Count == 0 ? _entry[0].Header.ThreeDimensional.Count : _entry[0].Header.Cross.Count;
            }
        }

        #endregion public methods
    }

    /// <summary>
    /// Maps an "entry" element: the vervar attribute, a caption, option groups, the header, rows
    /// and stats for one table block.
    /// </summary>
    public class TableEntry
    {
        #region private fields

        private string _vervar;
        private TextElement _text;
        private HeaderElement _header;
        private List<RowElement> _rows;
        private List<TableOptions> _options;
        private List<StatsElement> _stats;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute(AttributeName = "vervar")]
        public string VerticalVariable
        {
            get
            {
                return _vervar;
            }
            set
            {
                _vervar = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public TextElement Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "options")]
        public List<TableOptions> Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "header")]
        public HeaderElement Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "row")]
        public List<RowElement> Rows
        {
            get
            {
                return _rows;
            }
            set
            {
                _rows = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "stats")]
        public List<StatsElement> Stats
        {
            get
            {
                return _stats;
            }
            set
            {
                _stats = value;
            }
        }

        #endregion public properties

        #region public methods

        [System.Xml.Serialization.XmlIgnore]
        public string EntryText
        {
            // Falls back to an empty string when the entry has no text child.
            get { return _text == null ? string.Empty : _text.Text; }
        }

        /// <summary>
        /// Does this stat entry have the given stat
        /// </summary>
        /// <param name="statType">String representing the stat type</param>
        public bool hasStat(string statType)
        {
            // Scans every stats element and every text inside it, returning true at the first text
            // whose type equals statType by ordinal comparison; for statType "x" it matches
            // <stats><text type="x"/></stats>. Returns false when nothing matches, including when
            // all lists are empty.
            foreach (StatsElement stat in Stats)
            {
                foreach (TextElement text in stat.Texts)
                {
                    if (text.ElementType == statType)
                        return true;
                }
            }
            return false;
        }
        #endregion public methods
    }

    /// <summary>
    /// Serializable object for options in Tables.
    /// </summary>
    public class TableOption
    {
        #region private fields

        private string _type; // Attribute of Option to indicate the type
        private string _value; // value for the Option

        #endregion private fields

        #region public properties

        /// <summary>
        /// Each "option" carries its kind in the type attribute and its value as the element's text
        /// content.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "type")]
        public string OptionType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlText]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Serializable object used to parse results from Diamond.
    /// This object represents the di-table-specs element on higher level.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "di-table-specs")]
    public class TableSpec
    {
        #region private fields

        private List<TextElement> _texts; // The texts element
        private TablesElement _tables; // The tables element		

        #endregion private fields

        #region public properties

        /// <summary>
        /// Unlike the XmlElement lists elsewhere, XmlArray with XmlArrayItem expects a wrapper, as
        /// in &lt;texts&gt;&lt;text id="a"&gt;..&lt;/text&gt;&lt;/texts&gt;; "text" elements
        /// outside that wrapper are not bound here.
        /// </summary>
        [System.Xml.Serialization.XmlArray(ElementName = "texts")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "text")]
        public List<TextElement> Texts
        {
            get { return _texts; }
            set { _texts = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "tables")]
        public TablesElement Tables
        {
            get { return _tables; }
            set { _tables = value; }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Returns the text of the first TextElement whose Id equals id, or an empty string when
        /// none matches. With ids "a", "b", "a", asking for "a" returns the first one. Throws if
        /// the texts list is null.
        /// </summary>
        public string GetTextById(string id)
        {
            string result = string.Empty;
            foreach (TextElement text in _texts)
            {
                if (text.Id == id)
                {
                    result = text.Text;
                    break;
                }
            }
            return result;
        }
        #endregion public methods
    }


    /// <summary>
    /// Shared text node for captions, stats and the TableSpec lookup list: optional id and type
    /// attributes plus the element's text content.
    /// </summary>
    public class TextElement
    {
        #region private fields

        private string _id;
        private string _type;
        private string _text;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlAttribute("id")]
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute("type")]
        public string ElementType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [System.Xml.Serialization.XmlText]
        public string Text
        {
            get
            {
                // A null field is reported as an empty string, which is why the caption helpers of
                // the other classes never return null.
                return _text ?? string.Empty;
            }
            set
            {
                _text = value;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Maps a "sel-3d" element, pairing an optional caption with a single "cross" element.
    /// </summary>
    public class ThreeDimensionalElement
    {
        #region private fields

        private TextElement _text;
        private CrossElement _cross;

        #endregion private fields

        #region public properties

        [System.Xml.Serialization.XmlElement(ElementName = "text")]
        public TextElement Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "cross")]
        public CrossElement Cross
        {
            get
            {
                return _cross;
            }

            set
            {
                _cross = value;
            }
        }

        #endregion public properties

        #region public methods

        [System.Xml.Serialization.XmlIgnore]
        public string ThreeDText
        {
            // Returns an empty string when the element has no text child.
            get { return _text == null ? string.Empty : _text.Text; }
        }

        #endregion public methods
    }
}
