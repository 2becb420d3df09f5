/*
 * A row of grid elements that numbers each element and links it back to the row as it is added. It
 * also reports whether its Type names an AttributeTotalType value.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class GridRow : List<IGridElement>, IGridElementCollection
	{
		private string _type = string.Empty;

		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool IsTotal
		{
			get
			{
				bool isTotal = false;
				try
				{
					Enum.Parse(typeof(AttributeTotalType), _type, true);
					isTotal = true;
				}
				catch (Exception)
				{
					isTotal = false;
				}
				return isTotal;
			}
		}

		/// <summary>
		/// This method hides List.Add rather than overriding it, so AddRange, and calls made
		/// through a List&lt;IGridElement&gt; reference, skip the numbering. Example: adding to a
		/// row of 2 elements gives the new element OriginalColOrdinal 3.
		/// </summary>
		public void Add(IGridElement element)
		{
			if (element != null)
			{
				element.OriginalColOrdinal = Count + 1;
				element.Row = this;
			}
			base.Add(element);
		}

		/// <summary>
		/// The copy shares the same element instances, and their OriginalColOrdinal and Row still
		/// point at the original row. DeepCopy returns exactly this result.
		/// </summary>
		public GridRow Clone()
		{
			GridRow copy = new GridRow();
			copy._type = _type;
			copy.AddRange(this);
			return copy;
		}

		public GridRow DeepCopy()
		{
			return Clone();
		}

		IGridRowCollection IGridElementCollection.Clone()
		{
			return (IGridRowCollection)Clone();
		}

		IGridRowCollection IGridElementCollection.DeepCopy()
		{
			return (IGridRowCollection)DeepCopy();
		}
	}
}
