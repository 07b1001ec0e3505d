namespace KeynoteUIServer {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class KeynoteUIServerResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal KeynoteUIServerResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KeynoteUIServer.KeynoteUIServerResources", typeof(KeynoteUIServerResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Assembly code.
        /// </summary>
        internal static string Assemblycode {
            get {
                return ResourceManager.GetString("Assemblycode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Keynote table.
        /// </summary>
        internal static string Keynotetable {
            get {
                return ResourceManager.GetString("Keynotetable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reload Successful.
        /// </summary>
        internal static string ReloadSuccessfulTitle {
            get {
                return ResourceManager.GetString("ReloadSuccessfulTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reload Unsuccessful.
        /// </summary>
        internal static string ReloadUnsuccessfulTitle {
            get {
                return ResourceManager.GetString("ReloadUnsuccessfulTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reload unsuccessful: {0}.
        /// </summary>
        internal static string ReloadUnsuccessfulX {
            get {
                return ResourceManager.GetString("ReloadUnsuccessfulX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} reload successful.
        /// </summary>
        internal static string XReloadSuccessful {
            get {
                return ResourceManager.GetString("XReloadSuccessful", resourceCulture);
            }
        }
    }
}
