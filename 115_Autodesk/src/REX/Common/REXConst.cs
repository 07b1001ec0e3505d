/*
 * Collects string constants shared across the extensions engine: registry key and value names,
 * folder and file names, resource keys, host object keys, run-context tags and file-version text.
 * Most members are const and are inlined at each use site when compiled, so a change needs every
 * user rebuilt. The few static properties forward to REXVersionControl, which reads configuration
 * at call time, so their values can differ from run to run. Nested structs hold no data and only
 * group related constants under a qualified name.
 */
using System;

using Microsoft.Win32;
using Autodesk.REX.Framework;

namespace REX.Common
{
   #region REXConst declaration

   // Common REX consts
   internal static class REXConst
   {
      #region Common

      /// <summary>
      /// Forwards to REXVersionControl on each read, which initializes configuration and falls back
      /// to a built-in name when the configured one is empty.
      /// </summary>
      public static string ENG_DedicatedCompatibileVersionName
      {
         get { return REXVersionControl.ENG_DedicatedCompatibileVersionName; }
      }

      public static string ENG_DedicatedVersionName
      {
         get { return REXVersionControl.ENG_DedicatedVersionName; }
      }

      /// <summary>
      /// REX_Name also feeds ENG_UserLocationModules, so changing it moves that per-user path as
      /// well.
      /// </summary>
      public const string REX_Name = "Extensions";
      public const string REX_NameInternal = "REX_Extensions";

      /// <summary>
      /// Both extension names are stored without a leading dot.
      /// </summary>
      public const string REXFileExtensionName = "rxd";
      public const string REXFileExtensionNameTemp = "rxt";

      /// <summary>
      /// ENG_ResDefaultCulture is a culture name in the form CultureInfo accepts; it is kept
      /// separate from the numeric language value, and changing one does not change the other.
      /// </summary>
      public const long ENG_ResDefaultLanguage = 1;
      public const string ENG_ResDefaultCulture = "en-US";

      /// <summary>
      /// The channel port is held as a string, so code that needs a number has to parse it.
      /// </summary>
      public const string SRV_ChannelPort = "9191";
      public const string SRV_MutexName = @"REX.Service";

      /// <summary>
      /// Registry subkey paths relative to a hive; ENG_RegKey64 goes through Wow6432Node, the view
      /// 32-bit programs get on 64-bit Windows, and ENG_RegKeyREX is a bare subkey name with no
      /// separator.
      /// </summary>
      public const string ENG_RegKey     = @"SOFTWARE\Autodesk";
      public const string ENG_RegKey64   = @"SOFTWARE\Wow6432Node\Autodesk";
      public const string ENG_RegKeyREX  = @"Extensions"; 

      /// <summary>
      /// Registry value and subkey names; some share text with other constants, such as
      /// ENG_RegKeyValExtensions and REX_Name, but are separate members, so each can change alone.
      /// </summary>
      public const string ENG_RegKeyValLang = @"Language";
      public const string ENG_RegKeyCultureInfo = @"CultureInfo";
      public const string ENG_RegKeyVersionName = @"VersionName";
      public const string ENG_RegKeyVal = @"Engine";
      public const string ENG_RegKeyVersion = @"Version";
      public const string ENG_RegKeyValDir = @"Directories";
      public const string ENG_RegKeyValContexts = @"Contexts";
      public const string ENG_RegKeyValUserMod = @"UserModules";
      public const string ENG_RegKeyValMod = @"Modules";
      public const string ENG_RegKeyValDoc = @"Documents";
      public const string ENG_RegKeyValRoot = @"Root";
      public const string ENG_RegKeyValProducts = @"Products";
      public const string ENG_RegKeyValFramework = @"Framework";
      public const string ENG_RegKeyValExtensions = @"Extensions";

      /// <summary>
      /// Single folder names with no path separators.
      /// </summary>
      public const string ENG_LocConfiguration  = @"Configuration";
      public const string ENG_LocAssemblyCache  = @"AssemblyCache";
      public const string ENG_LocAssemblies     = @"Assemblies";
      public const string ENG_LocFoundation     = @"Foundation";
      public const string ENG_LocComponents     = @"Components";
      public const string ENG_LocInterop        = @"Interop";
      public const string ENG_LocModulesShared  = @"Shared";
      public const string ENG_LocModulesSharedASD   = @"Shared.ASD";
      public const string ENG_LocModulesSharedRobot = @"Shared.Robot";
      public const string ENG_LocModulesSharedRevit = @"Shared.Revit";

      /// <summary>
      /// Each joins two folder names with a backslash into a relative path; the second ends with
      /// REX_Name, so the pair can differ only in the last segment.
      /// </summary>
      public const string ENG_UserLocationBase    = @"Autodesk" + @"\" + @"REX";
      public const string ENG_UserLocationModules = @"Autodesk" + @"\" + REX_Name;

      /// <summary>
      /// Every name here includes its extension except ENG_FileUnitsPrefix, which is only the start
      /// of a file name.
      /// </summary>
      public const string ENG_FileModulesConfiguration  = @"REX.xml";
      public const string ENG_FileSettings              = @"settings.xml";
      public const string ENG_FilePreferences           = @"preferences.xml";
      public const string ENG_FileUnitsPrefix           = @"units";

      /// <summary>
      /// Two braced GUID strings kept as text rather than Guid values; Guid.Parse accepts this
      /// braced form when a Guid is needed.
      /// </summary>
      public const string AREX_Application = "{682E6CE1-633D-4842-8EE4-EBCA0CEEEF44}";
      public const string AREX_Application_2015 = "{BAB78A1C-56DF-430E-A3EF-E31C887F175E}";

      public const string REX_RevitName = "Revit";

      public const string REX_RevitSubNameStructure = "Structure";
      public const string REX_RevitSubNameArchitecture = "Architecture";
      public const string REX_RevitSubNameMEP = "MEP";
      public const string REX_RevitSubNameOneBox = "";

      /// <summary>
      /// These host names use a different case from the lower-case strings in AppNames and the
      /// RunContext values, so a name from one set cannot be assumed to match another, for example
      /// RCad here against rcad there.
      /// </summary>
      public const string REX_ESOPName  = "ESOP";
      public const string REX_RCadName  = "RCad";
      public const string REX_ASDName   = "ASD";
      public const string REX_RobotName = "Robot";
      public const string REX_CBSProName = "CBSPro";
      public const string REX_Civil3DName = "Civil3D";
      public const string REX_InventorName = "Inventor";

      public const string ENG_ProductXML = "product.xml";

      /// <summary>
      /// For these resource and data keys the runtime value is the text, not the member name, and
      /// the two can differ; for example REX_ProductResAbout holds REX_AboutBitmap.
      /// </summary>
      public const string REX_ProductTrademarksFile     = "REX_ProductTrademarksFile";
      /// <summary>
      /// Looked up through the product configuration on every read, with a fixed ProgID string as
      /// the fallback when there is no civil3d product entry.
      /// </summary>
      public static string REX_Civil3DProgIdApp
      {
         get 
         {
            REXConfigurationProduct product = REXVersionControl.GetConfigurationProduct(REXInterfaceType.civil3d);
            return (product == null || String.IsNullOrEmpty(product.Platform)) ? "AeccXUiLand.AeccApplication.8.0" : product.ProgId;
         }
      }

      /// <summary>
      /// Forwards to REXVersionControl on every read; its fallback rules live there.
      /// </summary>
      public static string REX_RCadConnection
      {
         get 
         {
            return REXVersionControl.REX_RCadConnection;
         }
      }

      public const string REX_ProductResIcon               = "REX_Icon";
      public const string REX_ProductDataSubscriptionIcon  = "SubscriptionIcon";
      public const string REX_ProductAboutHTML             = "REX_ProductAboutHTML";
      public const string REX_ProductSupportAbout          = "REX_ProductSupportAbout";
      public const string REX_ProductResAbout              = "REX_AboutBitmap";
      public const string REX_ProductDataName              = "REX_ProductName";
      public const string REX_ProductDataSubName           = "REX_ProductSubName";
      public const string REX_ProductDataSubNameDefault    = "REX_ProductSubNameDefault";
      public const string REX_ProductDataURL               = "REX_URL";
      public const string REX_ProductDataFeedbackURL       = "REX_FeedbackURL";
      public const string REX_ProductDataURLDesc           = "REX_URLDescription";
      public const string REX_ProductRefObject             = "REX_ProductObject";
      public const string REX_Options                      = "REX_Options";
      public const string REX_Options_Subscription         = "subscription";
      public const string REX_Language                     = "REX_Language";
      public const string REX_AdditionalVersionName        = "REX_AdditionalVersionName";

      public const string REX_Bitmap_About       = "REX_Bitmap_About";
      public const string REX_ProductDataBitmap_16      = "REX_Bitmap_16";
      public const string REX_ProductDataBitmap_32      = "REX_Bitmap_32";

      public const string REX_LevelsRefresh     = "REFRESH";

      public const string REX_ManagerCommand_Hide = "ManagerCommand_Hide";

      public const string REX_ParametersName                = "Extensions.Parameters";

      public const string ENG_SystemRefParent               = "REX_Parent";
      public const string ENG_SystemRefParentCurrent        = "REX_ParentCurrent";
      public const string ENG_SystemRefRunContext           = "REX_RunContext";
      public const string ENG_SystemRefVerifySelection      = "REX_VerifySelection";
      public const string ENG_SystemRefNoUI                 = "REX_NoUI";
      public const string ENG_SystemRefTemplatePath         = "REX_TemplatePath";
      public const string ENG_SystemNoMessageForOverwrite   = "REX_NoMessageForOverwrite";

      public const string REX_ProductVersion                = "ProductVersion";
      
      public const string REX_RevitObjectElements           = "Elements";
      public const string REX_RevitObjectCommandData        = "ExternalCommandData";
      public const string REX_RevitDataMessage              = "Message";
      public const string REX_RevitObjectUpdaterData        = "UpdaterData";

      public const string REX_Civil3DObject                 = "Civil3DApplication";
      public const string REX_Civil3DACadObject             = "Civil3DACadApplication";
      public const string REX_Civil3DWorkspace              = "Civil 3D";

      public const string REX_RCadObject                    = "RCad";
      public const string REX_RCadACadObject                = "RCadACad";
      public const string REX_RCadRootObject                = "RCadRoot";

      /// <summary>
      /// Two bar database file names, the second for the imperial variant.
      /// </summary>
      public const string REX_RCadDataBaseBar               = "bar_rex.mdb";
      public const string REX_RCadDataBaseBarImperial       = "bar_rex_imperial.mdb";

      public const string REX_RobotApplicationObject        = "RobotApplication";
      public const string REX_RobotRnfProjectObject         = "RobotRnfProjectObject";

      public const string REX_InventorApplicationObject     = "InventorApplication";

      public const string REX_RootObject                    = "RootObject";

      /// <summary>
      /// Each RCT value is the RCT: prefix followed by an upper-case mode token.
      /// </summary>
      public const string RCT_Geom_Mode                     = "RCT:GEOM";
      public const string RCT_Reinf_Mode                    = "RCT:REINF";
      public const string RCT_Geom_Dim_Fixed_Enabled        = "RCT:FIXED_ON";
      public const string RCT_Geom_Dim_Fixed_Disabled       = "RCT:FIXED_OFF";

      public const string ENG_ResModuleDescription = "REX_ModuleDescription";
      public const string ENG_ResVersionInfo = "REX_VersionInfo";

      public const string REX_InteractiveCommandQuery = "REX_InteractiveCommandQuery";
      public const string REX_InteractiveCommandCall  = "REX_InteractiveCommandCall";

      public const string ENG_UnitDataId           = "Id";
      public const string ENG_UnitDataIdInterface  = "IdInterface";
      public const string ENG_UnitData             = "Data";
      public const string ENG_UnitDataSuffix       = "Suffix";
      public const string ENG_Units                = "Units";
      public const string ENG_InterfaceUnits       = "InterfaceUnits";

      #endregion Common

      #region Sub classes

      /// <summary>
      /// Nested structs carry only consts, so they act as name groups referenced as, for example,
      /// REXConst.Journaling.ModuleName; creating an instance yields an empty value.
      /// </summary>
      public struct Journaling
      {
         public const String ModuleName      = "REXJournalingModuleName";
         public const String ModuleData      = "REXJournalingModuleData";
      }

      public struct RunContext
      {
         public const String Civil3D       = "Civil3D";
         public const String Inventor      = "Inventor";
         public const String RCad          = "RCad";
         public const String Robot         = "Robot";
         public const String Revit         = "Revit";
         public const String ESOP          = "ESOP";
         public const String CBS           = "CBSPro";
         public const String OperationClear = "OperationClear";
         public const String OperationUpdate = "OperationUpdate";
         public const String OperationEditTemplate = "OperationEditTemplate";
         /// <summary>
         /// The RCad* member names map to values that begin with ASD, so code matching a context
         /// string must use the value text, not the member name.
         /// </summary>
         public const String RCadCreate   = "ASDCreate";
         public const String RCadModify   = "ASDModify";
         public const String RCadMcopy    = "ASDMcopy";
         public const String RCadUpdate   = "ASDUpdate";
         public const String RCadGenerate = "ASDGenerate";
         public const String RCadFormwork = "ASDFormwork";
         public const String RCadCreate3d = "ASDCreate3d";
         public const String RCadCreate3dShape = "ASDCreate3dShape";
         public const String RCadCreateShape   = "ASDCreateShape";

         /// <summary>
         /// The Query values are plain words without a host or operation prefix, unlike the other
         /// RunContext values.
         /// </summary>
         public const String QueryUserInterface = "UserInterface";
         public const String QueryAPIInterface  = "APIInterface";
      }

      public struct RegionalSettings
      {
         public const String Data_CommandDescription  = "CommandDescription";
         public const String Data_CommandImage        = "CommandImage";
      }

      #endregion Sub classes
   }

   // File properties Class
   internal class REXFileProperties
   {
      /// <summary>
      /// Major, Minor, Patch and Compilation appear again, joined by dots, in Version, which is a
      /// separate literal; a change to one part must be repeated there by hand.
      /// </summary>
      public const String Major = "2023";
      public const String Minor = "0";
      public const String Patch = "0";
      public const String Compilation = "4950";
      public const String Version = "2023.0.0.4950";
      public const String Company = "Autodesk, Inc.";
      public const String Copyright = "© 2020 Autodesk, Inc. All rights reserved.";
      public const String Trademark = "Autodesk, Inc.";
   }
   // File properties - END

   #endregion REXConst declaration
}
