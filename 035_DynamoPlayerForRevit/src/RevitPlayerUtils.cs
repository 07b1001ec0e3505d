/*
 * Helpers for a Dynamo player hosted in Revit. One method finds the package loader among the
 * Dynamo model's extensions. Another loads packages and custom node definitions from the
 * "Packages" and "Definitions" subfolders of a dependency folder, and calls the first method to
 * get its loader. Two independent methods set language and country codes from Revit's UI language
 * through ref parameters; they differ in the country code style and in how English variants are
 * mapped.
 */
using System;
using System.IO;
using System.Linq;
using Dynamo.Applications;
using Dynamo.Configuration;
using Dynamo.Interfaces;
using Dynamo.PackageManager;
using DynamoPlayerForRevit;

namespace DynamoPlayerForRevit
{
    public class RevitPlayerUtils
    {
        /// <summary>
        /// Searches the package manager extension and returns the associated package loader.
        /// </summary>
        public static PackageLoader GetPackageLoader(Dynamo.Models.DynamoModel model)
        {
            // OfType is lazy. The 'as' cast reuses the sequence if it is already an array, and
            // otherwise ToArray materializes it so that Any and First do not enumerate the
            // extensions twice.
            var packageManager = model.ExtensionManager.Extensions.OfType<PackageManagerExtension>();
            var packageManagerExtensions = packageManager as PackageManagerExtension[] ?? packageManager.ToArray();

            // If several package manager extensions are registered, the first one found supplies
            // the loader; if none is registered, null is returned.
            if (packageManagerExtensions.Any())
            {
                return packageManagerExtensions.First().PackageLoader;
            }

            return null;
        }

        /// <summary>
        /// Loads package nodes and custom node definitions only from the playerdependency folder.
        /// </summary>
        public static bool LoadDependencies(Dynamo.Models.DynamoModel model, string dependencyPath)
        {
            // The flag starts true, so the early exits (no model, wrong model state, or no path)
            // all report success. Only an exception thrown in one of the two loading stages below
            // turns it false.
            bool packageLoadSuccess = true;

            // Loading only proceeds while the Revit Dynamo model is started without UI. The state
            // is read from the static DynamoRevit.RevitDynamoModel, not from the model argument.
            if (model == null || DynamoRevit.RevitDynamoModel.State != Dynamo.Models.DynamoModel.DynamoModelState.StartedUIless)
            {
                return packageLoadSuccess;
            }

            if (string.IsNullOrEmpty(dependencyPath))
            {
                return packageLoadSuccess;
            }

            // Each stage has its own try block, so an exception while loading packages does not
            // stop the Definitions stage. Any exception is discarded, and only the false result
            // reports it.
            try
            {
                Dynamo.Logging.LogMessage.Error("Loading dependencies");
                var packageLoader = GetPackageLoader(model);
                // For example, a dependencyPath of C:\dep gives C:\dep\Packages. If that folder
                // does not exist, this whole stage is skipped without any error.
                var dependenciesDir = Path.Combine(dependencyPath, "Packages");
                if (Directory.Exists(dependenciesDir))
                {
                    var customPackageFolders = new[] { dependenciesDir };
                    // A fresh PreferenceSettings instance is built, so the parameters passed to
                    // LoadAll carry this dependency folder as their only custom package folder.
                    var preferences = new PreferenceSettings();
                    foreach(var folder in customPackageFolders) preferences.CustomPackageFolders.Add(folder);

                    var loadPackageParams = new LoadPackageParams
                    {
                        Preferences = preferences
                    };
                    // Only the direct children of the Packages folder are listed here, and each
                    // one is handed to the loader as a package directory to scan.
                    var packageDirectories = Directory.EnumerateDirectories(dependenciesDir, "*", SearchOption.TopDirectoryOnly);

                    foreach (var dir in packageDirectories)
                    {
                        packageLoader.ScanPackageDirectory(dir);
                    }

                    // This loop walks the same single-folder list built above. It registers custom
                    // nodes found in that folder as uninitialized, and it runs after scanning but
                    // before LoadAll.
                    foreach (var path in loadPackageParams.Preferences.CustomPackageFolders)
                    {
                        model.CustomNodeManager.AddUninitializedCustomNodesInPath(path, false, false);
                    }
                    // Packages must be scanned before LoadAll is called with the parameters
                    // holding the dependency-only preferences.
                    packageLoader.LoadAll(loadPackageParams);
                }
            }
            catch (System.Exception)
            {
              packageLoadSuccess = false;
            }

            try
            {
                // For example, C:\dep gives C:\dep\Definitions. This folder is registered with the
                // second argument true, unlike the Packages folder above.
                var dependencyDefinitionsDir = Path.Combine(dependencyPath, "Definitions");
                if (Directory.Exists(dependencyDefinitionsDir))
                {
                    model.CustomNodeManager.AddUninitializedCustomNodesInPath(dependencyDefinitionsDir, true, false);
                }
            }
            catch (System.Exception)
            {
              packageLoadSuccess = false;
            }

            return packageLoadSuccess;
        }

        /// <summary>
        /// Sets a short language code and a three-letter country code. Chinese is told apart by
        /// script subtags (zh-Hans and zh-Hant). English_USA, and any language not listed, gives en
        /// and ENU.
        /// </summary>
        internal static void ConvertRevitLanguageToISOcodes_OldPlayer(Autodesk.Revit.UI.UIControlledApplication uiControlledApp, ref string lang, ref string country)
        {
            switch (uiControlledApp.ControlledApplication.Language)
            {
                case Autodesk.Revit.ApplicationServices.LanguageType.English_USA:
                    lang = "en";
                    country = "ENU";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.German:
                    lang = "de";
                    country = "DEU";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Spanish:
                    lang = "es";
                    country = "ESP";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.French:
                    lang = "fr";
                    country = "FRA";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Italian:
                    lang = "it";
                    country = "ITA";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Simplified:
                    lang = "zh-Hans";
                    country = "CHS";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Traditional:
                    lang = "zh-Hant";
                    country = "CHT";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Japanese:
                    lang = "ja";
                    country = "JPN";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Korean:
                    lang = "ko";
                    country = "KOR";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Russian:
                    lang = "ru";
                    country = "RUS";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Czech:
                    lang = "cs";
                    country = "CSY";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Polish:
                    lang = "pl";
                    country = "PLK";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Brazilian_Portuguese:
                    lang = "pt";
                    country = "PTB";
                    break;
                default:
                    lang = "en";
                    country = "ENU";
                    break;
            }
        }
        /// <summary>
        /// Public variant that uses two-letter country codes. Both Chinese variants share the
        /// language code "zh" and differ only by country: a Revit UI in Traditional Chinese gives
        /// "zh" and "TW" here, but "zh-Hant" and "CHT" in the method above.
        /// </summary>
        public static void ConvertRevitLanguageToISOcodes(Autodesk.Revit.UI.UIControlledApplication uiControlledApp, ref string lang, ref string country)
        {
            switch (uiControlledApp.ControlledApplication.Language)
            {
                case Autodesk.Revit.ApplicationServices.LanguageType.German:
                    lang = "de";
                    country = "DE";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Spanish:
                    lang = "es";
                    country = "ES";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.French:
                    lang = "fr";
                    country = "FR";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Italian:
                    lang = "it";
                    country = "IT";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Simplified:
                    lang = "zh";
                    country = "CN";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Traditional:
                    lang = "zh";
                    country = "TW";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Japanese:
                    lang = "ja";
                    country = "JP";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Korean:
                    lang = "ko";
                    country = "KR";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Russian:
                    lang = "ru";
                    country = "RU";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Czech:
                    lang = "cs";
                    country = "CZ";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Polish:
                    lang = "pl";
                    country = "PL";
                    break;
                case Autodesk.Revit.ApplicationServices.LanguageType.Brazilian_Portuguese:
                    lang = "pt";
                    country = "BR";
                    break;
                // English_GB is the only English variant with its own case, and it is absent from
                // the three-letter mapping above. There, it would fall to the default and give en
                // and ENU.
                case Autodesk.Revit.ApplicationServices.LanguageType.English_GB:
                    lang = "en";
                    country = "GB";
                    break;
                // English_USA has no case of its own here and lands in this default, as does every
                // language not listed above, giving en and US.
                default:
                    lang = "en";
                    country = "US";
                    break;
            }
        }
    }
}
