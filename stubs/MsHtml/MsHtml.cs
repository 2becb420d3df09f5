// Stand-in for mshtml (the IE DOM interop): own code written from this program's callers; not the vendor's library.
// The interfaces HtmlGrid uses, plus a small in-memory document whose elements write their own markup (outerHTML).
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace mshtml
{
    public interface IHTMLDocument2 { IHTMLElement createElement(string eTag); }

    public interface IHTMLElement
    {
        string className { get; set; }
        string innerHTML { get; set; }
        string outerHTML { get; }
    }

    public interface IHTMLDOMNode { IHTMLDOMNode appendChild(IHTMLDOMNode newChild); }

    public interface IHTMLElementCollection : IEnumerable { int length { get; } }

    public interface IHTMLTable
    {
        IHTMLElementCollection rows { get; }
        object border { get; set; }
        object cellPadding { get; set; }
        object cellSpacing { get; set; }
        object height { get; set; }
        object insertRow(int index);
    }

    public interface IHTMLTableRow { IHTMLElementCollection cells { get; } }

    public interface IHTMLTableCell
    {
        int colSpan { get; set; }
        object height { get; set; }
        object width { get; set; }
        bool noWrap { get; set; }
    }

    public class HTMLDocumentClass : IHTMLDocument2
    {
        public IHTMLElement createElement(string eTag) { return new HTMLElement(eTag.ToLowerInvariant()); }
    }

    // One element of the in-memory document; it answers to the table, row and cell interfaces alike.
    internal class HTMLElement : IHTMLElement, IHTMLDOMNode, IHTMLTable, IHTMLTableRow, IHTMLTableCell
    {
        private readonly string _tag;
        private readonly List<KeyValuePair<string, object>> _attributes = new List<KeyValuePair<string, object>>();
        private readonly List<HTMLElement> _children = new List<HTMLElement>();
        private string _html;

        public HTMLElement(string tag) { _tag = tag; }

        private object Get(string name)
        {
            foreach (var a in _attributes) if (a.Key == name) return a.Value;
            return null;
        }

        private void Set(string name, object value)
        {
            _attributes.RemoveAll(a => a.Key == name);
            if (value != null) _attributes.Add(new KeyValuePair<string, object>(name, value));
        }

        public string className { get { return (string)Get("class") ?? ""; } set { Set("class", value); } }
        public object border { get { return Get("border"); } set { Set("border", value); } }
        public object cellPadding { get { return Get("cellPadding"); } set { Set("cellPadding", value); } }
        public object cellSpacing { get { return Get("cellSpacing"); } set { Set("cellSpacing", value); } }
        public object height { get { return Get("height"); } set { Set("height", value); } }
        public object width { get { return Get("width"); } set { Set("width", value); } }
        public int colSpan { get { return Get("colSpan") is int n ? n : 1; } set { Set("colSpan", value); } }
        public bool noWrap { get { return Get("noWrap") != null; } set { Set("noWrap", value ? "" : null); } }

        public string innerHTML
        {
            get
            {
                var sb = new StringBuilder(_html ?? "");
                foreach (var c in _children) sb.Append(c.outerHTML);
                return sb.ToString();
            }
            // The text set here is stored as it is and never parsed into child elements, unlike
            // the IE DOM, which builds nodes from the markup; children appended later are written
            // after that text.
            set { _children.Clear(); _html = value; }
        }

        public string outerHTML
        {
            get
            {
                var sb = new StringBuilder("<").Append(_tag);
                foreach (var a in _attributes)
                {
                    sb.Append(' ').Append(a.Key);
                    string v = a.Value as string ?? System.Convert.ToString(a.Value, System.Globalization.CultureInfo.InvariantCulture);
                    if (v.Length > 0) sb.Append("=\"").Append(WebUtility.HtmlEncode(v)).Append('"');
                }
                return sb.Append('>').Append(innerHTML).Append("</").Append(_tag).Append('>').ToString();
            }
        }

        public IHTMLDOMNode appendChild(IHTMLDOMNode newChild)
        {
            _children.Add((HTMLElement)newChild);
            return newChild;
        }

        public object insertRow(int index)
        {
            var row = new HTMLElement("tr");
            var rows = Children("tr");
            // The new row goes straight into the table's own children and no tbody is created,
            // whereas the browser DOM places rows in a tbody; any index outside the existing rows,
            // not only -1, appends the row here.
            _children.Insert(index < 0 || index >= rows.Count ? _children.Count : _children.IndexOf(rows[index]), row);
            return row;
        }

        public IHTMLElementCollection rows => new ElementCollection(Children("tr"));
        public IHTMLElementCollection cells => new ElementCollection(_children.FindAll(c => c._tag == "td" || c._tag == "th"));

        private List<HTMLElement> Children(string tag) { return _children.FindAll(c => c._tag == tag); }
    }

    // Its enumerator gives null past the end (the callers loop while Current != null).
    internal class ElementCollection : IHTMLElementCollection
    {
        private readonly List<HTMLElement> _items;
        public ElementCollection(List<HTMLElement> items) { _items = items; }
        public int length => _items.Count;
        public IEnumerator GetEnumerator() { return new Enumerator(_items); }

        private class Enumerator : IEnumerator
        {
            private readonly List<HTMLElement> _items;
            private int _index = -1;
            public Enumerator(List<HTMLElement> items) { _items = items; }
            public object Current => _index >= 0 && _index < _items.Count ? _items[_index] : null;
            public bool MoveNext() { return ++_index < _items.Count; }
            public void Reset() { _index = -1; }
        }
    }
}
