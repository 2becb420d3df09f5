/*
 * Root menu entry named "ChangeGridView" that starts a new group. Both constructors, with or
 * without child items, run the same Init.
 */
using System.Collections.Generic;
using DORVERIO.Developer.Common.App.Services.MenuItems;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Processor.App.Services.MenuItems
{
  public class ChangeGridViewRootMenuItem : RootMenuBase
  {
    #region Contructor and Destructor
    public ChangeGridViewRootMenuItem()
      : base()
    {
      Init();
    }

    public ChangeGridViewRootMenuItem(System.Collections.Generic.ICollection<MenuBase> menuItems)
      : base(menuItems)
    {
      Init();
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Sets the name and the group flag after the base constructor has stored any child items.
    /// </summary>
    private void Init()
    {
      Name = "ChangeGridView";
      StartNewGroup = true;
    }
    #endregion
  }
}
