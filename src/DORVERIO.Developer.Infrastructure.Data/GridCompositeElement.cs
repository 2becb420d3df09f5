/*
 * A grid element that stands for one or more linked elements. It takes its fields and initial text
 * from the element it is built from, and reports a significant difference when any linked element
 * has one.
 */
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Data
{
	public class GridCompositeElement : GridElement
	{
		private readonly List<IGridElement> _linkedElements = new List<IGridElement>();

		/// <summary>
		/// Text starts as the source's DisplayText, which already includes any suffix, so Suffix is
		/// cleared here to keep it from being appended a second time. A source whose DeepCopy is
		/// true, as composites are, has its links copied, so links stay one level deep. Any other
		/// source becomes the single link.
		/// </summary>
		public GridCompositeElement(IGridElement copy)
			: base(copy.DisplayText, copy.ElementType)
		{
			copy.CopyFields(this);

			Suffix = string.Empty;

			if (copy.DeepCopy)
			{
				_linkedElements.AddRange(copy.LinkedElements);
			}
			else
			{
				_linkedElements.Add(copy);
			}
		}

		public override bool IsSigDiff
		{
			get
			{
				bool sigDiff = false;
				foreach (var linkedElement in _linkedElements)
				{
					sigDiff = sigDiff || linkedElement.IsSigDiff;
				}
				return sigDiff;
			}
		}

		public override bool IsComposite
		{
			get { return true; }
		}

		public override bool DeepCopy
		{
			get { return true; }
		}

		public void AddLinkedElement(IGridElement link)
		{
			_linkedElements.Add(link);
		}

		public override ICollection<IGridElement> LinkedElements
		{
			get { return _linkedElements; }
		}

		public void AssignText(string text)
		{
			Text = text;
		}

		/// <summary>
		/// Building from this element copies its links into a new list, so links added later to
		/// either element do not appear in the other.
		/// </summary>
		public override IGridElement Clone(string text)
		{
			var el = new GridCompositeElement(this);
			el.AssignText(text);
			return el;
		}

		public override IGridElement ClonedFrom
		{
			get { return this; }
		}
	}
}
