using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.IO;

namespace AXMImporterWrapper
{
    /// <summary>
    /// Reloads supported-category families from the FormItFamilyReference path saved on their
    /// types, swaps in new instances and records per-file results in a text report.
    /// </summary>
    public class FamilyReloader
    {
        //Store result
        private ResultLog ResLog { get; set; }
        private HashSet<Family> EditedFamilies;

        /// <summary>
        /// Searches subfolders recursively and returns the first exact name match;
        /// Directory.GetFiles throws if baseDirectory does not exist.
        /// </summary>
        private bool FindFileInDirectory(string baseDirectory, string fileNameWithExtension, ref string fullFilePath)
        {
            string[] filesInDirectory = Directory.GetFiles(baseDirectory, fileNameWithExtension, SearchOption.AllDirectories);
            foreach (string file in filesInDirectory)
            {
                // Even if only one file found, exit because the first one should be fine
                string checkFileName = Path.GetFileName(file);
                if (checkFileName == fileNameWithExtension)
                {
                    // Found the file - get the full path name
                    fullFilePath = file;
                    return true;
                }
            }

            // This means file not found
            return false;
        }

        public FamilyReloader()
        {
            ResLog = new ResultLog(Path.GetTempPath());
            EditedFamilies = new HashSet<Family>();
        }

        /// <summary>
        /// Returns true only if no family failed or went missing; the report is written even when
        /// it fails.
        /// </summary>
        public bool SaveAndGetResult(out string logPath)
        {
            ResLog.Save();
            logPath = ResLog.getPath();
            return !ResLog.hasFailure();
        }

        //Reload all reloadable families in the doc
        public void Reload(Document doc, string basePath, bool forceReload)
        {
            var existingFamilies = new Dictionary<string, Family>();

            //Collect ids to delete at the end
            LinkedList<ElementId> idsToDelete = new LinkedList<ElementId>();

            // Get all non-unloadable families
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter filter1 = new ElementClassFilter(typeof(Family));
            var families = collector.WherePasses(filter1).ToElements();
            var categoryNameFamilyId = new Dictionary<string, ElementId>();
            var existingFamilyReferenceLocation = new List<ElementId>();

            //Loop over supported family categories, put them in a dict keyed on its family name, collect its ID
            foreach (Family f in families)
            {
                //Check the category first
                if (f.FamilyCategory != null
                    && FamilyCategoryHelper.IsCategorySupported(f.FamilyCategory.BuiltInCategory))
                {
                    // Keyed by family name, so a later family with the same name replaces the
                    // earlier entry.
                    categoryNameFamilyId[f.Name] = f.Id;
                }
            }
            
            //Get the parameter: FormItFamilyReference
            foreach (var cmpFamilyId in categoryNameFamilyId.Values)
            {
                Family f = doc.GetElement(cmpFamilyId) as Family;
                if (f != null)
                {
                    ISet<ElementId> familySymbolIds = f.GetFamilySymbolIds();

                    //Get a family symbol out of each one, get the required parameters
                    // Find all family symbols from family, get the value of the parameter, FormItFamilyReference
                    foreach (ElementId cmpSymbolId in familySymbolIds)
                    {
                        // Get the family types
                        FamilySymbol existingFamSymbol = doc.GetElement(cmpSymbolId) as FamilySymbol;

                        // The type is assumed non-null; a non-FamilySymbol element here would
                        // throw outside any try.
                        if (existingFamSymbol.ParametersMap.Contains("FormItFamilyReference"))
                        {
                            Parameter existingParam1 = existingFamSymbol.ParametersMap["FormItFamilyReference"];
                            string existingParamValue1 = existingParam1.AsString();

                            //As all existing families might not contain FormItFamilyReference, it was not checked above.
                            //So if empty id returned, continue to check for the next
                            if (string.IsNullOrEmpty(existingParamValue1))
                            {
                                continue;
                            }

                            Family family = null;
                            // Caches families loaded from a file so types sharing a reference do
                            // not load the same file twice.
                            if (existingFamilies.ContainsKey(existingParamValue1))
                            {
                                family = existingFamilies[existingParamValue1];
                            }
                            else
                            {
                                using (Transaction t = new Transaction(doc))
                                {
                                    try
                                    {
                                        string familyName = Path.GetFileNameWithoutExtension(existingParamValue1);
                                        // A family already in the document under the reference's
                                        // file name is reused without loading, and the transaction
                                        // is never started.
                                        if (categoryNameFamilyId.ContainsKey(familyName))
                                        {
                                            family = doc.GetElement(categoryNameFamilyId[familyName]) as Family;
                                        }

                                        // Non-existing family - load
                                        if (family == null)
                                        {
                                            t.Start(AXMImporterResources.TransactionLoadFamily);

                                            // Attempt to load the family at the given path
                                            // FamilyPathNew was saved as a relative path to FamilyPath, prepend the full-path
                                            // to SaveFolderPath
                                            string filePath = Path.Combine(basePath, existingParamValue1);

                                            // if the file is not found at the specified path, try finding in any other location
                                            if (!File.Exists(filePath))
                                            {
                                                string fullFilePath = string.Empty;
                                                if (FindFileInDirectory(basePath, Path.GetFileName(existingParamValue1), ref fullFilePath))
                                                {
                                                    filePath = fullFilePath;
                                                }
                                            }

                                            // Check file exists - maybe it was moved
                                            if (File.Exists(filePath))
                                            {
                                                // Load the family
                                                doc.LoadFamily(filePath, new FamilyLoadOption(), out family);
                                                t.Commit();
                                                existingFamilies[existingParamValue1] = family;
                                            }
                                            else
                                            {
                                                ResLog.AddFile(existingParamValue1, ResultLog.ResultLogType.FileNotFound);
                                                t.RollBack();
                                            }
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                        ResLog.AddFile(existingParamValue1, ResultLog.ResultLogType.ReloadFailed);
                                        t.RollBack();
                                        continue;
                                    }
                                }
                            }

                            // Collect all the new family symbols
                            Dictionary<string, FamilySymbol> newFamilySymbols = new Dictionary<string, FamilySymbol>();
                            if (family != null)
                            {
                                ISet<ElementId> newFamilySymbolIds = family.GetFamilySymbolIds();
                                foreach (ElementId symbolId in newFamilySymbolIds)
                                {
                                    FamilySymbol symbol = doc.GetElement(symbolId) as FamilySymbol;
                                    // Add throws on duplicate type names; this is outside the try
                                    // and would abort Reload.
                                    newFamilySymbols.Add(symbol.Name, symbol);
                                }
                            }

                            bool success = true;
                            try
                            {
                                // Get the family type from existing family instance
                                existingParam1 = existingFamSymbol.ParametersMap["FormItFamilyType"];
                                string existingParamValue2 = existingParam1.AsString();

                                // Find the matching new family type
                                FamilySymbol newFamilySymbol = newFamilySymbols[existingParamValue2];

                                // find existing family instance
                                FamilyInstanceFilter instanceFilter =
                                    new FamilyInstanceFilter(doc, existingFamSymbol.Id);
                                FilteredElementCollector instanceCollector =
                                    new FilteredElementCollector(doc).WherePasses(instanceFilter);

                                foreach (FamilyInstance existingInstance in instanceCollector)
                                {
                                    //If a model explorer initial placed content (the element is placed on 
                                    // WSM initialization), id the reload is caused by switching unit, we
                                    // should not remove it and place it again.
                                    success = true;
                                    bool bToRemove = true;

                                    // Sometimes force regenerating existing family instance, no matter the unite is changed or not
                                    if (!forceReload)
                                    {
                                        IList<Parameter> existingParam2 = existingInstance.GetParameters(RevitHelper.GetScaledOrRotatedParameterName());
                                        if (existingParam2.Count > 0)
                                        {
                                            // Without forceReload, instances whose
                                            // scaled-or-rotated flag is nonzero are kept as they
                                            // are; instances without the parameter are replaced.
                                            bToRemove = (existingParam2[0].AsInteger() == 0);
                                        }
                                    }

                                    if (bToRemove)
                                    {
                                        Transform t = existingInstance.GetTransform();
                                        Level existingLevel = null;
                                        //use the level at zero elevation if the instance is at zero
                                        if (!MathUtils.almostZero(t.Origin.Z))
                                        {
                                            RevitAPIUtils.createLevelIfNotExist(doc, t.Origin.Z, out existingLevel);

                                        }
                                        else
                                        {
                                            RevitAPIUtils.createLevelIfNotExist(doc, 0.0, out existingLevel);
                                        }
                                        if (existingLevel != null)
                                        {
                                            // Create new family instance
                                            FamilyInstance newFamilyInstance = null;
                                            using (Transaction t1 = new Transaction(doc))
                                            {
                                                t1.Start(AXMImporterResources.TransactionCreateFamilyInstance);
                                                newFamilyInstance = RevitAPIUtils.CreateFamilyInstance(doc,
                                                    newFamilySymbol,
                                                    existingLevel,
                                                    XYZ.Zero);
                                                if (newFamilyInstance == null)
                                                {
                                                    success = false;
                                                    t1.RollBack();
                                                }
                                                else
                                                {
                                                    t1.Commit();
                                                }
                                            }

                                            // Place in correct location
                                            if (success == true)
                                            {
                                                using (Transaction t2 = new Transaction(doc))
                                                {
                                                    t2.Start(AXMImporterResources.TransactionMoveFamilyInstance);
                                                    // The new instance is placed on the level at the old
                                                    // elevation, so Z is cleared before moving to avoid
                                                    // adding the height twice.
                                                    t.Origin = new XYZ(t.Origin.X, t.Origin.Y, 0);
                                                    if (RevitAPIUtils.MoveFamilyInstance(newFamilyInstance, t))
                                                    {
                                                        t2.Commit();
                                                        // Old instances are only deleted after every family
                                                        // is processed, so a failed placement keeps the
                                                        // original in the model.
                                                        idsToDelete.AddFirst(existingInstance.Id);
                                                    } else
                                                    {
                                                        success = false;
                                                        t2.RollBack();
                                                    }
                                                }                                             
                                            }
                                        }
                                    }
                                } // end of for loop
                                
                            } catch (System.Exception)
                            {
                                success = false;
                            }
                            
                            // One entry per type; success reflects only the last instance
                            // processed because it is reset for each instance.
                            ResLog.AddFile(existingParamValue1, success ? ResultLog.ResultLogType.ReloadSuccess : ResultLog.ResultLogType.ReloadFailed);
                        } // end of if (existingParam)
                    } // end of foreach
                } // end of if family found
            } // end of foreach

            // Clean up the existing model in the end when all "new" familes are settled in their placement
            foreach (ElementId id in idsToDelete)
            {
                using (Transaction t = new Transaction(doc))
                {
                    // Each delete has its own transaction so one failure does not stop the others
                    // from being deleted.
                    try {
                        t.Start(AXMImporterResources.TransactionDeleteFamilyInstance);
                        doc.Delete(id);
                        t.Commit();
                    } catch (System.Exception)
                    {
                        t.RollBack();
                    }
                }
            }

        } // end of Reload

    }
}
