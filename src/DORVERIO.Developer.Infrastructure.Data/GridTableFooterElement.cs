/*
 * A grid element whose DisplayElement flag is actually stored, so it can be hidden. It can also be
 * copied as a page footer.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class GridTableFooterElement : GridElement
	{
		private bool _displayElement = true;

		public GridTableFooterElement(string text, ElementType elementType) : base(text, elementType)
		{
		}

		/// <summary>
		/// Returns a clone whose element type is PageFooter, with DisplayElement and the other
		/// fields carried over. This element keeps its own type.
		/// </summary>
		public IGridElement AsPageFooter()
		{
			var pageFooter = Clone() as GridTableFooterElement;
			pageFooter.ElementType = ElementType.PageFooter;
			return pageFooter;
		}

		public override IGridElement Clone(string text)
		{
			var clone = new GridTableFooterElement(text, ElementType);
			CopyFields(clone);
			if (!IsBlank && !string.IsNullOrEmpty(Text))
			{
				clone.ClonedFrom = this;
			}
			return clone;
		}

		public override bool DisplayElement
		{
			get
			{
				return _displayElement;
			}
			set
			{
				_displayElement = value;
			}
		}
	}
}
