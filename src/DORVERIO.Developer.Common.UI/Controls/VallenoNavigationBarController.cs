/*
 * Declares how a navigation bar sets itself up from startup managers, selects or adds a manager's
 * bar, and shows or hides itself.
 */
using System.Collections.Generic;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IVallenoNavigationBarHandler
	{
		void Initialize(VallenoNavigationBar parent, ICollection<IControlManager> startupManagers);
		void SelectObject(VallenoNavigationBar parent, IControlManager manager);
		void NewNavigationBar(VallenoNavigationBar parent, IControlManager manager);
		void ShowNavigationBar(VallenoNavigationBar parent, bool show);
	}
}
