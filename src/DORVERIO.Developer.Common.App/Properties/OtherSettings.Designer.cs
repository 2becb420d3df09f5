namespace DORVERIO.Developer.Common.App.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.0.0")]
    public class OtherSettings : global::System.Configuration.ApplicationSettingsBase {
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool singleSheetExcelExport {
            get {
                return ((bool)(this["singleSheetExcelExport"]));
            }
            set {
                this["singleSheetExcelExport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool showTablePageHeader {
            get {
                return ((bool)(this["showTablePageHeader"]));
            }
            set {
                this["showTablePageHeader"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ifHPL {
            get {
                return ((bool)(this["ifHPL"]));
            }
            set {
                this["ifHPL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ifSIGALL {
            get {
                return ((bool)(this["ifSIGALL"]));
            }
            set {
                this["ifSIGALL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool showHelpDisplay {
            get {
                return ((bool)(this["showHelpDisplay"]));
            }
            set {
                this["showHelpDisplay"] = value;
            }
        }
    }
}
