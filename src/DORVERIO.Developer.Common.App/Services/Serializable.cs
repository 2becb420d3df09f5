/*
 * XML-serializable containers for settings data. SerializableDictionary writes its pairs as a list
 * of Entry objects through XmlSerializer and rebuilds itself from that list on read.
 * ManagerToDocumentDictionary and ToolBarDictionary fix its type arguments, the latter keeping one
 * ToolBarState per EToolBar. ColorCollection stores its colors the same way, as a list of strings.
 * GetSchema returns null in both, as IXmlSerializable permits.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Drawing;
using GlobalSettings;
using DORVERIO.Developer.Infrastructure.Data.Exports;

namespace DORVERIO.Developer.Common.App.Services
{
    /// <summary>
    /// Key/value pair used as the XML form of one dictionary entry; XmlSerializer needs the
    /// parameterless constructor to create it while reading.
    /// </summary>
    [Serializable]
    [XmlRoot("Entry")]
    public class Entry<TKey, TValue>
    {
        [XmlIgnore]
        private TKey _key;

        [XmlIgnore]
        private TValue _value;

        public Entry()
        {
        }

        public Entry(TKey name, TValue documents)
        {
            this._key = name;
            this._value = documents;
        }

        /// <summary>
        /// Written as an XML attribute, so TKey must be a type XmlSerializer can put in an
        /// attribute, such as string or an enum.
        /// </summary>
        [XmlAttribute]
        public TKey Key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        /// <summary>
        /// Written as a child element, so it may be a complex type such as List&lt;string&gt; or
        /// ToolBarState.
        /// </summary>
        public TValue Value
        {
            get { return this._value; }
            set { this._value = value; }
        }
    }

    [Serializable]
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            var xmlSerializer = new XmlSerializer(typeof (List<Entry<TKey, TValue>>));

            // Steps past the dictionary's own start element so the reader sits on the serialized
            // list.
            reader.Read();
            var list = xmlSerializer.Deserialize(reader) as List<Entry<TKey, TValue>>;
            // Consumes the dictionary's end element so the caller's reader continues after it.
            reader.ReadEndElement();
            if (list != null)
            {
                foreach (Entry<TKey, TValue> item in list)
                {
                    // Entries are added to whatever the dictionary already holds, and
                    // Dictionary.Add throws ArgumentException if a key appears twice.
                    Add(item.Key, item.Value);
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            var xmlSerializer = new XmlSerializer(typeof (List<Entry<TKey, TValue>>));

            var list = new List<Entry<TKey, TValue>>();
            // Pairs are copied into Entry objects because XmlSerializer cannot write a Dictionary
            // directly.
            foreach (TKey key in Keys)
            {
                list.Add(new Entry<TKey, TValue>(key, this[key]));
            }

            xmlSerializer.Serialize(writer, list);
        }
    }

    /// <summary>
    /// String-keyed dictionary whose values are string lists; in the XML each key becomes an
    /// attribute and its list sits under Value.
    /// </summary>
    [Serializable]
    public class ManagerToDocumentDictionary : SerializableDictionary<string, List<string>>
    {
        public ManagerToDocumentDictionary()
        {
        }
    }

    /// <summary>
    /// Position and visibility of one toolbar. A new instance is visible, at row 0, column 0,
    /// offset 0.
    /// </summary>
    public class ToolBarState
    {
        int _row, _col, _offset;
        bool _isVisible = true;

        public ToolBarState()
        {
        }

        public bool Visible
        {
            get { return this._isVisible; }
            set { this._isVisible = value; }
        }

        public int Row
        {
            get { return this._row; }
            set { this._row = value; }
        }

        public int Column
        {
            get { return this._col; }
            set { this._col = value; }
        }

        public int Offset
        {
            get { return this._offset; }
            set { this._offset = value; }
        }
    }

    /// <summary>
    /// Keeps one ToolBarState per EToolBar value; XmlSerializer writes each key as the enum
    /// member's name in the Key attribute.
    /// </summary>
    [Serializable]
    public class ToolBarDictionary : SerializableDictionary<EToolBar, ToolBarState>
    {
        public ToolBarDictionary()
        {
        }
    }

    /// <summary>
    /// List of Color that reads and writes itself as a list of strings, one per color, in list
    /// order.
    /// </summary>
    [Serializable]
    [XmlRoot("ColorCollection")]
    public class ColorCollection : List<Color>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");

            XmlSerializer xmlserializer = new XmlSerializer(typeof(List<string>));

            reader.Read();
            var list = xmlserializer.Deserialize(reader) as List<string>;
            reader.ReadEndElement();
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Each string is turned back into a Color by
                    // Template.ConvertToColorFromString, and the results are added after any
                    // colors already in the list.
                    Add(Template.ConvertToColorFromString(item));
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer xmlserializer = new XmlSerializer(typeof(List<string>));

            var list = new List<string>();
            foreach (var color in this)
            {
                // The Color type converter with the invariant culture writes a named color as its
                // name and an opaque unnamed one as "R, G, B"; for example, Color.FromArgb(10, 20,
                // 30) gives "10, 20, 30".
                list.Add(TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(color));
            }

            xmlserializer.Serialize(writer, list);
        }
    }
}
