/*
 * Root toolbar entry for creating new files; both constructors end by naming it "NewFile", and one
 * of them also passes a collection of child items to the base class.
 */
using System.Collections.Generic;

using DORVERIO.Developer.Common.App.Services.ToolBarItems;

namespace DORVERIO.Developer.Processor.App.Services.ToolBarItems
{
    /// <summary>
    /// <see cref="T:NewFileRootToolItem"/>
    /// </summary>
    public class NewFileRootToolItem : RootToolBase
    {
        #region Construction

        /// <summary>
        /// <see cref="M:NewFileRootToolItem()"/>
        /// </summary>
        public NewFileRootToolItem()
        {
            // Both constructors call Init, so the name is set the same way whichever one is used.
            Init();
        }

        /// <summary>
        /// <see cref="M:NewFileRootToolItem(ICollection{ToolBarItemBase})"/>
        /// </summary>
        /// <param name="toolBarItems"><see cref="T:ICollection{ToolBarItemBase}"/></param>
        public NewFileRootToolItem(ICollection<ToolBarItemBase> toolBarItems)
            : base(toolBarItems)
        {
             Init();
        }

        private void Init()
        {
            // The name is fixed, so every instance of this root item has the same name.
            Name = "NewFile";
        }

        #endregion

    }
}
