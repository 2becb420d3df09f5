/*
 * Separator entry: WinForms draws a menu item whose text is "-" as a divider, and it has no click
 * action.
 */
namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class DividerMenuElement : ContextMenuElement
    {
        public DividerMenuElement()
            : base("-", "-", null)
        {
        }
    }
}
