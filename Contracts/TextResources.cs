/*
 * Holds a single enum of text-resource keys, which callers pass with an EResourceType to the Enum
 * overload of IResourceManager.GetString. No member has an initialiser, so the members number from
 * 0 in declaration order and no two share a value, which gives every value exactly one name.
 * Inserting or removing a member renumbers every member after it, so any stored number would then
 * point at a different key.
 */
namespace DORVERIO.Developer.Common
{
    /// <summary>
    /// Keys of the text resources (labels, menu texts, messages): each name is a key of the resource files.
    /// </summary>
    public enum ETextResource
    {
        /// <summary>
        /// The first row repeats names from EExportOutputType and EExportSigType, but the numbers
        /// differ. Here Active is 0, AllTables 1 and SigNone 12, while EExportOutputType.Active is
        /// 2 and EExportSigType.SigNone is 0. Map between those enums and these keys by name, not
        /// by casting. ToString of EExportSigType value 0 may give None or SigNone, and both are
        /// keys here.
        /// </summary>
        Active, AllTables, TablesOnly, ChartsOnly, TablesAndCharts, Standard, Optimized, P, M, Sig05, Sig10, Sig20, SigNone,
        Absolute, Add, Add_All, AddPercentSignToValues, Area, AutoCompleteSettingsCaption, AutosuggestCSSFiles,
        AutosuggestJobFiles, AutosuggestVariableFiles, AutosuggestXMLFiles, AxisPercent, Back, Bar, Both, Bottom, BottomCenter,
        BottomLeft, BottomRight, Browse, BrowseForFilesDialogLabel, ButtonCancel, ButtonClose, ButtonConnect, ButtonDisconnect,
        ButtonOk, ButtonServerBrowse, Cancel, CanNotCommitPreferences, CannotSave, CannotSave_SaveAs, CaptionError,
        CellFont_colon, Center, Chart, ChartArea, ChartEmbedded, ChartHeight, ChartHorizontalBar, ChartImage, ChartLine,
        ChartPie, Charts, ChartVerticalBar, ChartWidth, Close, Comments, Continue, Copy, Copyright, CustomizeChartSettings,
        CustomizeTableSettings, Cut, Data, Delete, Details, DevStudioTitle, DevSuiteLog, Direction, Dockmode,
        DORVERIODevelopmentStudio, Down, ErrorOccurred, EvnovanProprietary, ExcelChartAs, ExcelChartOptions,
        Exp_ColumnNumberStatus, Exp_LineNumberStatus, Export, ExportIndex, ExportIndexChart, ExportIndexTable,
        ExportLinkBackToIndex, ExportTitle, FailedToLaunchApplication, FatalError, FEditor_File_Open_Title, FileLocked,
        FileLockedDuringCheckOut, FilePaths, FilesAndLocationsPageCaption, FileTooLarge, FinalTables, Find, FindTitle,
        Folder_cannot_be_located, Folder_cannot_be_navigated, Footer, FooterFont_colon,
        FScriptEditor_Preferences_DefaultFileType_Caption, FScriptEditor_Preferences_DefaultPath_Caption,
        FScriptEditor_Preferences_Tab_Caption, FScriptEditor_Preferences_TemplatePath_Caption, General, GeneralPage,
        GeneralSettingIfHPL, GeneralSettingIfSIGALL, GeneralSettingshowTablePageHeader, GenerateIndex,
        Global_Default_Browse_Caption, GroupBoxConnectUsing, GroupBoxSelectDatabaseAndTable, HeaderFont_colon, Horizontal,
        HorizontalBar, HorizontalCylinder, Html, HTML_stylesheet_ColFmtDebug, ID_Exports, ID_GeneralExportPref, ID_GenerateIndex,
        ID_guessSheetNames, ID_InsertBlankRow, ID_LandscapeOrientation, ID_MaximumColumnsPerWorkSheet,
        ID_MaximumRowsPerWorkSheet, ID_MultiSigs, ID_Orientation, ID_OutputItems, ID_PageSplit, ID_PDF, ID_PortraitOrientation,
        ID_PowerPoint, ID_singleSheetExcelExport, ID_SplitPageByTerritory, ID_ValidValues, IDC_CANCEL, ImageHeight, ImageWidth,
        Index, InitialTables, Insert, Invalid_Value, InvalidValueError, Label, Label_ChooseSkin, Label_DataFont, Label_Font,
        Label_FontSizeAndSkin, Label_FormTextFont, LabelAndValue, LabelAssembly, LabelAssemblyVersion, LabelBuild,
        LabelCloseCaption, LabelCompany, LabelDatabase, LabelDescription, LabelFileVersion, LabelInformationalVersion,
        LabelMaxColums, LabelMaxRows, LabelNotOfficiallySupported, LabelPassword, LabelPowerPointTemplate, LabelProduct,
        LabelRows, LabelServer, LabelTable, LabelTitle, LabelTrademark, LabelUserLoginName, LabelUserSqlPassword, Language, Left,
        Line, LOADING_FILES, LocalizerColorEditorButtonCancel, LocalizerColorEditorButtonOk,
        LocalizerColorEditorTabCmykDescription, LocalizerColorEditorTabCustom, LocalizerColorEditorTabRgbDescription,
        LocalizerColorEditorTabSystem, LocalizerColorEditorTabWeb, LogAlreadyDone, LogFailure, Logging, Login_LabelDatabase,
        Login_LabelPassword, Login_LabelUser, LogLevel, LogSuccess, Major, MarkAll, MatchCase, MaximumUndoOperations,
        /// <summary>
        /// None here is an ordinary key at its place in the list, not 0, so the default value of an
        /// ETextResource field is Active.
        /// </summary>
        MessageFileLocked, Minor, More, Name, Negative, NewFileName, None, Normal, OK, OpenDataFileMenuText, OpenFilesLabel,
        OpenLogFile, OpenProjectFileMenuText, OpenTableDialogTitle, OpenTemplate, OutputItems, OutsideEnds, Page2Text, Paste,
        Percent, Percentage, Pie, PopupErrors, PowerPoint_Template, PptOptions, Preferences, PreferencesDialogFilesAndLocations,
        PreferencesLineNumberText, PreferencesSpacesText, PreferencesToolBarImageText, PreferencesToolBarTextText,
        PreferencesUIGroupCaption, PreferencesUIPageCaption, PROCESSOR_LibImport_OpenFile, RadioButtonUserSqlPassword,
        RadioButtonUserWindowsLogin, RecentlyOpenedFiles, RegularExpression, Remove, Remove_All, Rendering, Right, RightBottom,
        RightTop, SampleResults, SaveAsDialogLabel, ScriptLines, SelectAll, SelectFolder, ShowToastNotifications,
        ShowTypologyPrint, Source, SrvConn_Connect, SrvConn_Disconnect, SrvConn_ServerAuthenticationAuto,
        SrvConn_ServerAuthenticationManual, SrvConn_ServerBrowse, SrvConn_ServerLogOn, SrvConn_ServerName, StandardFilesLabel,
        Tab_GroupComm, Table, TableCellFont, TableHeaderFont, TableSettingsCaption, TableTotalsCellFont, Title, TitleFont_colon,
        Top, TopCenter, TopLeft, TopRight, TotalsCellFont_colon, Undo, UntitledTextFileNoExtention, Up, ValidationCaption, Value,
        Vertical, VerticalBar, VerticalCylinder, VisualStudio2012, Warning, WarningMessageTitle, WholeWord,
        /// <summary>
        /// WordAutosuggestSettingsCaption, the last member, has the highest number, so new keys
        /// appended after it leave every existing number unchanged.
        /// </summary>
        WordAutosuggestSettingsCaption
    }
}
