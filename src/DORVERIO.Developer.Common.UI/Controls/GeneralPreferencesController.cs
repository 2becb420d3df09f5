/*
 * Declares the general preferences a settings page reads and writes. These cover undo and
 * recent-file counts, language, dock mode, footer text, restart, several display toggles and a set
 * of table and significance colors.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraBars.Docking.Helpers;

namespace DORVERIO.Developer.Common.UI.Controls
{
	public interface IGeneralPreferencesHandler
	{
		int MaximumUndoActions { get;  set; }
		int NumberRecentlyOpened { get; set; }

		/// <summary>
		/// The available languages are read-only, while CurrentLanguage can be set, so nothing in
		/// this interface holds the current language to that list.
		/// </summary>
		ICollection<string> AvailableLanguages { get; }
		string CurrentLanguage { get; set; }

		DockMode CurrentDockMode { get; set; }

		/// <summary>
		/// Restart is settable as well as readable, so a page can flag that its changes need one.
		/// </summary>
		bool Restart { get; set; }

        string Footer { get; set; }

		bool GeneralSettingIfHPL { get; set; }

		bool GeneralSettingIfSIGALL { get; set; }

		bool addPercentSignToValues { get; set; }

        bool showToastNotifications { get; set; }

		bool showTablePageHeader { get; set; }

		Color tabHeadColor { get; set; }

		Color tabHeadAltColor { get; set; }

		Color tabDataColor { get; set; }

		Color tabDataAltColor { get; set; }

		Color tabTotalColor { get; set; }

		Color sigPosColor { get; set; }

		Color sigNegColor { get; set; }

		Color sigNeuColor { get; set; }

		Color sigETAColor1 { get; set; }

		Color sigETAColor2 { get; set; }

		bool sigETA { get; set; }

		bool GeneralSettingShowHelpDisplay { get; set; }
	}
}
