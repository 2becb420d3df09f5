/*
 * Holds the application's user-scoped preferences as one shared, synchronized instance, and each
 * property reads and writes a named entry through the base class's string indexer. Each getter
 * casts the stored object back to the property's type. Where a DefaultSettingValueAttribute is
 * present, its text is converted to that type whenever the user has no stored value. The
 * constructor hooks SettingsSaving so that, just before a save, every value in PropertyValues is
 * assigned back to itself and is written out by the provider.
 */
namespace DORVERIO.Developer.Common.App.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.0.0")]
    internal sealed class Settings : OtherSettings {
        
        /// <summary>
        /// Created once, on first use of the class. Synchronized marks the instance for
        /// synchronized access and returns that same object, which is why the cast back to Settings
        /// holds.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller that goes through Default shares this one instance, so a change made in one
        /// place is seen everywhere and is saved together with the rest.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Saves every setting with its value: Mono's settings provider writes the ones not read yet (still at their defaults) empty, and they come back empty at the next start.
        /// </summary>
        public Settings() {
            // Writing each PropertyValue through its setter flags that value as changed, so the
            // provider writes it on this save. Reading the getter first yields the value in
            // effect, including a default that was never read before. The handler runs on every
            // save, not only the first.
            SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }
        
        /// <summary>
        /// The key string must equal the property name, because the indexer looks the setting up by
        /// that name. The default text "Courier New, 9.75pt" is turned into a Font by the Font type
        /// converter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Courier New, 9.75pt")]
        public System.Drawing.Font Font {
            get {
                return ((System.Drawing.Font)(this["Font"]));
            }
            set {
                this["Font"] = value;
            }
        }
        
        /// <summary>
        /// Same default text as Font, but kept under its own key, so the two fonts are stored and
        /// changed independently.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Courier New, 9.75pt")]
        public System.Drawing.Font DataFileFont {
            get {
                return ((System.Drawing.Font)(this["DataFileFont"]));
            }
            set {
                this["DataFileFont"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Tahoma, 8.25pt". A Font object cannot be altered in place, so a new face or
        /// size means assigning a new Font through the setter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tahoma, 8.25pt")]
        public System.Drawing.Font WindowFont {
            get {
                return ((System.Drawing.Font)(this["WindowFont"]));
            }
            set {
                this["WindowFont"] = value;
            }
        }
        
        /// <summary>
        /// The text "True" becomes the boolean default. The getter unboxes the stored object, so
        /// the entry under this key has to hold a bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TextHighlighting {
            get {
                return ((bool)(this["TextHighlighting"]));
            }
            set {
                this["TextHighlighting"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is stored under its own key, separate from ShowToolBar and
        /// LargeIcons.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolBarText {
            get {
                return ((bool)(this["ToolBarText"]));
            }
            set {
                this["ToolBarText"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false; the getter only returns what was saved and does not look at the
        /// toolbars themselves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LargeIcons {
            get {
                return ((bool)(this["LargeIcons"]));
            }
            set {
                this["LargeIcons"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, read and written like the other boolean switches in this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LineNumbers {
            get {
                return ((bool)(this["LineNumbers"]));
            }
            set {
                this["LineNumbers"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, unlike LineNumbers above, which defaults to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowSpaces {
            get {
                return ((bool)(this["ShowSpaces"]));
            }
            set {
                this["ShowSpaces"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true; the toolbar layout itself is kept separately in ToolBarState below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowToolBar {
            get {
                return ((bool)(this["ShowToolBar"]));
            }
            set {
                this["ShowToolBar"] = value;
            }
        }
        
        /// <summary>
        /// Has no DefaultSettingValueAttribute, unlike the settings around it. Until a
        /// ToolBarDictionary has been assigned and saved, the getter has no stored object to return
        /// and yields null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::DORVERIO.Developer.Common.App.Services.ToolBarDictionary ToolBarState {
            get {
                return ((global::DORVERIO.Developer.Common.App.Services.ToolBarDictionary)(this["ToolBarState"]));
            }
            set {
                this["ToolBarState"] = value;
            }
        }
        
        /// <summary>
        /// The default text "100" converts to the int 100. Nothing here checks the range, so zero
        /// or negative numbers are stored as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MaximumUndoActions {
            get {
                return ((int)(this["MaximumUndoActions"]));
            }
            set {
                this["MaximumUndoActions"] = value;
            }
        }
        
        /// <summary>
        /// First of four auto-suggestion switches (Job, Var, CSS, XML); each has its own key and
        /// each defaults to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowJobAutoSuggestion {
            get {
                return ((bool)(this["ShowJobAutoSuggestion"]));
            }
            set {
                this["ShowJobAutoSuggestion"] = value;
            }
        }
        
        /// <summary>
        /// Second of the auto-suggestion switches, true by default and independent of the Job one
        /// above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowVarAutoSuggestion {
            get {
                return ((bool)(this["ShowVarAutoSuggestion"]));
            }
            set {
                this["ShowVarAutoSuggestion"] = value;
            }
        }
        
        /// <summary>
        /// Third auto-suggestion switch, true by default; changing it leaves the other three
        /// untouched.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCSSAutoSuggestion {
            get {
                return ((bool)(this["ShowCSSAutoSuggestion"]));
            }
            set {
                this["ShowCSSAutoSuggestion"] = value;
            }
        }
        
        /// <summary>
        /// Last of the four auto-suggestion switches, true by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowXMLAutoSuggestion {
            get {
                return ((bool)(this["ShowXMLAutoSuggestion"]));
            }
            set {
                this["ShowXMLAutoSuggestion"] = value;
            }
        }
        
        /// <summary>
        /// First of four command-completion switches, mirroring the auto-suggestion group above;
        /// each is stored apart from its auto-suggestion partner.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowJobCommandCompletion {
            get {
                return ((bool)(this["ShowJobCommandCompletion"]));
            }
            set {
                this["ShowJobCommandCompletion"] = value;
            }
        }
        
        /// <summary>
        /// Command-completion switch for Var, true by default and saved under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowVarCommandCompletion {
            get {
                return ((bool)(this["ShowVarCommandCompletion"]));
            }
            set {
                this["ShowVarCommandCompletion"] = value;
            }
        }
        
        /// <summary>
        /// Command-completion switch for CSS, true by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCSSCommandCompletion {
            get {
                return ((bool)(this["ShowCSSCommandCompletion"]));
            }
            set {
                this["ShowCSSCommandCompletion"] = value;
            }
        }
        
        /// <summary>
        /// Last command-completion switch, true by default, closing the group of four.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowXMLCommandCompletion {
            get {
                return ((bool)(this["ShowXMLCommandCompletion"]));
            }
            set {
                this["ShowXMLCommandCompletion"] = value;
            }
        }
        
        /// <summary>
        /// The text "50, 50" goes through the Point type converter and gives X 50, Y 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public System.Drawing.Point Location {
            get {
                return ((System.Drawing.Point)(this["Location"]));
            }
            set {
                this["Location"] = value;
            }
        }
        
        /// <summary>
        /// The text "1024, 768" converts to a Size with Width 1024 and Height 768.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 768")]
        public System.Drawing.Size WindowSize {
            get {
                return ((System.Drawing.Size)(this["WindowSize"]));
            }
            set {
                this["WindowSize"] = value;
            }
        }
        
        /// <summary>
        /// The default is given by member name and converts to FormWindowState.Normal.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public System.Windows.Forms.FormWindowState WindowState {
            get {
                return ((System.Windows.Forms.FormWindowState)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
        
        /// <summary>
        /// First of a group of connection defaults (domain, server, database, authentication flag,
        /// user name, password); the text ones start from an empty default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultDomain {
            get {
                return ((string)(this["DefaultDomain"]));
            }
            set {
                this["DefaultDomain"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text, like DefaultDomain above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultServer {
            get {
                return ((string)(this["DefaultServer"]));
            }
            set {
                this["DefaultServer"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text; nothing here checks the value against a server.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultDatabase {
            get {
                return ((string)(this["DefaultDatabase"]));
            }
            set {
                this["DefaultDatabase"] = value;
            }
        }
        
        /// <summary>
        /// The only non-text entry in the connection group, false by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DefaultAuthentication {
            get {
                return ((bool)(this["DefaultAuthentication"]));
            }
            set {
                this["DefaultAuthentication"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text and is read and written as a plain string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultUserName {
            get {
                return ((string)(this["DefaultUserName"]));
            }
            set {
                this["DefaultUserName"] = value;
            }
        }
        
        /// <summary>
        /// Last entry of the connection group, read and written as a plain string like the user
        /// name above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultPassword {
            get {
                return ((string)(this["DefaultPassword"]));
            }
            set {
                this["DefaultPassword"] = value;
            }
        }
        
        /// <summary>
        /// The text "10" converts to the int 10; there is no upper or lower bound here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int NumberOfRecentlyOpenedFiles {
            get {
                return ((int)(this["NumberOfRecentlyOpenedFiles"]));
            }
            set {
                this["NumberOfRecentlyOpenedFiles"] = value;
            }
        }
        
        /// <summary>
        /// The name "Standard" converts to the matching member of the DockMode enum from the
        /// DevExpress docking library.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Standard")]
        public DevExpress.XtraBars.Docking.Helpers.DockMode DefaultDockMode {
            get {
                return ((DevExpress.XtraBars.Docking.Helpers.DockMode)(this["DefaultDockMode"]));
            }
            set {
                this["DefaultDockMode"] = value;
            }
        }
        
        /// <summary>
        /// First of the export switches, true by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportGenerateIndex {
            get {
                return ((bool)(this["ExportGenerateIndex"]));
            }
            set {
                this["ExportGenerateIndex"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and is kept separate from ExportGenerateIndex, so either can be set
        /// without the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportHeaderVarsAtIndex {
            get {
                return ((bool)(this["ExportHeaderVarsAtIndex"]));
            }
            set {
                this["ExportHeaderVarsAtIndex"] = value;
            }
        }
        
        /// <summary>
        /// The name "TablesAndCharts" has to be a member of EExportOutputType for the default to
        /// convert.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TablesAndCharts")]
        public global::DORVERIO.Developer.Common.EExportOutputType ExportOutputItems {
            get {
                return ((global::DORVERIO.Developer.Common.EExportOutputType)(this["ExportOutputItems"]));
            }
            set {
                this["ExportOutputItems"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the EExportSigType member named None.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::DORVERIO.Developer.Common.EExportSigType ExportSigType {
            get {
                return ((global::DORVERIO.Developer.Common.EExportSigType)(this["ExportSigType"]));
            }
            set {
                this["ExportSigType"] = value;
            }
        }
        
        /// <summary>
        /// The lowercase key "sigETA" is used exactly as written; renaming the property would
        /// change the key and leave values saved under the old one unread.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool sigETA {
            get {
                return ((bool)(this["sigETA"]));
            }
            set {
                this["sigETA"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the EExportSheetType member named NewSheet.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NewSheet")]
        public global::DORVERIO.Developer.Common.EExportSheetType ExportSheetType {
            get {
                return ((global::DORVERIO.Developer.Common.EExportSheetType)(this["ExportSheetType"]));
            }
            set {
                this["ExportSheetType"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportPageSplit {
            get {
                return ((bool)(this["ExportPageSplit"]));
            }
            set {
                this["ExportPageSplit"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelEmbeddedChart {
            get {
                return ((bool)(this["ExcelEmbeddedChart"]));
            }
            set {
                this["ExcelEmbeddedChart"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true; the value is stored as a boolean, not as an orientation enum.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PdfPortrait {
            get {
                return ((bool)(this["PdfPortrait"]));
            }
            set {
                this["PdfPortrait"] = value;
            }
        }
        
        /// <summary>
        /// Height defaults to 400, and ChartImageWidth below defaults to 600, which gives a 3:2
        /// width-to-height ratio.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int ChartImageHeight {
            get {
                return ((int)(this["ChartImageHeight"]));
            }
            set {
                this["ChartImageHeight"] = value;
            }
        }
        
        /// <summary>
        /// Width defaults to 600. It is stored apart from the height, so changing one does not
        /// adjust the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int ChartImageWidth {
            get {
                return ((int)(this["ChartImageWidth"]));
            }
            set {
                this["ChartImageWidth"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text; no path or file check happens here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HtmlOutputStylesheet {
            get {
                return ((string)(this["HtmlOutputStylesheet"]));
            }
            set {
                this["HtmlOutputStylesheet"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. The getter returns only the value that was saved and does not probe
        /// the machine itself.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelInstalled {
            get {
                return ((bool)(this["ExcelInstalled"]));
            }
            set {
                this["ExcelInstalled"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false and, like ExcelInstalled, holds whatever was last assigned and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerPointInstalled {
            get {
                return ((bool)(this["PowerPointInstalled"]));
            }
            set {
                this["PowerPointInstalled"] = value;
            }
        }
        
        /// <summary>
        /// Stored as a plain int with the default 0; this class attaches no unit or meaning to the
        /// number.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LicenseFinishNextMessageAt {
            get {
                return ((int)(this["LicenseFinishNextMessageAt"]));
            }
            set {
                this["LicenseFinishNextMessageAt"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text, with no file check here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PowerPointOutputTemplate {
            get {
                return ((string)(this["PowerPointOutputTemplate"]));
            }
            set {
                this["PowerPointOutputTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 15, while MaxPowerPointColumns below defaults to 10; this class does not
        /// relate the two.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public int MaxPowerPointRows {
            get {
                return ((int)(this["MaxPowerPointRows"]));
            }
            set {
                this["MaxPowerPointRows"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 10, with no bounds check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MaxPowerPointColumns {
            get {
                return ((int)(this["MaxPowerPointColumns"]));
            }
            set {
                this["MaxPowerPointColumns"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text; any folder creation happens elsewhere.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HtmlTempFolder {
            get {
                return ((string)(this["HtmlTempFolder"]));
            }
            set {
                this["HtmlTempFolder"] = value;
            }
        }
        
        /// <summary>
        /// The default is an XML-serialized StringCollection holding the single entry "en", a
        /// neutral culture name, whereas CurrentLanguage below defaults to the specific name
        /// "en-US".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>en</string>\r\n</ArrayOfString>")]
        public System.Collections.Specialized.StringCollection SupportedLanguages {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["SupportedLanguages"]));
            }
            set {
                this["SupportedLanguages"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the text "en-US" and is stored as a plain string, not as a CultureInfo.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string CurrentLanguage {
            get {
                return ((string)(this["CurrentLanguage"]));
            }
            set {
                this["CurrentLanguage"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultChartFooterText {
            get {
                return ((string)(this["DefaultChartFooterText"]));
            }
            set {
                this["DefaultChartFooterText"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PopupErrors {
            get {
                return ((bool)(this["PopupErrors"]));
            }
            set {
                this["PopupErrors"] = value;
            }
        }
        
        /// <summary>
        /// The text "0" converts to the int 0; the levels that other numbers stand for are not
        /// defined in this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LogLevel {
            get {
                return ((int)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowScriptLines {
            get {
                return ((bool)(this["ShowScriptLines"]));
            }
            set {
                this["ShowScriptLines"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPrint {
            get {
                return ((bool)(this["ShowPrint"]));
            }
            set {
                this["ShowPrint"] = value;
            }
        }
        
        /// <summary>
        /// Like ToolBarState, this has no DefaultSettingValueAttribute, so the getter yields null
        /// until a ColorCollection has been assigned and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::DORVERIO.Developer.Common.App.Services.ColorCollection CustomColors {
            get {
                return ((global::DORVERIO.Developer.Common.App.Services.ColorCollection)(this["CustomColors"]));
            }
            set {
                this["CustomColors"] = value;
            }
        }
        
        /// <summary>
        /// Kept as the skin's name text, not as an object; this class does not check that the named
        /// skin exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DORVERIO Silver")]
        public string Skin {
            get {
                return ((string)(this["Skin"]));
            }
            set {
                this["Skin"] = value;
            }
        }
        
        /// <summary>
        /// Starts from the empty default text. Any version comparison is left to the code that
        /// reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentAssemblyVersion {
            get {
                return ((string)(this["CurrentAssemblyVersion"]));
            }
            set {
                this["CurrentAssemblyVersion"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true; the lowercase key stays exactly as written.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool restoreLastSession {
            get {
                return ((bool)(this["restoreLastSession"]));
            }
            set {
                this["restoreLastSession"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool addPercentSignToValues {
            get {
                return ((bool)(this["addPercentSignToValues"]));
            }
            set {
                this["addPercentSignToValues"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showToastNotifications {
            get {
                return ((bool)(this["showToastNotifications"]));
            }
            set {
                this["showToastNotifications"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, as a plain boolean switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showWelcomePage {
            get {
                return ((bool)(this["showWelcomePage"]));
            }
            set {
                this["showWelcomePage"] = value;
            }
        }
        
        /// <summary>
        /// Color defaults are given as known color names, which the Color converter turns into
        /// values; this one is Green.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public System.Drawing.Color sigPosColor {
            get {
                return ((System.Drawing.Color)(this["sigPosColor"]));
            }
            set {
                this["sigPosColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the named color Red.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public System.Drawing.Color sigNegColor {
            get {
                return ((System.Drawing.Color)(this["sigNegColor"]));
            }
            set {
                this["sigNegColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the named color Black.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color sigNeuColor {
            get {
                return ((System.Drawing.Color)(this["sigNeuColor"]));
            }
            set {
                this["sigNeuColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the named color Blue, and sigETAColor2 below defaults to Purple.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public System.Drawing.Color sigETAColor1 {
            get {
                return ((System.Drawing.Color)(this["sigETAColor1"]));
            }
            set {
                this["sigETAColor1"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the named color Purple.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Purple")]
        public System.Drawing.Color sigETAColor2 {
            get {
                return ((System.Drawing.Color)(this["sigETAColor2"]));
            }
            set {
                this["sigETAColor2"] = value;
            }
        }
        
        /// <summary>
        /// First of five table color settings, defaulting to LightSteelBlue.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSteelBlue")]
        public System.Drawing.Color tabHeadColor {
            get {
                return ((System.Drawing.Color)(this["tabHeadColor"]));
            }
            set {
                this["tabHeadColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Lavender, a different named color from tabHeadColor above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lavender")]
        public System.Drawing.Color tabHeadAltColor {
            get {
                return ((System.Drawing.Color)(this["tabHeadAltColor"]));
            }
            set {
                this["tabHeadAltColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the named color White.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color tabDataColor {
            get {
                return ((System.Drawing.Color)(this["tabDataColor"]));
            }
            set {
                this["tabDataColor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to WhiteSmoke, a different named color from tabDataColor above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public System.Drawing.Color tabDataAltColor {
            get {
                return ((System.Drawing.Color)(this["tabDataAltColor"]));
            }
            set {
                this["tabDataAltColor"] = value;
            }
        }
        
        /// <summary>
        /// Last of the five table colors, defaulting to the named color Gainsboro.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gainsboro")]
        public System.Drawing.Color tabTotalColor {
            get {
                return ((System.Drawing.Color)(this["tabTotalColor"]));
            }
            set {
                this["tabTotalColor"] = value;
            }
        }
    }
}
