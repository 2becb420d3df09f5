/*
 * Interface preferences: icon size and toolbar text, line-number and space display, a skin name,
 * three fonts, and a restart flag.
 */
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Interfaces
{
	public interface IUIPreferencesPageHandler
	{
		bool							ShowLargeIcons { get; set; }
		bool							DisplayToolBarText { get; set; }
		bool							ShowLineNumbers{ get; set; }
		bool							ShowSpaces { get; set; }
		string							SelectedSkin { get; set; }
		Font							SelectedFont { get; set; }
		Font							SelectedDataFont { get; set; }
		Font							SelectedWindowFont { get; set; }
		bool							Restart { get; set; }
	}
}
