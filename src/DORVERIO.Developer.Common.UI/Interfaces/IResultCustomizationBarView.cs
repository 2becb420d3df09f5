/*
 * A result bar view that can update its display type and be shown or hidden.
 */
namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IResultCustomizationBarView
	{
		void UpdateDisplayType();
		bool Visible { get; set; }
	}
}
