namespace Autodesk.RaaS.RevitAddin.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.RaaS.RevitAddin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject("loading", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon renderOnline_16 {
            get {
                object obj = ResourceManager.GetObject("renderOnline_16", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string STR_BUTTON_RENDERPROGRESS {
            get {
                return ResourceManager.GetString("STR_BUTTON_RENDERPROGRESS", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_AUTHEN {
            get {
                return ResourceManager.GetString("STR_ERROR_AUTHEN", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_FILEUPLOAD {
            get {
                return ResourceManager.GetString("STR_ERROR_FILEUPLOAD", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_NOVIEW {
            get {
                return ResourceManager.GetString("STR_ERROR_NOVIEW", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_SELECTED_VIEWNAME {
            get {
                return ResourceManager.GetString("STR_ERROR_SELECTED_VIEWNAME", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_TRANSLATE {
            get {
                return ResourceManager.GetString("STR_ERROR_TRANSLATE", resourceCulture);
            }
        }
        
        internal static string STR_INFO_LEARNMORE {
            get {
                return ResourceManager.GetString("STR_INFO_LEARNMORE", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERCOMPLETED {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERCOMPLETED", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERCOMPLETED_MORE {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERCOMPLETED_MORE", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERCOMPLETED_TWO {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERCOMPLETED_TWO", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERFAILED {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERFAILED", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERFAILED_MORE {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERFAILED_MORE", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERFAILED_OTHER {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERFAILED_OTHER", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERING_ACTION {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERING_ACTION", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERING_MSG {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERING_MSG", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDERING_TITLE {
            get {
                return ResourceManager.GetString("STR_INFO_RENDERING_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_INFO_RENDFAILED_OLNLYONE {
            get {
                return ResourceManager.GetString("STR_INFO_RENDFAILED_OLNLYONE", resourceCulture);
            }
        }
        
        internal static string STR_MISSTEXTUREDLG_Prompt {
            get {
                return ResourceManager.GetString("STR_MISSTEXTUREDLG_Prompt", resourceCulture);
            }
        }
        
        internal static string STR_MISSTEXTUREDLG_TITLE {
            get {
                return ResourceManager.GetString("STR_MISSTEXTUREDLG_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_RENDER_COMPLETE {
            get {
                return ResourceManager.GetString("STR_RENDER_COMPLETE", resourceCulture);
            }
        }
        
        internal static string STR_RENDER_PROBLEM {
            get {
                return ResourceManager.GetString("STR_RENDER_PROBLEM", resourceCulture);
            }
        }
        
        internal static string STR_UPLOADING {
            get {
                return ResourceManager.GetString("STR_UPLOADING", resourceCulture);
            }
        }
        
        internal static string STR_VIEW_COMPLETED_RENDERINGS {
            get {
                return ResourceManager.GetString("STR_VIEW_COMPLETED_RENDERINGS", resourceCulture);
            }
        }
        
        internal static string STR_VIEW_IMAGES_NOW {
            get {
                return ResourceManager.GetString("STR_VIEW_IMAGES_NOW", resourceCulture);
            }
        }
        
        internal static string STR_TITLE {
            get {
                return ResourceManager.GetString("STR_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_SAVEPROJECT {
            get {
                return ResourceManager.GetString("STR_ERROR_SAVEPROJECT", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_UNKNOWN {
            get {
                return ResourceManager.GetString("STR_ERROR_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string STR_FIRST_EXPERIENCE {
            get {
                return ResourceManager.GetString("STR_FIRST_EXPERIENCE", resourceCulture);
            }
        }
        
        internal static string STR_BUTTON_OK {
            get {
                return ResourceManager.GetString("STR_BUTTON_OK", resourceCulture);
            }
        }
        
        internal static string STR_BUTTON_DONTSHOW {
            get {
                return ResourceManager.GetString("STR_BUTTON_DONTSHOW", resourceCulture);
            }
        }
        
        internal static string STR_BUTTON_CANCEL {
            get {
                return ResourceManager.GetString("STR_BUTTON_CANCEL", resourceCulture);
            }
        }
        
        internal static string STR_BUTTON_RENDER {
            get {
                return ResourceManager.GetString("STR_BUTTON_RENDER", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_NETWORK {
            get {
                return ResourceManager.GetString("STR_ERROR_NETWORK", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_SERVICE {
            get {
                return ResourceManager.GetString("STR_ERROR_SERVICE", resourceCulture);
            }
        }
        
        internal static string STR_ERROR_QUOTA {
            get {
                return ResourceManager.GetString("STR_ERROR_QUOTA", resourceCulture);
            }
        }
        
        internal static string STR_EXPORTING {
            get {
                return ResourceManager.GetString("STR_EXPORTING", resourceCulture);
            }
        }
        
        internal static string STR_NOTIFY_BY_MAIL {
            get {
                return ResourceManager.GetString("STR_NOTIFY_BY_MAIL", resourceCulture);
            }
        }
    }
}
