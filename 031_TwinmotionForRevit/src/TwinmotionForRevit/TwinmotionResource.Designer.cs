namespace TwinmotionForRevit {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TwinmotionResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TwinmotionResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TwinmotionForRevit.TwinmotionResource", typeof(TwinmotionResource).Assembly);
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
        
        internal static string DialogCommandLinkSupportingContent_DS {
            get {
                return ResourceManager.GetString("DialogCommandLinkSupportingContent_DS", resourceCulture);
            }
        }
        
        internal static string DialogCommandLinkText_DS {
            get {
                return ResourceManager.GetString("DialogCommandLinkText_DS", resourceCulture);
            }
        }
        
        internal static string DialogCommandLinkText_TM {
            get {
                return ResourceManager.GetString("DialogCommandLinkText_TM", resourceCulture);
            }
        }
        
        internal static string DialogFooterText_DS {
            get {
                return ResourceManager.GetString("DialogFooterText_DS", resourceCulture);
            }
        }
        
        internal static string DialogFooterText_TM {
            get {
                return ResourceManager.GetString("DialogFooterText_TM", resourceCulture);
            }
        }
        
        internal static string DialogMainContent_DS {
            get {
                return ResourceManager.GetString("DialogMainContent_DS", resourceCulture);
            }
        }
        
        internal static string DialogMainContent_TM {
            get {
                return ResourceManager.GetString("DialogMainContent_TM", resourceCulture);
            }
        }
        
        internal static string DialogMainInstruction_DS {
            get {
                return ResourceManager.GetString("DialogMainInstruction_DS", resourceCulture);
            }
        }
        
        internal static string DialogMainInstruction_TM {
            get {
                return ResourceManager.GetString("DialogMainInstruction_TM", resourceCulture);
            }
        }
        
        internal static string DialogTitle {
            get {
                return ResourceManager.GetString("DialogTitle", resourceCulture);
            }
        }
    }
}
