/*
 * Finds a family for a named component, loads it into the document if needed, and starts
 * interactive placement of its types. Place looks for an already loaded family first. Only when
 * there is none does it call LocateComponentFamilyFile, which searches the folders from
 * GetDataLibrarySearchLocations and then falls back to asking the user for a file. A null or empty
 * path from that search ends Place without changes; otherwise the family is loaded inside a
 * transaction and each placeable type is posted for placement.
 */
#region Namespaces

using RouteAnalysisUI.Properties;
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

#endregion // Namespaces
namespace RouteAnalysisUI.Commands
{
    internal class ComponentPlacer
    {
        /// <summary>
        /// Link shown in the footer of the missing-content dialog.
        /// </summary>
        private const string DownloadContentHelpURL =
        @"https://support.example/revit-products/where-to-find-revit-content-libraries-to-download.html?st=content";

        /// <summary>
        /// Returns without placing anything if the user declines or cancels the file search, or if
        /// loading yields no family.
        /// </summary>
        public static void Place(UIDocument uiDoc, string componentName, string componentPrompt, string transactionName)
        {
            Document doc = uiDoc.Document;

            // The resource key depends on the unit system: for a component name X, an imperial
            // document reads "StringXFamilyName" and any other reads "StringMetricXFamilyName".
            var unitPrefix = doc.DisplayUnitSystem == DisplayUnit.IMPERIAL ? "" : "Metric";
            var componentFamilyName = Resources.ResourceManager.GetString("String" + unitPrefix + componentName + "FamilyName");

            Family componentFamily = null;
            using (var collector = 
                new FilteredElementCollector(doc))
            {
                // Takes the first loaded family whose name matches the resource value exactly,
                // with case-sensitive ordinal comparison.
                componentFamily =
                    collector.OfClass(typeof(Family))
                    .Cast<Family>()
                    .FirstOrDefault(x => componentFamilyName.Equals(x.Name));
            }

            if (componentFamily == null)
            {
                string componentFamilyPathname = LocateComponentFamilyFile(doc, componentFamilyName, componentPrompt);
                if (String.IsNullOrEmpty(componentFamilyPathname))
                { return; }

                // Loading a family changes the document, so it must happen inside an open
                // transaction.
                using (Transaction transaction = new Transaction(doc, transactionName))
                {
                    transaction.Start();

                    // If loading fails and gives no family, the method returns before Commit, so
                    // the started transaction is disposed without being committed.
                    if (!doc.LoadFamily(componentFamilyPathname, out componentFamily) && componentFamily == null)
                    { return; }

                    transaction.Commit();
                }
            }

            // Every type of the family is offered; types the UI document cannot place are skipped
            // rather than failing the request.
            foreach (var familySymbolId in componentFamily.GetFamilySymbolIds())
            {
                var familySymbol = doc.GetElement(familySymbolId) as FamilySymbol;
                if (uiDoc.CanPlaceElementType(familySymbol))
                {
                    uiDoc.PostRequestForElementTypePlacement(familySymbol);
                }
            }
        }

        /// <summary>
        /// Returns the first matching ".rfa" file in the search folders, or a path picked by the
        /// user, or null when the user says No or cancels.
        /// </summary>
        protected static string LocateComponentFamilyFile(Document doc, string componentFamilyName, string componentPrompt)
        {
            const string familyExtension = ".rfa";
            string componentFamilyFileName = Path.ChangeExtension(componentFamilyName, familyExtension);

            foreach (var libSearchDir in GetDataLibrarySearchLocations(doc))
            {
                try
                {
                    // Searches subfolders recursively. Enumeration is lazy, so access errors
                    // surface during the next call, inside the try, and only skip this folder.
                    var files = Directory.EnumerateFiles(libSearchDir, componentFamilyFileName, SearchOption.AllDirectories);
                    var filePath = files.ElementAtOrDefault(0);
                    if (!String.IsNullOrEmpty(filePath))
                    {
                        return filePath;
                    }
                }
                catch (DirectoryNotFoundException)
                { }
                catch (System.Security.SecurityException)
                { }
                catch (UnauthorizedAccessException)
                { }
            }

            // If we get to this point the component family was not found in any of the data searched during the Enumeration above
            // so prompt the user about the missing file.

            string missingContentLibraryName = doc.DisplayUnitSystem == DisplayUnit.IMPERIAL ? Resources.StringRevitImperialLibrary : Resources.StringRevitMetricLibrary;

            // Yes is the default button; answering Yes leads to the file browser below.
            var dialog =
                new TaskDialog(Resources.StringRevit)
                {
                    TitleAutoPrefix = false,
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                    DefaultButton = TaskDialogResult.Yes,
                    MainInstruction = componentPrompt,
                    MainContent = string.Format(Resources.StringMissingContentAdditionalText, componentFamilyFileName, missingContentLibraryName),
                    FooterText = $"<a href=\"{DownloadContentHelpURL}\">{Resources.StringMissingContextHyperLink}</a>"
                };

            TaskDialogResult response = dialog.Show();

            if (response != TaskDialogResult.Yes)
            {
                return null;
            }

            // Each filter entry is a description and a pattern list separated by "|".
            var fileOpenDialog =
                new FileOpenDialog(
                    Resources.StringAllSupportedFamilyFiles + " (*.rfa, *.jalranix)|*.rfa;*.jalranix|" +
                    Resources.StringFamilyFiles + " (*.rfa)|*.rfa|" +
                    Resources.StringAutodeskExchangeFiles + " (*.jalranix)|*.jalranix"
                )
                {
                    DefaultFilterEntry = Resources.StringAllSupportedFamilyFiles + " (*.rfa, *.jalranix)|*.rfa;*.jalranix",
                    Title = Resources.StringLoadFamily
                };

            if (fileOpenDialog.Show() != ItemSelectionDialogResult.Confirmed)
            {
                return null;
            }

            // Converted to a plain path string, because Place passes it to LoadFamily.
            ModelPath modelPath = fileOpenDialog.GetSelectedModelPath();
            return ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
        }

        /// <summary>
        /// Configured library paths come first and the install's Data folder last, so a match in a
        /// library path wins.
        /// </summary>
        private static List<string> GetDataLibrarySearchLocations(Document doc)
        {
            var results = new List<string>();

            var libPaths = doc.Application.GetLibraryPaths();
            if (libPaths != null)
            {
                results.AddRange(libPaths.Values);
            }

            string folderOfMainProcess = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Resolves to the "Data" folder that sits next to the folder holding the running
            // executable.
            string dataFolderInsideRevitInstall = Path.GetFullPath(Path.Combine(folderOfMainProcess, "..", "Data"));
            results.Add(dataFolderInsideRevitInstall);

            return results;
        }
    }
}
