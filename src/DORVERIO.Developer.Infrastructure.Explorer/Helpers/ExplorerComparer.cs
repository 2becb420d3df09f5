/*
 * Sorts explorer views by name with ordinal, case-sensitive comparison; null views sort first and
 * two nulls compare equal. OpenItemManager uses it for alphabetical open-item lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer.Helpers
{
    public class ExplorerNameComparer : IComparer<IExplorerView>
    {
        #region IComparer Members

        public int Compare(IExplorerView x, IExplorerView y)
        {
            if (x == null) return (y == null) ? 0 : -1;
            return (y == null) ? 1 : String.Compare(x.Name, y.Name, StringComparison.Ordinal);
        }

        #endregion
    }
}
