namespace REX.Engine.Resources.Strings {
    /// <summary>
    ///  Třída prostředků se silnými typy pro vyhledávání řetězců.
    /// </summary>
    // Tato třída se generuje automaticky třídou StronglyTypedResourceBuilder
    // prostřednictvím nástroje, jako například ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a pak tento nástroj znovu spusťte s
    // aktivním nástrojem /str nebo restartujte sadu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Texts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Texts() {
        }
        
        /// <summary>
        ///  Vrátí třídu ResourceManager mezipaměti používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("REX.Engine.Resources.Strings.Texts", typeof(Texts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Přepíše vlastnost CurrentUICulture aktuálního prostředku vyhledávání řetězců
        ///  se silnými typy pomocí tohoto prostředku třídy.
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
        ///  Vyhledá místní řetězec, který je podobný: Message File (*.dxe)|*.dxe .
        /// </summary>
        internal static string REXErrorFileFilter {
            get {
                return ResourceManager.GetString("REXErrorFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: 
        ///REX UI Toolset|*.*|
        ///REVIT Care files (*.rvt)|*.rvt|
        ///REVIT Files (*.rfa)|*.rfa|
        ///REVIT Project Files (*.rte)|*.rte|
        ///RSA Cam Project files (*.rcam)|*.rcam|
        ///RSA Concrete input files (*.chz)|*.chz|
        ///RSA Fabrication input files (*.fdf)|*.fdf|
        ///RSA Project files (*.sag)|*.sag|
        ///RSA Settings files (*.sst)|*.sst|
        ///RSA Settings user file (*.usr)|*.usr|
        ///RSTAB OD files (*.d*)|*.d*|
        ///RSTAB Plugin files (*.rpg)|*.rpg|
        ///RSTAB Plugin settings (*.rpt)|*.rpt|
        ///SCIA Steel Calculation AddOn (*.scs)|*.scs|.
        /// </summary>
        internal static string REXFileFilter {
            get {
                return ResourceManager.GetString("REXFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: REX Engine initialization .
        /// </summary>
        internal static string REXInitialization {
            get {
                return ResourceManager.GetString("REXInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Trial version (Free License)!.
        /// </summary>
        internal static string REXLevelFree {
            get {
                return ResourceManager.GetString("REXLevelFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Network version! .
        /// </summary>
        internal static string REXLevelHi {
            get {
                return ResourceManager.GetString("REXLevelHi", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Application is not activated from administration menu!.
        /// </summary>
        internal static string REXLevelLow {
            get {
                return ResourceManager.GetString("REXLevelLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Extension version does not support!.
        /// </summary>
        internal static string REXMainContextBadVersion {
            get {
                return ResourceManager.GetString("REXMainContextBadVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Extension is not supported whith current REX Engine version!.
        /// </summary>
        internal static string REXMainContextNotSupported {
            get {
                return ResourceManager.GetString("REXMainContextNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: REX Message.
        /// </summary>
        internal static string REXMessage {
            get {
                return ResourceManager.GetString("REXMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Extension project data version is newer than current extension version. Only known data will be updated. Any unknown data will be lost..
        /// </summary>
        internal static string REXMessageNewerExtensionData {
            get {
                return ResourceManager.GetString("REXMessageNewerExtensionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: No online help provided.
        /// </summary>
        internal static string REXNoOnlineHelp {
            get {
                return ResourceManager.GetString("REXNoOnlineHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: There is no online help URL provided in license and no local help installed..
        /// </summary>
        internal static string REXOnlineHelpInfo {
            get {
                return ResourceManager.GetString("REXOnlineHelpInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: REX Parameters binding exception!.
        /// </summary>
        internal static string REXParametersBinding {
            get {
                return ResourceManager.GetString("REXParametersBinding", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Vyhledá místní řetězec, který je podobný: Trying to load application {0} and module {1} for {2} {3}.
        /// </summary>
        internal static string REXProgressLoad {
            get {
                return ResourceManager.GetString("REXProgressLoad", resourceCulture);
            }
        }
    }
}
