/*
 * Holds the program's shared settings as mutable static fields that every part of the program
 * reads and writes directly, with no locking. Apart from appName, each field starts at its type's
 * default until something assigns it: false, null, 0, or Color.Empty for the colors.
 */
using System.Drawing;

namespace GlobalSettings
{
    /// <summary>
    /// Settings shared by every part of the program; the application restores them from its user settings at start and stores them on exit.
    /// </summary>
    public static class Globals
    {
        public static string appName = "DORVERIO Developer";
        public static string lastUsedDir;
        public static bool showHelpDisplay;
        public static bool showWelcomePage;
        public static bool restoreLastSession;
        public static bool showToastNotifications;
        public static string licensedToName;
        public static bool jobRunDisable;
        public static int licenseFinishNextMessageAt;

        public static bool ifSIGALL;
        public static bool ifHPL;
        public static bool sigETA;
        public static bool showTablePageHeader;
        public static bool addPercentSignToValues;
        public static bool singleSheetExcelExport;
        public static bool guessSheetNames;

        /// <summary>
        /// Color.Empty has zero alpha, so any of these colors that has not been assigned draws as
        /// transparent.
        /// </summary>
        public static Color sigPosColor;
        public static Color sigNegColor;
        public static Color sigNeuColor;
        public static Color sigETAColor1;
        public static Color sigETAColor2;
        public static Color tabDataColor;
        public static Color tabDataAltColor;
        public static Color tabHeadColor;
        public static Color tabHeadAltColor;
        public static Color tabTotalColor;
    }
}
