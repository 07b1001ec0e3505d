namespace GenerativeDesignForRevit.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceMain {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourceMain() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GenerativeDesignForRevit.Resources.ResourceMain", typeof(ResourceMain).Assembly);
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
        
        internal static string GenerativeDesignForRevitHelp {
            get {
                return ResourceManager.GetString("GenerativeDesignForRevitHelp", resourceCulture);
            }
        }
        
        internal static string GenerativeDesignForRevitMultipleInstances {
            get {
                return ResourceManager.GetString("GenerativeDesignForRevitMultipleInstances", resourceCulture);
            }
        }
        
        internal static string GenerativeDesignForRevitSubscriptionContent {
            get {
                return ResourceManager.GetString("GenerativeDesignForRevitSubscriptionContent", resourceCulture);
            }
        }
        
        internal static string GenerativeDesignForRevitSubscriptionMessage {
            get {
                return ResourceManager.GetString("GenerativeDesignForRevitSubscriptionMessage", resourceCulture);
            }
        }
        
        internal static string GenerativeDesignForRevitWindowTitle {
            get {
                return ResourceManager.GetString("GenerativeDesignForRevitWindowTitle", resourceCulture);
            }
        }
    }
}
