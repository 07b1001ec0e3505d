namespace REX.Engine.Properties {
    /// <summary>
    ///   Třída prostředků se silnými typy pro vyhledávání prostředků atd.
    /// </summary>
    // Tato třída se generuje automaticky třídou StronglyTypedResourceBuilder
    // prostřednictvím nástroje, jako například ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a pak tento nástroj znovu spusťte s
    // aktivním nástrojem /str nebo restartujte sadu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací zobrazenou instanci ResourceManager, kterou používá tato třída.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("REX.Engine.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna u všech
        ///   vyhledání zdrojů pomocí této třídy se silnými typy.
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
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap ERR_Critical {
            get {
                object obj = ResourceManager.GetObject("ERR_Critical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap ERR_Error {
            get {
                object obj = ResourceManager.GetObject("ERR_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap ERR_Info {
            get {
                object obj = ResourceManager.GetObject("ERR_Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap ERR_Warning {
            get {
                object obj = ResourceManager.GetObject("ERR_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap ICO_logo {
            get {
                object obj = ResourceManager.GetObject("ICO_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Icon, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Icon REX {
            get {
                object obj = ResourceManager.GetObject("REX", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá prostředek typu System.Drawing.Bitmap, který je místně lokalizován.
        /// </summary>
        internal static System.Drawing.Bitmap TOOLBAR_save_as {
            get {
                object obj = ResourceManager.GetObject("TOOLBAR_save_as", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
