/*
 * A composite element marked as a variable column, with Type and ColumnType set to "var" so IsVar
 * holds. It always reports TableHeader as its element type, whatever the source's type.
 */
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class GridInlineHeaderElement : GridCompositeElement
	{
		public GridInlineHeaderElement(IGridElement element)
			: base(element)
		{
			Type = "var";
			ColumnType = "var";
		}

		public override ElementType ElementType
		{
			get
			{
				return ElementType.TableHeader;
			}
		}

		public override IGridElement Clone(string text)
		{
			var newElement = new GridInlineHeaderElement(this);
			newElement.AssignText(text);
			return newElement;
		}
	}
}
