using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.IO;
using REX.Common.Revit.Geometry;
using REX.Common.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    /// <summary>
    /// Factory class for generating family based on a list of REXSolid objects
    /// </summary>
    public class REXFamilyFactory : IFailuresPreprocessor
    {
        /// <summary>
        /// The factory is also handed to each transaction as its failures preprocessor, so it must
        /// outlive the family document it opens.
        /// </summary>
        protected ExternalCommandData CommandData;
        protected Document ActiveDocument;
        protected Document FamilyDocument;
        protected REXExtrusionFactory FactoryExtrusion;
        protected REXSweepFactory FactorySweep;
        protected REXBlendFactory FactoryBlend;
        protected Transaction FamilyDocumentTransaction;

        private TransformDbl transform;

        public delegate void GenerationStep();
        public event GenerationStep EventGenerationStep;

        /// <summary>
        /// Called by Revit while the family transaction commits; only warnings are removed, so
        /// errors still reach the normal failure handling.
        /// </summary>
        public FailureProcessingResult PreprocessFailures(FailuresAccessor fa)
        {
            if (NotRaiseAnyWarning)
                fa.DeleteAllWarnings();
            return FailureProcessingResult.Continue;
        }
        public REXFamilyFactory(ExternalCommandData cd) : this(cd, null) { }

        /// <summary>
        /// The three sub-factories share this instance to reach the current family document, and
        /// their progress events are forwarded through Step, so a listener sees one event per drawn
        /// solid.
        /// </summary>
        public REXFamilyFactory(ExternalCommandData cd, TransformDbl trans)
        {
            NotRaiseAnyWarning = true;
            CommandData = cd;
            transform = trans;
            FactoryBlend = new REXBlendFactory(CommandData, this);
            FactoryBlend.EventGenerationStep += new REXElementFactory.GenerationStep(Step);
            FactoryExtrusion = new REXExtrusionFactory(CommandData, this);
            FactoryExtrusion.EventGenerationStep += new REXElementFactory.GenerationStep(Step);
            FactorySweep = new REXSweepFactory(CommandData, this);
            FactorySweep.EventGenerationStep += new REXElementFactory.GenerationStep(Step);
        }

        /// <summary>
        /// When true, any warnings raised will be deleted
        /// </summary>
        public bool NotRaiseAnyWarning { get; set; }

        /// <summary>
        /// To move family to different local point, 
        /// provide TransformObj
        /// </summary>
        public TransformDbl TransformObj
        {
            get { return transform; }
            set { transform = value; }
        }

        /// <summary>
        /// Opens the family document for the specified path and starts a transaction on it.
        /// </summary>
        protected void OpenFamilyDocument(string path)
        {
            // The active project is captured here because the family is later loaded into it;
            // opening the template does not change the active document.
            ActiveDocument = CommandData.Application.ActiveUIDocument.Document;
            FamilyDocument = CommandData.Application.Application.OpenDocumentFile(path);
            // A fresh GUID gives each transaction a distinct name.
            string transName = System.Guid.NewGuid().ToString();
            FamilyDocumentTransaction = new Transaction(FamilyDocument, transName);
            FamilyDocumentTransaction.Start();
            // The preprocessor must be set after Start, while the transaction is live, so that
            // warnings raised on commit pass through PreprocessFailures.
            FailureHandlingOptions options = FamilyDocumentTransaction.GetFailureHandlingOptions();
            options.SetFailuresPreprocessor(this);
            FamilyDocumentTransaction.SetFailureHandlingOptions(options);
        }

        /// <summary>
        /// Commits the transaction, saves the family document if a path is given and closes it.
        /// Finally, clears the family document and transaction.
        /// </summary>
        protected void CloseFamilyDocument(string path)
        {
            // Does nothing unless a document was opened through OpenFamilyDocument, so the
            // parameterless SetDocument path never commits or closes the project.
            if (FamilyDocument != null && FamilyDocumentTransaction != null)
            {
                if (FamilyDocumentTransaction.GetStatus() == TransactionStatus.Started)
                    FamilyDocumentTransaction.Commit();
                // An empty path commits and closes without saving; this is how the error path
                // discards the family.
                if (path != "")
                {
                    FamilyDocument.SaveAs(path);
                }
                // Closing without saving is fine because any wanted copy was written by SaveAs
                // just above.
                FamilyDocument.Close(false);
                FamilyDocument = null;
                FamilyDocumentTransaction = null;
            }
        }

        /// <summary>
        /// Gets the temporary folder for storing the family document.
        /// </summary>
        /// <param name="create">specifies whether to create temp folder, 
        /// if it is not exist. <see cref="System.IO.Directory"/> Class for creating directory</param>
        public string getTempFolder(bool create)
        {
            string basePath = getTempDir(create);
            // All temporary families go into one subfolder, so deleting it later removes every
            // file that other runs placed there too.
            basePath += "\\REXConnectionTmp";
            if (!Directory.Exists(basePath) && create)
            {
                Directory.CreateDirectory(basePath);
            }
            return basePath;
        }

        /// <summary>
        /// Gets the %TEMP% folder path. If it does not exist, a fallback folder is used,
        /// which is created when <paramref name="create"/> is true.
        /// </summary>
        public static string getTempDir(bool create)
        {
            // If TEMP is unset the value is null, Directory.Exists returns false and the fallback
            // is used.
            string path = Environment.GetEnvironmentVariable("temp");
            if (!Directory.Exists(path))
            {
                // The fallback is the Temp folder beside LocalApplicationData, resolved to a full
                // path from the relative "..\\Temp".
                path = Path.GetFullPath(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                 "..\\Temp"));
                if (!Directory.Exists(path) && create)
                {
                    Directory.CreateDirectory(path);
                }
            }
            return path;
        }

        /// <summary>
        /// Generates a family document for the specified list of REXSolid objects,
        /// with format specified in the provided template path and for the given template type.
        /// </summary>
        /// <param name="list">The list of REXSolids to generate the family document for.</param>
        /// <param name="templatePath">The path to the template file for the family document.</param>
        /// <param name="templateType">The type of the family document to generate.</param>
        /// <param name="familyName">The name of the family document.</param>
        public FamilySymbol GenerateConnectionFamily(List<REXSolid> list, string templatePath, string templateType, string familyName)
        {
            return GenerateConnectionFamily(list, templatePath, templateType, familyName, false);
        }

        /// <summary>
        /// Generates a connection family based on the provided list of REXSolids, template path, template type, family name, and saveFile flag.
        /// </summary>
        /// <param name="list">The list of REXSolids to be used for generating the connection family.</param>
        /// <param name="templatePath">The path to the template file.</param>
        /// <param name="templateType">The type of the template.</param>
        /// <param name="familyName">The name of the family.</param>
        /// <param name="saveFile">A flag indicating whether to save the generated family file.</param>
        /// <returns>
        /// A FamilySymbol object representing the generated connection family.
        /// </returns>
        public FamilySymbol GenerateConnectionFamily(List<REXSolid> list, string templatePath, string templateType, string familyName, bool saveFile)
        {
            // The template is opened and a transaction started before any solid is drawn; every
            // sub-factory writes into this document.
            SetDocument(templatePath);
            try
            {
                foreach (REXSolid solid in list)
                {
                    GenerateSolid(solid);
                }
            }
            catch
            {
                if (FamilyDocumentTransaction != null && FamilyDocumentTransaction.GetStatus() == TransactionStatus.Started)
                    FamilyDocumentTransaction.RollBack();
                CloseFamilyDocument("");
                throw;
            }
            // With saveFile the family is saved beside the template as familyName.rfa; otherwise a
            // temporary file is used and then deleted.
            if (saveFile)
                return GetConnectionFamily(templateType, familyName, Path.Combine(Path.GetDirectoryName(templatePath), familyName + ".rfa"));
            else
                return GetConnectionFamily(templateType, familyName);
        }

        /// <summary>
        /// Sets the family document based on the provided template path.
        /// </summary>
        /// <param name="tmplatePath">The path to the template file.</param>
        public void SetDocument(string tmplatePath)
        {
            OpenFamilyDocument(tmplatePath);
        }

        /// <summary>
        /// Sets the family document to the active UI document.
        /// </summary>
        public void SetDocument()
        {
            FamilyDocument = CommandData.Application.ActiveUIDocument.Document;
        }

        public Document GetFamilyDocument()
        {
            return FamilyDocument;
        }

        /// <summary>
        /// Generates a solid object in the family document.
        /// </summary>
        /// <param name="solid">The solid object to be generated.</param>
        public void GenerateSolid(REXSolid solid)
        {
            // Compound solids are flattened depth-first, so nested groups draw in list order,
            // matching the count from GetStepsCount.
            if (solid.SolidType == ESolidType.CompoundSolid)
            {
                foreach (REXSolid csolid in ((REXCompoundSolid)solid).Solids)
                {
                    GenerateSolid(csolid);
                }
            }
            else
            {
                // GetFactory returns null for an unlisted solid type, which makes this call throw.
                GetFactory(solid.SolidType).DrawSolid(solid, this.TransformObj);
            }
        }

        /// <summary>
        /// Gets the specified connection family.
        /// </summary>
        /// <param name="templateType">Type of the template.</param>
        /// <param name="familyName">Name of the family.</param>
        public FamilySymbol GetConnectionFamily(string templateType, string familyName)
        {
            return GetConnectionFamily(templateType, familyName, "");
        }

        /// <summary>
        /// Gets the connection family of the current family document.
        /// </summary>
        /// <param name="templateType">used to rename the family type.</param>
        /// <param name="familyName">name of family.</param>
        /// <param name="fileToSave">If empty, temp location is used.
        /// After load and creating familysymbol, the temp folder is deleted.</param>
        public FamilySymbol GetConnectionFamily(string templateType, string familyName, string fileToSave)
        {
            try
            {
                // A template with no types gets one new type named templateType; otherwise the
                // current type is renamed, so the symbol search below can match by that name.
                if (FamilyDocument.FamilyManager.Types.Size == 0)
                {
                    FamilyDocument.FamilyManager.NewType(templateType);
                }
                else
                {
                    if (FamilyDocument.FamilyManager.CurrentType.Name != templateType)
                    {
                        FamilyDocument.FamilyManager.RenameCurrentType(templateType);
                    }
                }

                string basePath = "";
                // Without a target file the family goes to a GUID-named .rfa in the temporary
                // folder; basePath stays empty when the caller gives a file, so the caller's
                // folder is never deleted.
                if (string.IsNullOrEmpty(fileToSave))
                {
                    basePath = getTempFolder(true);
                    fileToSave = Path.Combine(basePath, System.Guid.NewGuid().ToString() + ".rfa");
                }
                // The document must be committed, saved and closed before LoadFamily can read the
                // file from disk.
                CloseFamilyDocument(fileToSave);
                Family connectionFamily;
                ActiveDocument.LoadFamily(fileToSave, out connectionFamily);
                // The loaded family takes the file name by default, so it is renamed to familyName
                // here.
                connectionFamily.Name = familyName;
                foreach (ElementId symbolId in connectionFamily.GetFamilySymbolIds())
                {
                    FamilySymbol symbol = connectionFamily.Document.GetElement(symbolId) as FamilySymbol;
                    if (symbol != null && symbol.Name == templateType)
                    {
                        // The temporary folder is removed only once the symbol has been found, and
                        // a failed delete is ignored so the result is still returned.
                        if (!string.IsNullOrEmpty(basePath))
                        {
                            try
                            {
                                Directory.Delete(basePath, true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        return symbol;
                    }
                }
                if (!string.IsNullOrEmpty(basePath))
                {
                    try
                    {
                        Directory.Delete(basePath, true);
                    }
                    catch
                    { }
                }
                return null; // nothing found
            }
            catch
            {
                CloseFamilyDocument("");
                return null;
            }
        }

        /// <summary>
        /// Counts all solids/elements in REXSolid list
        /// </summary>
        /// <param name="list">List of solids/elements</param>
        public int GetStepsCount(List<REXSolid> list)
        {
            // Counts only leaf solids, recursing into compound solids, to match the number of Step
            // events raised while drawing.
            int ret = 0;
            foreach (REXSolid solid in list)
            {
                if (solid.SolidType == ESolidType.CompoundSolid)
                {
                    ret += GetCompoundSolidCount((REXCompoundSolid)solid);
                }
                else
                {
                    ret++;
                }
            }
            return ret;
        }

        private int GetCompoundSolidCount(REXCompoundSolid csolid)
        {
            int ret = 0;
            foreach (REXSolid solid in (csolid).Solids)
            {
                if (solid.SolidType == ESolidType.CompoundSolid)
                {
                    ret += GetCompoundSolidCount((REXCompoundSolid)solid);
                }
                else
                {
                    ret++;
                }
            }
            return ret;
        }

        private void Step()
        {
            if (EventGenerationStep != null)
                EventGenerationStep();
        }

        /// <summary>
        /// Compound solids never reach this method because GenerateSolid expands them first.
        /// </summary>
        protected REXElementFactory GetFactory(ESolidType solid)
        {
            switch (solid)
            {
                case ESolidType.Sweep:
                    return FactorySweep;
                case ESolidType.Extrusion:
                    return FactoryExtrusion;
                case ESolidType.Blend:
                    return FactoryBlend;
                default:
                    return null;
            }
        }
    }
}
