namespace DORVERIO.Developer.Common.App.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProgressTextResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProgressTextResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DORVERIO.Developer.Common.App.Properties.ProgressTextResource", typeof(ProgressTextResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string diamond_action {
            get {
                return ResourceManager.GetString("diamond.action", resourceCulture);
            }
        }
        
        internal static string diamond_execute {
            get {
                return ResourceManager.GetString("diamond.execute", resourceCulture);
            }
        }
        
        internal static string export_result {
            get {
                return ResourceManager.GetString("export.result", resourceCulture);
            }
        }
        
        internal static string export_uiprepare {
            get {
                return ResourceManager.GetString("export.uiprepare", resourceCulture);
            }
        }
        
        internal static string job_copyToDocument {
            get {
                return ResourceManager.GetString("job.copyToDocument", resourceCulture);
            }
        }
        
        internal static string job_copyToFolder {
            get {
                return ResourceManager.GetString("job.copyToFolder", resourceCulture);
            }
        }
        
        internal static string job_createDocument {
            get {
                return ResourceManager.GetString("job.createDocument", resourceCulture);
            }
        }
        
        internal static string job_createFolder {
            get {
                return ResourceManager.GetString("job.createFolder", resourceCulture);
            }
        }
        
        internal static string job_deleteFolder {
            get {
                return ResourceManager.GetString("job.deleteFolder", resourceCulture);
            }
        }
        
        internal static string job_deleteObject {
            get {
                return ResourceManager.GetString("job.deleteObject", resourceCulture);
            }
        }
        
        internal static string job_document_delete {
            get {
                return ResourceManager.GetString("job.document.delete", resourceCulture);
            }
        }
        
        internal static string job_document_rename {
            get {
                return ResourceManager.GetString("job.document.rename", resourceCulture);
            }
        }
        
        internal static string job_rename {
            get {
                return ResourceManager.GetString("job.rename", resourceCulture);
            }
        }
        
        internal static string job_renameEnvironmentLocalPath {
            get {
                return ResourceManager.GetString("job.renameEnvironmentLocalPath", resourceCulture);
            }
        }
        
        internal static string progress_complete {
            get {
                return ResourceManager.GetString("progress.complete", resourceCulture);
            }
        }
        
        internal static string progress_prepare {
            get {
                return ResourceManager.GetString("progress.prepare", resourceCulture);
            }
        }
        
        internal static string progress_start {
            get {
                return ResourceManager.GetString("progress.start", resourceCulture);
            }
        }
        
        internal static string progress_updating {
            get {
                return ResourceManager.GetString("progress.updating", resourceCulture);
            }
        }
        
        internal static string result_preparing {
            get {
                return ResourceManager.GetString("result.preparing", resourceCulture);
            }
        }
        
        internal static string undo_complete {
            get {
                return ResourceManager.GetString("undo.complete", resourceCulture);
            }
        }
    }
}
