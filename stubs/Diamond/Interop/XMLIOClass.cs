// Stand-in for DIXMLIOLib (Diamond XMLIO COM helper): own code written from this program's callers; not the vendor's library.
using System.Xml;

namespace DIXMLIOLib
{
    // Splits the engine's output (<di-output><table>...</table>...</di-output>, see stubs/Diamond/DiamondInt/DiamondInt.c) into tables.
    public class XMLIOClass
    {
        private XmlNodeList _tables;

        public void LoadXMLData(string xml)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            _tables = doc.SelectNodes("/di-output/table");
        }

        public void CountTables(ref object count, ref object list)
        {
            count = _tables == null ? 0 : _tables.Count;
        }

        public void GetTableDomDoc(int index, ref object domDoc)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(_tables[index], true));
            domDoc = doc;
        }
    }
}
