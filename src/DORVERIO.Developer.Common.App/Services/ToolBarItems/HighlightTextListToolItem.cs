/*
 * Toolbar group named HighlightText whose children are the given items, or none with the
 * parameterless constructor; no command handler is set.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.App.Services.ToolBarItems
{
    public class HighlightTextListToolItem : RootToolBase
    {
        public HighlightTextListToolItem()
        {
            Init();
        }

        public HighlightTextListToolItem(ICollection<ToolBarItemBase> toolBarItems)
            : base(toolBarItems)
        {
            Init();
        }

        void Init()
        {
            Name = "HighlightText";
        }
    }
}
