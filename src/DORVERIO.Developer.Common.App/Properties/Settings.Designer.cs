namespace DORVERIO.Developer.Common.App.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.0.0")]
    public class HelpDisplaySettings : global::System.Configuration.ApplicationSettingsBase {
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int HelpDisplayDimension {
            get {
                return ((int)(this["HelpDisplayDimension"]));
            }
            set {
                this["HelpDisplayDimension"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Right")]
        public string HelpDisplayDock {
            get {
                return ((string)(this["HelpDisplayDock"]));
            }
            set {
                this["HelpDisplayDock"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Hidden")]
        public global::DevExpress.XtraBars.Docking.DockVisibility HelpDisplayVisibility {
            get {
                return ((global::DevExpress.XtraBars.Docking.DockVisibility)(this["HelpDisplayVisibility"]));
            }
            set {
                this["HelpDisplayVisibility"] = value;
            }
        }
    }
}
