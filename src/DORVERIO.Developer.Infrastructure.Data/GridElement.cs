/*
 * Represents one cell of a grid: its text, its layout fields (span, original column position,
 * group start, blank) and its classification strings. The Is* properties are derived from Type,
 * ColumnType and the owning row's Type. DisplayText joins the text with Suffix as HTML, and Clone
 * together with CopyFields makes copies that keep every field and may remember their source.
 * Subclasses override the virtual members to add linked elements or display control.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class GridElement : IGridElement
	{
		private IGridElement _clonedFrom;
		private double _ETA;
		private string _text = string.Empty;
		private ElementType _elementType = ElementType.Unknown;

		private const string _rowTotal = "pv";
		private const string _varString = "var";
		private const string _colTotal = "ph";
		private const string _colStats = "pb";
		private const string _sigv = "sigv";

		public GridElement(string text, ElementType elementType)
		{
			ColumnType = string.Empty;
			Span = 1;
			Type = string.Empty;
			OriginalColOrdinal = 1;
			Suffix = string.Empty;

			_text = text ?? string.Empty;
			_elementType = elementType;
			_ETA = 0;
		}

		/// <summary>
		/// OriginalColOrdinal defaults to 1, and GridRow.Add sets it to the element's position plus
		/// one. An element not yet in any row therefore also counts as first.
		/// </summary>
		public bool IsFirst // is first column
		{
			get { return OriginalColOrdinal == 1; }
		}

		public bool isLastInColspanParent { get; set; }

		public bool IsGroupStart { get; set; }

		public bool IsBlank { get; set; }

		public bool IsVar // is variable column
		{
			get { return Type == _varString; }
		}
		
		/// <summary>
		/// False when the element has no Row. Otherwise it compares the row's Type with _rowTotal
		/// exactly, case included.
		/// </summary>
		public bool IsTotal // is total row
		{
			get
			{
				bool isTotal = false;
				if (Row != null)
				{
					isTotal = Row.Type == _rowTotal;
				}

				return isTotal;
			}
		}

		public bool IsStats // is total col
		{
			get
			{
				bool isStats = Type == _colTotal;
				isStats = isStats || Type == _colStats;
				isStats = isStats || ColumnType == _colTotal;
				isStats = isStats || ColumnType == _colStats;

				return isStats;
			}
		}

		/// <summary>
		/// Unlike the other Type checks, this comparison ignores case.
		/// </summary>
		public bool IsSignificance
		{
			get
			{
				return Type.Equals(_sigv, StringComparison.OrdinalIgnoreCase); 
			}
		}
		
		public virtual bool IsSigDiff
		{
			get
			{
				return !string.IsNullOrEmpty(Suffix);
			}
			set
			{
				
			}
		}

		public int Span { get; set; }

		public int OriginalColOrdinal { get; set; }

		public string Text
		{
			get { return _text; }
			protected set { _text = value; }
		}

		/// <summary>
		/// An empty Suffix returns the text alone. A Suffix containing +, - or * is appended after
		/// a space and an empty &lt;b&gt;&lt;/b&gt;. Any other suffix is appended after a line
		/// break styled with mso-data-placement: same-cell. Example: text "12" with Suffix "*"
		/// gives "12 &lt;b&gt;&lt;/b&gt;*".
		/// </summary>
		public string DisplayText
		{
			get
			{
				var deliminator = new[] { '+', '-', '*' };
				return string.IsNullOrEmpty(Suffix) ? _text : string.Format(CultureInfo.InvariantCulture, "{0} {1}", _text, Suffix.IndexOfAny(deliminator) > -1 ? "<b></b>" + Suffix : "<br style=\"mso-data-placement: same-cell;\">" + Suffix);
			}
		}

		/// <summary>
		/// The literal word newline also counts as a break, so "A newline B" yields "A " and " B".
		/// A new list is built on each read.
		/// </summary>
		public ICollection<string> Lines
		{
			get
			{
				return new List<string>(_text.Replace("newline", "\n").Split(new[] { '\n' }));
			}
		}

		public string Type { get; set; }

		public string ColumnType { get; set; }

		public string Suffix { get; set; }

		public virtual ElementType ElementType
		{
			get { return _elementType; }
			protected set { _elementType = value; }
		}

		public virtual bool IsComposite
		{
			get { return false; }
		}

		public static IGridElement CreateBlank(ElementType elementType)
		{
			return new GridElement(string.Empty, elementType) { IsBlank = true };
		}

		public virtual IGridElement Clone()
		{
			return Clone(_text);
		}

		/// <summary>
		/// The clone records this element as its source only if this element is not blank and has
		/// text. Copies of empty cells therefore have a null ClonedFrom.
		/// </summary>
		public virtual IGridElement Clone(string text)
		{
			var clone = new GridElement(text, _elementType);
			CopyFields(clone);
			if (!IsBlank && !string.IsNullOrEmpty(_text))
			{
				clone._clonedFrom = this;
			}
			return clone;
		}

		public virtual IGridElement ClonedFrom
		{
			get
			{
				return _clonedFrom;
			}
			protected set { _clonedFrom = value; }
		}

		public virtual bool DeepCopy
		{
			get { return false; }
		}

		/// <summary>
		/// Row is copied as a reference, so the copy reports the same row without having been added
		/// to it. The text and element type are not copied here.
		/// </summary>
		public void CopyFields(IGridElement newElement)
		{
			if (newElement == null)
				throw new ArgumentNullException("newElement");

			newElement.IsGroupStart = IsGroupStart;
			newElement.ColumnType = ColumnType;
			newElement.Span = Span;
			newElement.Type = Type;
			newElement.OriginalColOrdinal = OriginalColOrdinal;
			newElement.IsBlank = IsBlank;
			newElement.isLastInColspanParent = isLastInColspanParent;

			newElement.Suffix = Suffix;
			newElement.IsSigDiff = IsSigDiff;
			newElement.Row = Row;
			newElement.DisplayElement = DisplayElement;

			newElement.ETA = ETA;
		}

		public IGridElementCollection Row { get; set; }

		public virtual ICollection<IGridElement> LinkedElements
		{
			get { return null; }
		}

		public virtual bool DisplayElement
		{
			get { return true; }
			set { }
		}

		public double ETA
		{
			get { return _ETA; }
			set { _ETA = value; }
		}
	}
}
