/*
 * Gathers the string keys and fixed values shared across the extensions code: names of localized
 * texts in REXTexts, and in REXConst the run-context names, registry and folder names, file names,
 * product data keys and object keys. Nearly every member is a compile-time constant, so its value
 * is copied into each assembly that uses it, and a change takes effect there only after that
 * assembly is rebuilt. The four static properties at the end of REXConst are instead read at run
 * time through REXVersionControl, which loads the framework configuration, so their values can
 * come from configuration rather than from this file.
 */
namespace REX.Common
{
    /// <summary>
    /// Holds names of localized texts; each constant's value equals its identifier, and
    /// GetSystemText turns such a name into display text.
    /// </summary>
    internal static class REXTexts
    {
        public const string REXRSAProtectionFail = "REXRSAProtectionFail";
        public const string REXMainContextBadVersion = "REXMainContextBadVersion";
        public const string REXMainContextNotSupported = "REXMainContextNotSupported";
        public const string REXProgressLoad = "REXProgressLoad";
        public const string REXParametersBinding = "REXParametersBinding";
        public const string REXMessageNewerExtensionData = "REXMessageNewerExtensionData";
        public const string REXLevelLow = "REXLevelLow";
        public const string REXLevelHi = "REXLevelHi";
        public const string REXLevelFree = "REXLevelFree";
        public const string REXInitialization = "REXInitialization";
        public const string REXFileFilter = "REXFileFilter";
        public const string REXErrorFileFilter = "REXErrorFileFilter";

        /// <summary>
        /// Looks the name up through System.Resources.Text of the given framework object; inside
        /// this method the name System refers to this parameter, not to the System namespace.
        /// </summary>
        public static string GetSystemText(Autodesk.REX.Framework.IREXSystem System, string TextName)
        {
            return System.Resources.Text(TextName);
        }
    }

    /// <summary>
    /// Groups keys by topic using nested structs and #region blocks; the structs hold only
    /// constants, so code reads them as REXConst.RunContext.Revit and never needs an instance.
    /// </summary>
    internal static class REXConst
    {
        public struct Journaling
        {
            public const string ModuleName = "REXJournalingModuleName";
            public const string ModuleData = "REXJournalingModuleData";
        }
        public struct RegionalSettings
        {
            public const string Data_CommandDescription = "CommandDescription";
            public const string Data_CommandImage = "CommandImage";
        }

        /// <summary>
        /// Code that picks behaviour by run context compares a received string with these values,
        /// so the value, not the identifier, is what has to match.
        /// </summary>
        public struct RunContext
        {
            public const string Civil3D = "Civil3D";            // Civil
            public const string Inventor = "Inventor";          // Inventor
            // REX UI Operations
            public const string RCad = "RCad";                  // RCad

            public const string Robot = "Robot";                // STRUCTURAL ANALYSIS
            public const string Revit = "Revit";                // Revit
            public const string ESOP = "ESOP";                  // ESOP
            public const string CBS = "CBSPro";                 // Steel


            // Command line specific operations
            public const string OperationClear = "OperationClear";  // CLEAN
            public const string OperationUpdate = "OperationUpdate";  // FILE UPDATE
            public const string OperationEditTemplate = "OperationEditTemplate";  // PATTERN EDIT

            #region RCad
            /// <summary>
            /// The RCad* identifiers hold values with a different prefix, ASD, so a context string
            /// such as ASDModify is what matches RCadModify, and a text search for RCad will not
            /// find these values.
            /// </summary>
            public const string RCadCreate = "ASDCreate";       // RCad Create   
            public const string RCadModify = "ASDModify";       // RCad Modify   
            public const string RCadMcopy = "ASDMcopy";         // RCad MCopy   
            public const string RCadUpdate = "ASDUpdate";       // RCad Update   
            public const string RCadGenerate = "ASDGenerate";   // RCad Generate   
            public const string RCadFormwork = "ASDFormwork";   // RCad Formwork   
            public const string RCadCreate3d = "ASDCreate3d";   // RCad Create 3D   
            public const string RCadCreate3dShape = "ASDCreate3dShape";   // RCad Create 3D Shape   
            public const string RCadCreateShape = "ASDCreateShape";   // RCad Create Shape   
            #endregion

            #region REX Internal UI
            public const string QueryUserInterface = "UserInterface"; // REX EXTENSIONS   
            public const string QueryAPIInterface = "APIInterface";     // REX API
            #endregion
        }
        public const string REX_Name = "Extensions";
        public const string REX_NameInternal = "REX_Extensions";
        #region Extensions - Localization
        /// <summary>
        /// Default language given both as a number and as a culture name; the culture name is in
        /// the language-region form that CultureInfo accepts.
        /// </summary>
        public const long ENG_ResDefaultLanguage = 1L;
        public const string ENG_ResDefaultCulture = "en-US";
        #endregion
        #region Extensions - File Support
        /// <summary>
        /// Extensions are stored without a leading dot, so code that builds a file name or a filter
        /// from them has to add one.
        /// </summary>
        public const string REXFileExtensionName = "rxd";
        public const string REXFileExtensionNameTemp = "rxt";
        #endregion
        #region Extensions - Service
        /// <summary>
        /// The port is kept as a string and has to be parsed wherever a number is needed; a named
        /// mutex is visible system-wide, so separate processes opening this name share one lock.
        /// </summary>
        public const string SRV_ChannelPort = "9191";
        public const string SRV_MutexName = "REX.Service";
        #endregion
        #region Extensions - Registry
        /// <summary>
        /// Doubled backslashes are C# escapes in an ordinary string literal; each pair stores a
        /// single backslash.
        /// </summary>
        public const string ENG_RegKey = "SOFTWARE\\Autodesk";
        /// <summary>
        /// The same branch under Wow6432Node, where 64-bit Windows shows registry keys written by
        /// 32-bit programs; IsX64Architecture in REXVersionControl tells whether the current
        /// process is 64-bit.
        /// </summary>
        public const string ENG_RegKey64 = "SOFTWARE\\Wow6432Node\\Autodesk";
        /// <summary>
        /// From here down the values are single key or value names, not full paths.
        /// </summary>
        public const string ENG_RegKeyREX = "Extensions";
        public const string ENG_RegKeyValLang = "Language";
        public const string ENG_RegKeyCultureInfo = "CultureInfo";
        public const string ENG_RegKeyVersionName = "VersionName";
        public const string ENG_RegKeyVal = "Engine";
        public const string ENG_RegKeyVersion = "Version";
        public const string ENG_RegKeyValDir = "Directories";
        public const string ENG_RegKeyValContexts = "Contexts";
        public const string ENG_RegKeyValUserMod = "UserModules";
        public const string ENG_RegKeyValMod = "Modules";
        public const string ENG_RegKeyValDoc = "Documents";
        public const string ENG_RegKeyValRoot = "Root";
        public const string ENG_RegKeyValProducts = "Products";
        public const string ENG_RegKeyValFramework = "Framework";
        public const string ENG_RegKeyValExtensions = "Extensions";
        #endregion
        #region Extensions - Locations
        /// <summary>
        /// Folder names rather than paths; the Shared.* values carry a dot as part of the folder
        /// name.
        /// </summary>
        public const string ENG_LocConfiguration = "Configuration";
        public const string ENG_LocAssemblyCache = "AssemblyCache";
        public const string ENG_LocAssemblies = "Assemblies";
        public const string ENG_LocFoundation = "Foundation";
        public const string ENG_LocComponents = "Components";
        public const string ENG_LocInterop = "Interop";
        public const string ENG_LocModulesShared = "Shared";
        public const string ENG_LocModulesSharedASD = "Shared.ASD";
        public const string ENG_LocModulesSharedRobot = "Shared.Robot";
        public const string ENG_LocModulesSharedRevit = "Shared.Revit";
        /// <summary>
        /// These two are relative, two-level paths, so joining them under another folder yields a
        /// nested directory.
        /// </summary>
        public const string ENG_UserLocationBase = "Autodesk\\REX";
        public const string ENG_UserLocationModules = "Autodesk\\Extensions";
        #endregion
        #region Extensions - File Names
        /// <summary>
        /// The first three are complete file names with extensions; ENG_FileUnitsPrefix is only a
        /// prefix and has no extension.
        /// </summary>
        public const string ENG_FileModulesConfiguration = "REX.xml";
        public const string ENG_FileSettings = "settings.xml";
        public const string ENG_FilePreferences = "preferences.xml";
        public const string ENG_FileUnitsPrefix = "units";
        #endregion
        #region GUIDs & Others
        /// <summary>
        /// Identifiers stored as braced GUID strings; Guid.Parse accepts this braced form wherever
        /// a Guid value is needed.
        /// </summary>
        public const string AREX_Application = "{682E6CE1-633D-4842-8EE4-EBCA0CEEEF44}";
        public const string AREX_Application_2015 = "{BAB78A1C-56DF-430E-A3EF-E31C887F175E}";
        #endregion
        #region Extensions - Interface Names
        /// <summary>
        /// Several values here equal RunContext values, such as REX_RobotName and RunContext.Robot,
        /// or REX_CBSProName and RunContext.CBS, while REX_ASDName has no RunContext value that
        /// equals it.
        /// </summary>
        public const string REX_RevitName = "Revit";
        public const string REX_RevitSubNameStructure = "Structure";
        public const string REX_RevitSubNameArchitecture = "Architecture";
        public const string REX_RevitSubNameMEP = "MEP";
        public const string REX_RevitSubNameOneBox = "";
        public const string REX_ESOPName = "ESOP";
        public const string REX_RCadName = "RCad";
        public const string REX_ASDName = "ASD";
        public const string REX_RobotName = "Robot";
        public const string REX_CBSProName = "CBSPro";
        public const string REX_Civil3DName = "Civil3D";
        public const string REX_InventorName = "Inventor";
        #endregion
        #region Extensions - Product Data
        /// <summary>
        /// product.xml is a file name; the values after it are key strings, and several differ from
        /// their identifiers, for example REX_ProductResAbout holds REX_AboutBitmap.
        /// </summary>
        public const string ENG_ProductXML = "product.xml";
        public const string REX_ProductTrademarksFile = "REX_ProductTrademarksFile";
        public const string REX_ProductResIcon = "REX_Icon";
        public const string REX_ProductDataSubscriptionIcon = "SubscriptionIcon";
        public const string REX_ProductAboutHTML = "REX_ProductAboutHTML";
        public const string REX_ProductSupportAbout = "REX_ProductSupportAbout";
        public const string REX_ProductResAbout = "REX_AboutBitmap";
        public const string REX_ProductDataName = "REX_ProductName";
        public const string REX_ProductDataSubName = "REX_ProductSubName";
        public const string REX_ProductDataSubNameDefault = "REX_ProductSubNameDefault";
        public const string REX_ProductDataURL = "REX_URL";
        public const string REX_ProductDataFeedbackURL = "REX_FeedbackURL";
        public const string REX_ProductDataURLDesc = "REX_URLDescription";
        public const string REX_ProductRefObject = "REX_ProductObject";
        public const string REX_Options = "REX_Options";
        /// <summary>
        /// Unlike the other keys here this value is all lower case, and under the default
        /// case-sensitive string comparison it matches only this exact spelling.
        /// </summary>
        public const string REX_Options_Subscription = "subscription";
        public const string REX_Language = "REX_Language";
        public const string REX_AdditionalVersionName = "REX_AdditionalVersionName";
        public const string REX_Bitmap_About = "REX_Bitmap_About";
        public const string REX_ProductDataBitmap_16 = "REX_Bitmap_16";
        public const string REX_ProductDataBitmap_32 = "REX_Bitmap_32";
        #endregion
        #region  Extensions - Runtime 
        public const string REX_LevelsRefresh = "REFRESH";
        public const string REX_ManagerCommand_Hide = "ManagerCommand_Hide";

        public const string REX_ParametersName = "Extensions.Parameters";

        public const string ENG_SystemRefParent = "REX_Parent";  // selection for handle
        public const string ENG_SystemRefParentCurrent = "REX_ParentCurrent";  // the current instance to handle
        public const string ENG_SystemRefRunContext = "REX_RunContext";  // select the run context
        public const string ENG_SystemRefVerifySelection = "REX_VerifySelection";  // selection for verify
        public const string ENG_SystemRefNoUI = "REX_NoUI";
        public const string ENG_SystemRefTemplatePath = "REX_TemplatePath"; 
        public const string ENG_SystemNoMessageForOverwrite = "REX_NoMessageForOverwrite";
        public const string REX_ProductVersion = "ProductVersion";
        #endregion
        #region Extensions - Objects and Data
        /// <summary>
        /// Not every value in this region is an identifier-style key: REX_Civil3DWorkspace contains
        /// a space and the two REX_RCadDataBaseBar* values are file names.
        /// </summary>
        public const string REX_RevitObjectElements = "Elements";
        public const string REX_RevitObjectCommandData = "ExternalCommandData";
        public const string REX_RevitDataMessage = "Message";
        public const string REX_RevitObjectUpdaterData = "UpdaterData";

        public const string REX_Civil3DObject = "Civil3DApplication";
        public const string REX_Civil3DACadObject = "Civil3DACadApplication";
        public const string REX_Civil3DWorkspace = "Civil 3D";
        public const string REX_RCadObject = "RCad";
        public const string REX_RCadACadObject = "RCadACad";
        public const string REX_RCadRootObject = "RCadRoot";
        public const string REX_RCadDataBaseBar = "bar_rex.mdb";
        public const string REX_RCadDataBaseBarImperial = "bar_rex_imperial.mdb";
        public const string REX_RobotApplicationObject = "RobotApplication";
        public const string REX_RobotRnfProjectObject = "RobotRnfProjectObject";
        public const string REX_InventorApplicationObject = "InventorApplication";

        public const string REX_RootObject = "RootObject";

        /// <summary>
        /// The mode strings share the RCT: prefix followed by an upper-case tag; the two
        /// fixed-dimension values form an on and off pair.
        /// </summary>
        public const string RCT_Geom_Mode = "RCT:GEOM";
        public const string RCT_Reinf_Mode = "RCT:REINF";
        public const string RCT_Geom_Dim_Fixed_Enabled = "RCT:FIXED_ON";
        public const string RCT_Geom_Dim_Fixed_Disabled = "RCT:FIXED_OFF";
        #endregion
        #region Extensions - Resource Names
        public const string ENG_ResModuleDescription = "REX_ModuleDescription";
        public const string ENG_ResVersionInfo = "REX_VersionInfo";
        public const string REX_InteractiveCommandQuery = "REX_InteractiveCommandQuery";
        public const string REX_InteractiveCommandCall = "REX_InteractiveCommandCall";
        #endregion
        #region Extensions - Units
        public const string ENG_UnitDataId = "Id";
        public const string ENG_UnitDataIdInterface = "IdInterface";
        public const string ENG_UnitData = "Data";
        public const string ENG_UnitDataSuffix = "Suffix";
        public const string ENG_Units = "Units";
        public const string ENG_InterfaceUnits = "InterfaceUnits";
        #endregion
        #region Extensions constants that can be overriden by product.xml
        /// <summary>
        /// Unlike the constants above, these are properties evaluated on every read, each going to
        /// REXVersionControl, which initializes the framework configuration first; they therefore
        /// cannot be used where C# requires a constant, such as switch labels or attribute
        /// arguments.
        /// </summary>
        public static string ENG_DedicatedCompatibileVersionName { get { return REXVersionControl.ENG_DedicatedCompatibileVersionName; } }
        public static string ENG_DedicatedVersionName { get {return REXVersionControl.ENG_DedicatedVersionName; } }
        /// <summary>
        /// When the configuration has no Civil3D entry or that entry's Platform is empty, a fixed
        /// ProgID string is returned; otherwise the entry's ProgId is returned.
        /// </summary>
        public static string REX_Civil3DProgIdApp { get { Autodesk.REX.Framework.REXConfigurationProduct p = REXVersionControl.GetConfigurationProduct(Autodesk.REX.Framework.REXInterfaceType.Civil3D); if (p == null || string.IsNullOrEmpty(p.Platform)) return "AeccXUiLand.AeccApplication.8.0"; return p.ProgId; } }
        public static string REX_RCadConnection { get { return REXVersionControl.REX_RCadConnection; } }
        #endregion
    }
}
