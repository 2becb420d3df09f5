namespace DORVERIO.Developer.Common.App.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LabelTextResource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LabelTextResource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DORVERIO.Developer.Common.App.Properties.LabelTextResource", typeof(LabelTextResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Abort
        {
            get
            {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }

        internal static string AboutAdditionalInfo
        {
            get
            {
                return ResourceManager.GetString("AboutAdditionalInfo", resourceCulture);
            }
        }

        internal static string AboutAssembly
        {
            get
            {
                return ResourceManager.GetString("AboutAssembly", resourceCulture);
            }
        }

        internal static string AboutBuild
        {
            get
            {
                return ResourceManager.GetString("AboutBuild", resourceCulture);
            }
        }

        internal static string AboutCompany
        {
            get
            {
                return ResourceManager.GetString("AboutCompany", resourceCulture);
            }
        }

        internal static string AboutDescription
        {
            get
            {
                return ResourceManager.GetString("AboutDescription", resourceCulture);
            }
        }

        internal static string AboutFileVersion
        {
            get
            {
                return ResourceManager.GetString("AboutFileVersion", resourceCulture);
            }
        }

        internal static string AboutInfoVersion
        {
            get
            {
                return ResourceManager.GetString("AboutInfoVersion", resourceCulture);
            }
        }

        internal static string AboutProduct
        {
            get
            {
                return ResourceManager.GetString("AboutProduct", resourceCulture);
            }
        }

        internal static string AboutTitle
        {
            get
            {
                return ResourceManager.GetString("AboutTitle", resourceCulture);
            }
        }

        internal static string AboutTrademark
        {
            get
            {
                return ResourceManager.GetString("AboutTrademark", resourceCulture);
            }
        }

        internal static string AboutVersion
        {
            get
            {
                return ResourceManager.GetString("AboutVersion", resourceCulture);
            }
        }

        internal static string AboutVersionHeader
        {
            get
            {
                return ResourceManager.GetString("AboutVersionHeader", resourceCulture);
            }
        }

        internal static string Absolute
        {
            get
            {
                return ResourceManager.GetString("Absolute", resourceCulture);
            }
        }

        internal static string Add
        {
            get
            {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }

        internal static string AddAll
        {
            get
            {
                return ResourceManager.GetString("AddAll", resourceCulture);
            }
        }

        internal static string addPercentSignToValues
        {
            get
            {
                return ResourceManager.GetString("addPercentSignToValues", resourceCulture);
            }
        }

        internal static string AllTablesInOneSheet
        {
            get
            {
                return ResourceManager.GetString("AllTablesInOneSheet", resourceCulture);
            }
        }

        internal static string Alternating
        {
            get
            {
                return ResourceManager.GetString("Alternating", resourceCulture);
            }
        }

        internal static string AlternatingBackgroundColor
        {
            get
            {
                return ResourceManager.GetString("AlternatingBackgroundColor", resourceCulture);
            }
        }

        internal static string AlternatingColors
        {
            get
            {
                return ResourceManager.GetString("AlternatingColors", resourceCulture);
            }
        }

        internal static string Apply
        {
            get
            {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        internal static string Argument
        {
            get
            {
                return ResourceManager.GetString("Argument", resourceCulture);
            }
        }

        internal static string ArgumentAndValues
        {
            get
            {
                return ResourceManager.GetString("ArgumentAndValues", resourceCulture);
            }
        }

        internal static string AuthenticationCaption
        {
            get
            {
                return ResourceManager.GetString("AuthenticationCaption", resourceCulture);
            }
        }

        internal static string AutoComplete
        {
            get
            {
                return ResourceManager.GetString("AutoComplete", resourceCulture);
            }
        }

        internal static string Autosuggestions
        {
            get
            {
                return ResourceManager.GetString("Autosuggestions", resourceCulture);
            }
        }

        internal static string Average
        {
            get
            {
                return ResourceManager.GetString("Average", resourceCulture);
            }
        }

        internal static string Axis
        {
            get
            {
                return ResourceManager.GetString("Axis", resourceCulture);
            }
        }

        internal static string AxisTicks
        {
            get
            {
                return ResourceManager.GetString("AxisTicks", resourceCulture);
            }
        }

        internal static string BackgroundColor
        {
            get
            {
                return ResourceManager.GetString("BackgroundColor", resourceCulture);
            }
        }

        internal static string BackToIndex
        {
            get
            {
                return ResourceManager.GetString("BackToIndex", resourceCulture);
            }
        }

        internal static string BackToTable
        {
            get
            {
                return ResourceManager.GetString("BackToTable", resourceCulture);
            }
        }

        internal static string BottomCenter
        {
            get
            {
                return ResourceManager.GetString("BottomCenter", resourceCulture);
            }
        }

        internal static string BottomLeft
        {
            get
            {
                return ResourceManager.GetString("BottomLeft", resourceCulture);
            }
        }

        internal static string BottomRight
        {
            get
            {
                return ResourceManager.GetString("BottomRight", resourceCulture);
            }
        }

        internal static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string Case
        {
            get
            {
                return ResourceManager.GetString("Case", resourceCulture);
            }
        }

        internal static string CellFont
        {
            get
            {
                return ResourceManager.GetString("CellFont", resourceCulture);
            }
        }

        internal static string Chart
        {
            get
            {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }

        internal static string ChartArea
        {
            get
            {
                return ResourceManager.GetString("ChartArea", resourceCulture);
            }
        }

        internal static string ChartAreaColorColon
        {
            get
            {
                return ResourceManager.GetString("ChartAreaColorColon", resourceCulture);
            }
        }

        internal static string ChartHorizontalBar
        {
            get
            {
                return ResourceManager.GetString("ChartHorizontalBar", resourceCulture);
            }
        }

        internal static string ChartImage
        {
            get
            {
                return ResourceManager.GetString("ChartImage", resourceCulture);
            }
        }

        internal static string ChartLine
        {
            get
            {
                return ResourceManager.GetString("ChartLine", resourceCulture);
            }
        }

        internal static string ChartOptions
        {
            get
            {
                return ResourceManager.GetString("ChartOptions", resourceCulture);
            }
        }

        internal static string ChartOutput
        {
            get
            {
                return ResourceManager.GetString("ChartOutput", resourceCulture);
            }
        }

        internal static string ChartPie
        {
            get
            {
                return ResourceManager.GetString("ChartPie", resourceCulture);
            }
        }

        internal static string Charts
        {
            get
            {
                return ResourceManager.GetString("Charts", resourceCulture);
            }
        }

        internal static string ChartsLabelHeader
        {
            get
            {
                return ResourceManager.GetString("ChartsLabelHeader", resourceCulture);
            }
        }

        internal static string ChartStyle
        {
            get
            {
                return ResourceManager.GetString("ChartStyle", resourceCulture);
            }
        }

        internal static string ChartTable
        {
            get
            {
                return ResourceManager.GetString("ChartTable", resourceCulture);
            }
        }

        internal static string ChartTypeColon
        {
            get
            {
                return ResourceManager.GetString("ChartTypeColon", resourceCulture);
            }
        }

        internal static string ChartVerticalBar
        {
            get
            {
                return ResourceManager.GetString("ChartVerticalBar", resourceCulture);
            }
        }

        internal static string CheckingLicense
        {
            get
            {
                return ResourceManager.GetString("CheckingLicense", resourceCulture);
            }
        }

        internal static string Color
        {
            get
            {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }

        internal static string Colors
        {
            get
            {
                return ResourceManager.GetString("Colors", resourceCulture);
            }
        }

        internal static string ColorsAndSigns
        {
            get
            {
                return ResourceManager.GetString("ColorsAndSigns", resourceCulture);
            }
        }

        internal static string ColumnNumber
        {
            get
            {
                return ResourceManager.GetString("ColumnNumber", resourceCulture);
            }
        }

        internal static string CommentHeader
        {
            get
            {
                return ResourceManager.GetString("CommentHeader", resourceCulture);
            }
        }

        internal static string Comments
        {
            get
            {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }

        internal static string Connect
        {
            get
            {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        internal static string ConnectUsing
        {
            get
            {
                return ResourceManager.GetString("ConnectUsing", resourceCulture);
            }
        }

        internal static string Copy
        {
            get
            {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }

        internal static string CorrelationCoefficient
        {
            get
            {
                return ResourceManager.GetString("CorrelationCoefficient", resourceCulture);
            }
        }

        internal static string CssFile
        {
            get
            {
                return ResourceManager.GetString("CssFile", resourceCulture);
            }
        }

        internal static string CssFiles
        {
            get
            {
                return ResourceManager.GetString("CssFiles", resourceCulture);
            }
        }

        internal static string CurrentFormat
        {
            get
            {
                return ResourceManager.GetString("CurrentFormat", resourceCulture);
            }
        }

        internal static string CustomizeChartSettings
        {
            get
            {
                return ResourceManager.GetString("CustomizeChartSettings", resourceCulture);
            }
        }

        internal static string CustomizeDisplayEllipses
        {
            get
            {
                return ResourceManager.GetString("CustomizeDisplayEllipses", resourceCulture);
            }
        }

        internal static string CustomizeTableSettings
        {
            get
            {
                return ResourceManager.GetString("CustomizeTableSettings", resourceCulture);
            }
        }

        internal static string Cut
        {
            get
            {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }

        internal static string Database
        {
            get
            {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }

        internal static string DatabaseHeader
        {
            get
            {
                return ResourceManager.GetString("DatabaseHeader", resourceCulture);
            }
        }

        internal static string DatabasePassword
        {
            get
            {
                return ResourceManager.GetString("DatabasePassword", resourceCulture);
            }
        }

        internal static string DatFont
        {
            get
            {
                return ResourceManager.GetString("DatFont", resourceCulture);
            }
        }

        internal static string DefaultDatabase
        {
            get
            {
                return ResourceManager.GetString("DefaultDatabase", resourceCulture);
            }
        }

        internal static string DefaultDisplayTypeColon
        {
            get
            {
                return ResourceManager.GetString("DefaultDisplayTypeColon", resourceCulture);
            }
        }

        internal static string DefaultFileLocation
        {
            get
            {
                return ResourceManager.GetString("DefaultFileLocation", resourceCulture);
            }
        }

        internal static string DefaultFileType
        {
            get
            {
                return ResourceManager.GetString("DefaultFileType", resourceCulture);
            }
        }

        internal static string DefaultFooterText
        {
            get
            {
                return ResourceManager.GetString("DefaultFooterText", resourceCulture);
            }
        }

        internal static string DefaultTemplate
        {
            get
            {
                return ResourceManager.GetString("DefaultTemplate", resourceCulture);
            }
        }

        internal static string Delete
        {
            get
            {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        internal static string Description
        {
            get
            {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        internal static string Details
        {
            get
            {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }

        internal static string Direction
        {
            get
            {
                return ResourceManager.GetString("Direction", resourceCulture);
            }
        }

        internal static string Disconnect
        {
            get
            {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        internal static string DisplayToolBarText
        {
            get
            {
                return ResourceManager.GetString("DisplayToolBarText", resourceCulture);
            }
        }

        internal static string DockOptionStandard
        {
            get
            {
                return ResourceManager.GetString("DockOptionStandard", resourceCulture);
            }
        }

        internal static string DockOptionVS2005
        {
            get
            {
                return ResourceManager.GetString("DockOptionVS2005", resourceCulture);
            }
        }

        internal static string Document
        {
            get
            {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }

        internal static string DocumentTooLarge
        {
            get
            {
                return ResourceManager.GetString("DocumentTooLarge", resourceCulture);
            }
        }

        internal static string Domain
        {
            get
            {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }

        internal static string Down
        {
            get
            {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }

        internal static string Editor
        {
            get
            {
                return ResourceManager.GetString("Editor", resourceCulture);
            }
        }

        internal static string EditorLabelHeader
        {
            get
            {
                return ResourceManager.GetString("EditorLabelHeader", resourceCulture);
            }
        }

        internal static string ErrorListDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ErrorListDialogTitle", resourceCulture);
            }
        }

        internal static string ErrorText
        {
            get
            {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }

        internal static string ExcelChartAs
        {
            get
            {
                return ResourceManager.GetString("ExcelChartAs", resourceCulture);
            }
        }

        internal static string ExcelChartOption
        {
            get
            {
                return ResourceManager.GetString("ExcelChartOption", resourceCulture);
            }
        }

        internal static string ExcelEmbedded
        {
            get
            {
                return ResourceManager.GetString("ExcelEmbedded", resourceCulture);
            }
        }

        internal static string ExploreFiles
        {
            get
            {
                return ResourceManager.GetString("ExploreFiles", resourceCulture);
            }
        }

        internal static string Export
        {
            get
            {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        internal static string ExportDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ExportDialogTitle", resourceCulture);
            }
        }

        internal static string Exports
        {
            get
            {
                return ResourceManager.GetString("Exports", resourceCulture);
            }
        }

        internal static string ExportSigType
        {
            get
            {
                return ResourceManager.GetString("ExportSigType", resourceCulture);
            }
        }

        internal static string FatalErrorTitle
        {
            get
            {
                return ResourceManager.GetString("FatalErrorTitle", resourceCulture);
            }
        }

        internal static string FileLocation
        {
            get
            {
                return ResourceManager.GetString("FileLocation", resourceCulture);
            }
        }

        internal static string FilePathCaption
        {
            get
            {
                return ResourceManager.GetString("FilePathCaption", resourceCulture);
            }
        }

        internal static string FilesAndLocations
        {
            get
            {
                return ResourceManager.GetString("FilesAndLocations", resourceCulture);
            }
        }

        internal static string FilesHeaderLabel
        {
            get
            {
                return ResourceManager.GetString("FilesHeaderLabel", resourceCulture);
            }
        }

        internal static string Find
        {
            get
            {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }

        internal static string FindNext
        {
            get
            {
                return ResourceManager.GetString("FindNext", resourceCulture);
            }
        }

        internal static string FindTitle
        {
            get
            {
                return ResourceManager.GetString("FindTitle", resourceCulture);
            }
        }

        internal static string Font
        {
            get
            {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }

        internal static string Fonts
        {
            get
            {
                return ResourceManager.GetString("Fonts", resourceCulture);
            }
        }

        internal static string Footer
        {
            get
            {
                return ResourceManager.GetString("Footer", resourceCulture);
            }
        }

        internal static string FooterFont
        {
            get
            {
                return ResourceManager.GetString("FooterFont", resourceCulture);
            }
        }

        internal static string FooterPlacementColon
        {
            get
            {
                return ResourceManager.GetString("FooterPlacementColon", resourceCulture);
            }
        }

        internal static string FormMainTitleProcessing
        {
            get
            {
                return ResourceManager.GetString("FormMainTitleProcessing", resourceCulture);
            }
        }

        internal static string General
        {
            get
            {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string GeneralSettingIfHPL
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingIfHPL", resourceCulture);
            }
        }

        internal static string GeneralSettingIfSIGALL
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingIfSIGALL", resourceCulture);
            }
        }

        internal static string GeneralSettings
        {
            get
            {
                return ResourceManager.GetString("GeneralSettings", resourceCulture);
            }
        }

        internal static string GeneralSettingsDefaultMode
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsDefaultMode", resourceCulture);
            }
        }

        internal static string GeneralSettingsDockMode
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsDockMode", resourceCulture);
            }
        }

        internal static string GeneralSettingsDocumentHistory
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsDocumentHistory", resourceCulture);
            }
        }

        internal static string GeneralSettingsEllipses
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsEllipses", resourceCulture);
            }
        }

        internal static string GeneralSettingsLanguage
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsLanguage", resourceCulture);
            }
        }

        internal static string GeneralSettingsMaxUndo
        {
            get
            {
                return ResourceManager.GetString("GeneralSettingsMaxUndo", resourceCulture);
            }
        }

        internal static string GoToLabel
        {
            get
            {
                return ResourceManager.GetString("GoToLabel", resourceCulture);
            }
        }

        internal static string GoToPopupTitle
        {
            get
            {
                return ResourceManager.GetString("GoToPopupTitle", resourceCulture);
            }
        }

        internal static string GoToPopupVariableTitle
        {
            get
            {
                return ResourceManager.GetString("GoToPopupVariableTitle", resourceCulture);
            }
        }

        internal static string GridLines
        {
            get
            {
                return ResourceManager.GetString("GridLines", resourceCulture);
            }
        }

        internal static string GridLinesColon
        {
            get
            {
                return ResourceManager.GetString("GridLinesColon", resourceCulture);
            }
        }

        internal static string guessSheetNames
        {
            get
            {
                return ResourceManager.GetString("guessSheetNames", resourceCulture);
            }
        }

        internal static string HeaderFont
        {
            get
            {
                return ResourceManager.GetString("HeaderFont", resourceCulture);
            }
        }

        internal static string Horizontal
        {
            get
            {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }

        internal static string HorizontalAndVertical
        {
            get
            {
                return ResourceManager.GetString("HorizontalAndVertical", resourceCulture);
            }
        }

        internal static string Ignore
        {
            get
            {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }

        internal static string ImageHeight
        {
            get
            {
                return ResourceManager.GetString("ImageHeight", resourceCulture);
            }
        }

        internal static string ImageWidth
        {
            get
            {
                return ResourceManager.GetString("ImageWidth", resourceCulture);
            }
        }

        internal static string Inaccessible
        {
            get
            {
                return ResourceManager.GetString("Inaccessible", resourceCulture);
            }
        }

        internal static string Index
        {
            get
            {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }

        internal static string IndexCaption
        {
            get
            {
                return ResourceManager.GetString("IndexCaption", resourceCulture);
            }
        }

        internal static string Insert
        {
            get
            {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }

        internal static string Inside
        {
            get
            {
                return ResourceManager.GetString("Inside", resourceCulture);
            }
        }

        internal static string InvalidPath
        {
            get
            {
                return ResourceManager.GetString("InvalidPath", resourceCulture);
            }
        }

        internal static string DORVERIOCopyright
        {
            get
            {
                return ResourceManager.GetString("DORVERIOCopyright", resourceCulture);
            }
        }

        internal static string DORVERIODataAnalysisResults
        {
            get
            {
                return ResourceManager.GetString("DORVERIODataAnalysisResults", resourceCulture);
            }
        }

        internal static string DORVERIODataExport
        {
            get
            {
                return ResourceManager.GetString("DORVERIODataExport", resourceCulture);
            }
        }

        internal static string DORVERIOProcessor
        {
            get
            {
                return ResourceManager.GetString("DORVERIOProcessor", resourceCulture);
            }
        }

        internal static string JobFiles
        {
            get
            {
                return ResourceManager.GetString("JobFiles", resourceCulture);
            }
        }

        internal static string LanguageChangeWarning
        {
            get
            {
                return ResourceManager.GetString("LanguageChangeWarning", resourceCulture);
            }
        }

        internal static string LaunchAppFailed
        {
            get
            {
                return ResourceManager.GetString("LaunchAppFailed", resourceCulture);
            }
        }

        internal static string LegendLocation
        {
            get
            {
                return ResourceManager.GetString("LegendLocation", resourceCulture);
            }
        }

        internal static string LegendPlacementColon
        {
            get
            {
                return ResourceManager.GetString("LegendPlacementColon", resourceCulture);
            }
        }

        internal static string LesserGeneralPublicLicense
        {
            get
            {
                return ResourceManager.GetString("LesserGeneralPublicLicense", resourceCulture);
            }
        }

        internal static string LineColor
        {
            get
            {
                return ResourceManager.GetString("LineColor", resourceCulture);
            }
        }

        internal static string LineNumber
        {
            get
            {
                return ResourceManager.GetString("LineNumber", resourceCulture);
            }
        }

        internal static string LineNumberText
        {
            get
            {
                return ResourceManager.GetString("LineNumberText", resourceCulture);
            }
        }

        internal static string LinePositionText
        {
            get
            {
                return ResourceManager.GetString("LinePositionText", resourceCulture);
            }
        }

        internal static string Logging
        {
            get
            {
                return ResourceManager.GetString("Logging", resourceCulture);
            }
        }

        internal static string LogLevel
        {
            get
            {
                return ResourceManager.GetString("LogLevel", resourceCulture);
            }
        }

        internal static string LogOn
        {
            get
            {
                return ResourceManager.GetString("LogOn", resourceCulture);
            }
        }

        internal static string LookAndFeel
        {
            get
            {
                return ResourceManager.GetString("LookAndFeel", resourceCulture);
            }
        }

        internal static string MarkAll
        {
            get
            {
                return ResourceManager.GetString("MarkAll", resourceCulture);
            }
        }

        internal static string MatchCase
        {
            get
            {
                return ResourceManager.GetString("MatchCase", resourceCulture);
            }
        }

        internal static string MaxColumns
        {
            get
            {
                return ResourceManager.GetString("MaxColumns", resourceCulture);
            }
        }

        internal static string MaxRows
        {
            get
            {
                return ResourceManager.GetString("MaxRows", resourceCulture);
            }
        }

        internal static string MiddleLeft
        {
            get
            {
                return ResourceManager.GetString("MiddleLeft", resourceCulture);
            }
        }

        internal static string MiddleRight
        {
            get
            {
                return ResourceManager.GetString("MiddleRight", resourceCulture);
            }
        }

        internal static string Name
        {
            get
            {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        internal static string NameHeader
        {
            get
            {
                return ResourceManager.GetString("NameHeader", resourceCulture);
            }
        }

        internal static string New
        {
            get
            {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        internal static string No
        {
            get
            {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string NoSig
        {
            get
            {
                return ResourceManager.GetString("NoSig", resourceCulture);
            }
        }

        internal static string NoToAll
        {
            get
            {
                return ResourceManager.GetString("NoToAll", resourceCulture);
            }
        }

        internal static string Ok
        {
            get
            {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        internal static string OnlyColors
        {
            get
            {
                return ResourceManager.GetString("OnlyColors", resourceCulture);
            }
        }

        internal static string OnlySigns
        {
            get
            {
                return ResourceManager.GetString("OnlySigns", resourceCulture);
            }
        }

        internal static string OnlyTable
        {
            get
            {
                return ResourceManager.GetString("OnlyTable", resourceCulture);
            }
        }

        internal static string OpenFiles
        {
            get
            {
                return ResourceManager.GetString("OpenFiles", resourceCulture);
            }
        }

        internal static string OpenStyleSheet
        {
            get
            {
                return ResourceManager.GetString("OpenStyleSheet", resourceCulture);
            }
        }

        internal static string OpenTableDialogTitle
        {
            get
            {
                return ResourceManager.GetString("OpenTableDialogTitle", resourceCulture);
            }
        }

        internal static string OpenTemplate
        {
            get
            {
                return ResourceManager.GetString("OpenTemplate", resourceCulture);
            }
        }

        internal static string OutputItems
        {
            get
            {
                return ResourceManager.GetString("OutputItems", resourceCulture);
            }
        }

        internal static string OutputItemsOption
        {
            get
            {
                return ResourceManager.GetString("OutputItemsOption", resourceCulture);
            }
        }

        internal static string Outside
        {
            get
            {
                return ResourceManager.GetString("Outside", resourceCulture);
            }
        }

        internal static string PageSplitOption
        {
            get
            {
                return ResourceManager.GetString("PageSplitOption", resourceCulture);
            }
        }

        internal static string Palette
        {
            get
            {
                return ResourceManager.GetString("Palette", resourceCulture);
            }
        }

        internal static string PaletteColon
        {
            get
            {
                return ResourceManager.GetString("PaletteColon", resourceCulture);
            }
        }

        internal static string Password
        {
            get
            {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        internal static string Paste
        {
            get
            {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }

        internal static string Pause
        {
            get
            {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }

        internal static string PdfLandscape
        {
            get
            {
                return ResourceManager.GetString("PdfLandscape", resourceCulture);
            }
        }

        internal static string PdfOptions
        {
            get
            {
                return ResourceManager.GetString("PdfOptions", resourceCulture);
            }
        }

        internal static string PdfOrientation
        {
            get
            {
                return ResourceManager.GetString("PdfOrientation", resourceCulture);
            }
        }

        internal static string PdfPortrait
        {
            get
            {
                return ResourceManager.GetString("PdfPortrait", resourceCulture);
            }
        }

        internal static string Percentage
        {
            get
            {
                return ResourceManager.GetString("Percentage", resourceCulture);
            }
        }

        internal static string PieChartSpecific
        {
            get
            {
                return ResourceManager.GetString("PieChartSpecific", resourceCulture);
            }
        }

        internal static string PointDisplay
        {
            get
            {
                return ResourceManager.GetString("PointDisplay", resourceCulture);
            }
        }

        internal static string PointView
        {
            get
            {
                return ResourceManager.GetString("PointView", resourceCulture);
            }
        }

        internal static string PopupErrors
        {
            get
            {
                return ResourceManager.GetString("PopupErrors", resourceCulture);
            }
        }

        internal static string PowerPointOption
        {
            get
            {
                return ResourceManager.GetString("PowerPointOption", resourceCulture);
            }
        }

        internal static string PowerPointTemplate
        {
            get
            {
                return ResourceManager.GetString("PowerPointTemplate", resourceCulture);
            }
        }

        internal static string PreferencesTitle
        {
            get
            {
                return ResourceManager.GetString("PreferencesTitle", resourceCulture);
            }
        }

        internal static string ProcessorPreferences
        {
            get
            {
                return ResourceManager.GetString("ProcessorPreferences", resourceCulture);
            }
        }

        internal static string Progress
        {
            get
            {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }

        internal static string ProgressDetails
        {
            get
            {
                return ResourceManager.GetString("ProgressDetails", resourceCulture);
            }
        }

        internal static string ProgressDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ProgressDialogTitle", resourceCulture);
            }
        }

        internal static string RegularExpressionText
        {
            get
            {
                return ResourceManager.GetString("RegularExpressionText", resourceCulture);
            }
        }

        internal static string Remove
        {
            get
            {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }

        internal static string RemoveAll
        {
            get
            {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }

        internal static string Rename
        {
            get
            {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }

        internal static string Rendering
        {
            get
            {
                return ResourceManager.GetString("Rendering", resourceCulture);
            }
        }

        internal static string RenderingOptions
        {
            get
            {
                return ResourceManager.GetString("RenderingOptions", resourceCulture);
            }
        }

        internal static string Replace
        {
            get
            {
                return ResourceManager.GetString("Replace", resourceCulture);
            }
        }

        internal static string ReplaceAll
        {
            get
            {
                return ResourceManager.GetString("ReplaceAll", resourceCulture);
            }
        }

        internal static string ReplaceIn
        {
            get
            {
                return ResourceManager.GetString("ReplaceIn", resourceCulture);
            }
        }

        internal static string ReplacePopupTitle
        {
            get
            {
                return ResourceManager.GetString("ReplacePopupTitle", resourceCulture);
            }
        }

        internal static string Reset
        {
            get
            {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }

        internal static string RestartLater
        {
            get
            {
                return ResourceManager.GetString("RestartLater", resourceCulture);
            }
        }

        internal static string RestartNow
        {
            get
            {
                return ResourceManager.GetString("RestartNow", resourceCulture);
            }
        }

        internal static string Resume
        {
            get
            {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }

        internal static string Retry
        {
            get
            {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        internal static string Rotation
        {
            get
            {
                return ResourceManager.GetString("Rotation", resourceCulture);
            }
        }

        internal static string Row
        {
            get
            {
                return ResourceManager.GetString("Row", resourceCulture);
            }
        }

        internal static string SaveDialogTitle
        {
            get
            {
                return ResourceManager.GetString("SaveDialogTitle", resourceCulture);
            }
        }

        internal static string SaveLogFileName
        {
            get
            {
                return ResourceManager.GetString("SaveLogFileName", resourceCulture);
            }
        }

        internal static string SelectAll
        {
            get
            {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }

        internal static string SelectComboBox
        {
            get
            {
                return ResourceManager.GetString("SelectComboBox", resourceCulture);
            }
        }

        internal static string SelectDBAndTable
        {
            get
            {
                return ResourceManager.GetString("SelectDBAndTable", resourceCulture);
            }
        }

        internal static string Selection
        {
            get
            {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }

        internal static string SelectTemplate
        {
            get
            {
                return ResourceManager.GetString("SelectTemplate", resourceCulture);
            }
        }

        internal static string SelectTemplateEllipses
        {
            get
            {
                return ResourceManager.GetString("SelectTemplateEllipses", resourceCulture);
            }
        }

        internal static string SeparatePages
        {
            get
            {
                return ResourceManager.GetString("SeparatePages", resourceCulture);
            }
        }

        internal static string SeriesValues
        {
            get
            {
                return ResourceManager.GetString("SeriesValues", resourceCulture);
            }
        }

        internal static string SeriesValuesDisplayColon
        {
            get
            {
                return ResourceManager.GetString("SeriesValuesDisplayColon", resourceCulture);
            }
        }

        internal static string Server
        {
            get
            {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }

        internal static string ServerBrowse
        {
            get
            {
                return ResourceManager.GetString("ServerBrowse", resourceCulture);
            }
        }

        internal static string ServerBrowseDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ServerBrowseDialogTitle", resourceCulture);
            }
        }

        internal static string ShowAxisTicks
        {
            get
            {
                return ResourceManager.GetString("ShowAxisTicks", resourceCulture);
            }
        }

        internal static string ShowGridView
        {
            get
            {
                return ResourceManager.GetString("ShowGridView", resourceCulture);
            }
        }

        internal static string ShowLargeIcons
        {
            get
            {
                return ResourceManager.GetString("ShowLargeIcons", resourceCulture);
            }
        }

        internal static string ShowLineNumbers
        {
            get
            {
                return ResourceManager.GetString("ShowLineNumbers", resourceCulture);
            }
        }

        internal static string ShowScript
        {
            get
            {
                return ResourceManager.GetString("ShowScript", resourceCulture);
            }
        }

        internal static string ShowSeriesValues
        {
            get
            {
                return ResourceManager.GetString("ShowSeriesValues", resourceCulture);
            }
        }

        internal static string ShowSpaces
        {
            get
            {
                return ResourceManager.GetString("ShowSpaces", resourceCulture);
            }
        }

        internal static string showTablePageHeader
        {
            get
            {
                return ResourceManager.GetString("showTablePageHeader", resourceCulture);
            }
        }

        internal static string showToastNotifications
        {
            get
            {
                return ResourceManager.GetString("showToastNotifications", resourceCulture);
            }
        }

        internal static string ShowTypologyPrint
        {
            get
            {
                return ResourceManager.GetString("ShowTypologyPrint", resourceCulture);
            }
        }

        internal static string SinglePage
        {
            get
            {
                return ResourceManager.GetString("SinglePage", resourceCulture);
            }
        }

        internal static string singleSheetExcelExport
        {
            get
            {
                return ResourceManager.GetString("singleSheetExcelExport", resourceCulture);
            }
        }

        internal static string Size
        {
            get
            {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }

        internal static string Skin
        {
            get
            {
                return ResourceManager.GetString("Skin", resourceCulture);
            }
        }

        internal static string SkinHeaderLabel
        {
            get
            {
                return ResourceManager.GetString("SkinHeaderLabel", resourceCulture);
            }
        }

        internal static string Skins
        {
            get
            {
                return ResourceManager.GetString("Skins", resourceCulture);
            }
        }

        internal static string Slide
        {
            get
            {
                return ResourceManager.GetString("Slide", resourceCulture);
            }
        }

        internal static string Source
        {
            get
            {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }

        internal static string SplashFormApplicationName
        {
            get
            {
                return ResourceManager.GetString("SplashFormApplicationName", resourceCulture);
            }
        }

        internal static string SplashFormProcessing
        {
            get
            {
                return ResourceManager.GetString("SplashFormProcessing", resourceCulture);
            }
        }

        internal static string SplitPage
        {
            get
            {
                return ResourceManager.GetString("SplitPage", resourceCulture);
            }
        }

        internal static string SqlAuthentication
        {
            get
            {
                return ResourceManager.GetString("SqlAuthentication", resourceCulture);
            }
        }

        internal static string Stacked
        {
            get
            {
                return ResourceManager.GetString("Stacked", resourceCulture);
            }
        }

        internal static string StandardDeviation
        {
            get
            {
                return ResourceManager.GetString("StandardDeviation", resourceCulture);
            }
        }

        internal static string Statistics
        {
            get
            {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }

        internal static string Style
        {
            get
            {
                return ResourceManager.GetString("Style", resourceCulture);
            }
        }

        internal static string Table
        {
            get
            {
                return ResourceManager.GetString("Table", resourceCulture);
            }
        }

        internal static string TableChart
        {
            get
            {
                return ResourceManager.GetString("TableChart", resourceCulture);
            }
        }

        internal static string TableOutput
        {
            get
            {
                return ResourceManager.GetString("TableOutput", resourceCulture);
            }
        }

        internal static string TableSettings
        {
            get
            {
                return ResourceManager.GetString("TableSettings", resourceCulture);
            }
        }

        internal static string TablesOnly
        {
            get
            {
                return ResourceManager.GetString("TablesOnly", resourceCulture);
            }
        }

        internal static string Templates
        {
            get
            {
                return ResourceManager.GetString("Templates", resourceCulture);
            }
        }

        internal static string TestBoth
        {
            get
            {
                return ResourceManager.GetString("TestBoth", resourceCulture);
            }
        }

        internal static string TestConnect
        {
            get
            {
                return ResourceManager.GetString("TestConnect", resourceCulture);
            }
        }

        internal static string ThreeDimensional
        {
            get
            {
                return ResourceManager.GetString("ThreeDimensional", resourceCulture);
            }
        }

        internal static string ThreeDimensionalStacked
        {
            get
            {
                return ResourceManager.GetString("ThreeDimensionalStacked", resourceCulture);
            }
        }

        internal static string Title
        {
            get
            {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        internal static string TitleFont
        {
            get
            {
                return ResourceManager.GetString("TitleFont", resourceCulture);
            }
        }

        internal static string TitlePlacementColon
        {
            get
            {
                return ResourceManager.GetString("TitlePlacementColon", resourceCulture);
            }
        }

        internal static string TopCenter
        {
            get
            {
                return ResourceManager.GetString("TopCenter", resourceCulture);
            }
        }

        internal static string TopLeft
        {
            get
            {
                return ResourceManager.GetString("TopLeft", resourceCulture);
            }
        }

        internal static string TopRight
        {
            get
            {
                return ResourceManager.GetString("TopRight", resourceCulture);
            }
        }

        internal static string TotalsCellFont
        {
            get
            {
                return ResourceManager.GetString("TotalsCellFont", resourceCulture);
            }
        }

        internal static string TwoColumn
        {
            get
            {
                return ResourceManager.GetString("TwoColumn", resourceCulture);
            }
        }

        internal static string TwoDimensional
        {
            get
            {
                return ResourceManager.GetString("TwoDimensional", resourceCulture);
            }
        }

        internal static string Undo
        {
            get
            {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }

        internal static string Unknown
        {
            get
            {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        internal static string Untitled
        {
            get
            {
                return ResourceManager.GetString("Untitled", resourceCulture);
            }
        }

        internal static string Up
        {
            get
            {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }

        internal static string UserInterface
        {
            get
            {
                return ResourceManager.GetString("UserInterface", resourceCulture);
            }
        }

        internal static string UserName
        {
            get
            {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        internal static string Value
        {
            get
            {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        internal static string ValueHeader
        {
            get
            {
                return ResourceManager.GetString("ValueHeader", resourceCulture);
            }
        }

        internal static string Values
        {
            get
            {
                return ResourceManager.GetString("Values", resourceCulture);
            }
        }

        internal static string ValuesAs
        {
            get
            {
                return ResourceManager.GetString("ValuesAs", resourceCulture);
            }
        }

        internal static string ValuesInline
        {
            get
            {
                return ResourceManager.GetString("ValuesInline", resourceCulture);
            }
        }

        internal static string ValueTypeColon
        {
            get
            {
                return ResourceManager.GetString("ValueTypeColon", resourceCulture);
            }
        }

        internal static string VariableFiles
        {
            get
            {
                return ResourceManager.GetString("VariableFiles", resourceCulture);
            }
        }

        internal static string Vertical
        {
            get
            {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }

        internal static string ViewDetails
        {
            get
            {
                return ResourceManager.GetString("ViewDetails", resourceCulture);
            }
        }

        internal static string WholeWord
        {
            get
            {
                return ResourceManager.GetString("WholeWord", resourceCulture);
            }
        }

        internal static string WindowFont
        {
            get
            {
                return ResourceManager.GetString("WindowFont", resourceCulture);
            }
        }

        internal static string WindowsAuthentication
        {
            get
            {
                return ResourceManager.GetString("WindowsAuthentication", resourceCulture);
            }
        }

        internal static string XmlFiles
        {
            get
            {
                return ResourceManager.GetString("XmlFiles", resourceCulture);
            }
        }

        internal static string Yes
        {
            get
            {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        internal static string YesToAll
        {
            get
            {
                return ResourceManager.GetString("YesToAll", resourceCulture);
            }
        }
    }
}
