/*
 * Turns the objects of a history into Revit geometry by one of two routes. VisitingGeometries
 * converts the AXM data to an ATFXML file through VisitingGeometriesImpl and imports that file as
 * DirectShape meshes in one transaction, committing only when at least one element was created.
 * VisitingGeometriesForEA instead gathers bodies and group instances that carry level info, builds
 * a family document per gathered object by importing the AXM file into it, loads that family into
 * the host document and places mass instances with mass level data. Both routes read the document,
 * application, family template path and created-levels dictionary from the shared RevitHelper.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WSMDotNetWrapper;

namespace AXMImporterWrapper.WSMVisitor
{
    public class WSMGeometryVisitor : WSMVisitorBase
    {
        public WSMGeometryVisitor(RevitHelper revitHelper) : base(revitHelper)
        {
        }

        /// <summary>
        /// Places one instance of the symbol, attaches mass level data for each level id, then
        /// moves it by the transform. Each level id must already be a key in
        /// LevelGenerator.DictCreatedLevels or the lookup throws; that is the dictionary
        /// VisitingLevels hands to TranslateLevels, so levels need visiting before this runs. The
        /// caller must hold an open transaction on the host document.
        /// </summary>
        private void CreateMassFamilyInstance(Document doc, FamilySymbol familySymbol, Autodesk.Revit.DB.Transform revitTransform, ArrayList listLevelIds)
        {
            ElementId instanceId = RevitAPIUtils.CreateNewFamilyInstance(doc, familySymbol);
            FamilyInstance familyInstance = this.RevitHelper.Doc.GetElement(instanceId) as FamilyInstance;
            foreach (ulong levelId in listLevelIds)
            {
                ElementId levelDataId = MassInstanceUtils.AddMassLevelDataToMassInstance(this.RevitHelper.Doc, instanceId, this.RevitHelper.LevelGenerator.DictCreatedLevels[levelId]);
            }
            RevitAPIUtils.MoveFamilyInstance(familyInstance, revitTransform);
        }

        /// <summary>
        /// Appends each body of the history for which CollectObjectLevelInfo returns true; bodies
        /// without level info are skipped, and the level list is discarded here and read again at
        /// placement time.
        /// </summary>
        private void CollectValidEABodyObjects(ulong historyId, ref ArrayList importObjectIds)
        {
            ArrayList bodyIds = new ArrayList();
            WSMAPI.APIGetAllObjectsByTypeReadOnly(historyId, APIWSMConstants.APIObjectType.Body, out bodyIds);
            foreach (ulong bodyId in bodyIds)
            {
                ArrayList listLevelIds = new ArrayList();
                if (WSMUtils.CollectObjectLevelInfo(historyId, bodyId, out listLevelIds))
                {
                    importObjectIds.Add(bodyId);
                }
            }
        }

        /// <summary>
        /// Groups instances that have level info by the history their group references. Only the
        /// first instance seen for each referenced history goes into importObjectIds, so a group
        /// used three times yields one family, while dictHistoryInstances keeps all three ids for
        /// placement.
        /// </summary>
        private void CollectValidEAInstanceObjects(ulong historyId, ref ArrayList importObjectIds, ref Dictionary<ulong, ArrayList> dictHistoryInstances)
        {
            ArrayList instanceIds = new ArrayList();
            WSMAPI.APIGetAllObjectsByTypeReadOnly(historyId, APIWSMConstants.APIObjectType.Instance, out instanceIds);
            foreach (ulong instanceId in instanceIds)
            {
                ArrayList listLevelIds = new ArrayList();
                if (WSMUtils.CollectObjectLevelInfo(historyId, instanceId, out listLevelIds))
                {
                    ulong groupProtoHistory = APIWSMConstants.APIINVALID_ID;
                    WSMAPI.APIGetGroupReferencedHistoryReadOnly(historyId, instanceId, out groupProtoHistory);
                    if (!dictHistoryInstances.ContainsKey(groupProtoHistory))
                    {
                        dictHistoryInstances[groupProtoHistory] = new ArrayList();
                        importObjectIds.Add(instanceId);
                    }
                    dictHistoryInstances[groupProtoHistory].Add(instanceId);
                }
            }
        }

        /// <summary>
        /// Builds one mass family per gathered object and places it in the host document; bodies
        /// come first in the list, then one representative instance per referenced group history.
        /// Returns true even when single objects fail, because each failure is logged and the loop
        /// carries on.
        /// </summary>
        public bool VisitingGeometriesForEA(ulong originalHistory, List<KeyValuePair<ulong, ulong>> excludeIds, string axmFilePath, string atfxmlFilePath)
        {
            Document originalDoc = this.RevitHelper.Doc;

            // Get all valid bodies or instances for creating mass families
            ArrayList validObjectIds = new ArrayList();
            CollectValidEABodyObjects(originalHistory, ref validObjectIds);
            Dictionary<ulong, ArrayList> dictHistoryInstances = new Dictionary<ulong, ArrayList>();
            CollectValidEAInstanceObjects(originalHistory, ref validObjectIds, ref dictHistoryInstances);

            foreach (ulong objectId in validObjectIds)
            {
                // A fresh family document is made from the family template for every gathered
                // object, and the whole AXM file is imported into each one with levels off and
                // mass floors on.
                Document familyDoc = RevitAPIUtils.CreateFamilyDocument(this.RevitHelper.App, originalDoc, this.RevitHelper.FamilyTemplatePath, false, null);
                using (Transaction importFamily = new Transaction(familyDoc, "Import From FormIt"))
                {
                    try
                    {
                        importFamily.Start();
                        AXMImportOptions importOptions = new AXMImportOptions();
                        importOptions.ImportLevels = false;
                        importOptions.CreateMassfloors = true;

                        familyDoc.Import(axmFilePath, importOptions, familyDoc.ActiveView);
                        importFamily.Commit();
                    }
                    catch (Exception e)
                    {
                        // If the import throws, the family transaction is logged and rolled back,
                        // and the family is still loaded below without the imported geometry.
                        ErrorUtils.logException(e);
                        importFamily.RollBack();
                    }
                }
                Family emptyFamily = familyDoc.LoadFamily(originalDoc);
                ISet<ElementId> fsIds = emptyFamily.GetFamilySymbolIds();
                // Takes the first symbol of the loaded family; an empty symbol set makes ElementAt
                // throw, and that call sits outside any try block.
                FamilySymbol massSym = (originalDoc.GetElement(fsIds.ElementAt(0)) as FamilySymbol);
                using (Transaction createInstances = new Transaction(originalDoc, "Create mass family instances"))
                {
                    try
                    {
                        createInstances.Start();
                        // Revit needs a symbol activated before instances of it are placed.
                        massSym.Activate();
                        APIWSMConstants.APIObjectType objectType;
                        WSMAPI.APIGetObjectTypeReadOnly(originalHistory, objectId, out objectType);
                        // A representative group instance stands for every instance listed under
                        // its referenced history; for example ids 5 and 9 sharing one history give
                        // two placements of the single symbol built for id 5.
                        if (objectType == APIWSMConstants.APIObjectType.Instance)
                        {
                            ulong groupProtoHistory = APIWSMConstants.APIINVALID_ID;
                            WSMAPI.APIGetGroupReferencedHistoryReadOnly(originalHistory, objectId, out groupProtoHistory);
                            ArrayList instancesInGroup = dictHistoryInstances[groupProtoHistory];
                            foreach (ulong instanceId in instancesInGroup)
                            {
                                ArrayList listLevelIds;
                                // Level info is read from each instanceId, so every instance of a
                                // group gets its own mass levels and its own transform.
                                if (WSMUtils.CollectObjectLevelInfo(originalHistory, instanceId, out listLevelIds))
                                {
                                    APITransf3d transform;
                                    WSMAPI.APIGetInstanceTransf3dReadOnly(originalHistory, instanceId, out transform);
                                    Autodesk.Revit.DB.Transform revitTransform = WSMUtils.ConvertWSMTransformToRevitTransform(transform);
                                    CreateMassFamilyInstance(originalDoc, massSym, revitTransform, listLevelIds);
                                }
                            }
                        }
                        else
                        {
                            ArrayList listLevelIds;
                            WSMUtils.CollectObjectLevelInfo(originalHistory, objectId, out listLevelIds);
                            // Bodies are placed at the identity transform; their level check
                            // already passed during collection, so its result is not tested here.
                            CreateMassFamilyInstance(originalDoc, massSym, Autodesk.Revit.DB.Transform.Identity, listLevelIds);
                        }
                        createInstances.Commit();
                    }
                    catch (Exception e)
                    {
                        ErrorUtils.logException(e);
                        // Rolling back discards every placement made for this object, so a group
                        // lands all or nothing, and the loop moves to the next object.
                        createInstances.RollBack();
                        continue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Makes sure the ATFXML output folder exists, creating it when missing, then has
        /// AXMConverter write the history out as ATFXML with excludeIds passed along. Logs and
        /// returns false when the folder cannot be created or the conversion reports failure.
        /// </summary>
        public bool VisitingGeometriesImpl(ulong originalHistory, List<KeyValuePair<ulong, ulong>> excludeIds, string axmFilePath, string atfxmlFilePath)
        {
            string atfxmlFolder = System.IO.Path.GetDirectoryName(atfxmlFilePath);

            if (!System.IO.Directory.Exists(atfxmlFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(atfxmlFolder);
                }
                catch (Exception)
                {
                    ErrorUtils.log("Cannot create output folder for ATFXML: " + atfxmlFolder);
                    return false;
                }
            }

            // We use the export/import atfxml technology to cover the geometry import
            if (!ATFWrapper.AXMConverter.ConvertAXM2XML(originalHistory, ref excludeIds, axmFilePath, atfxmlFilePath))
            {
                ErrorUtils.log("Convert AXM to ATFXML failed");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the conversion, confirms the ATFXML file exists, then imports it into the host
        /// document in one transaction. Returns true only when the import produced at least one
        /// element and the transaction committed; early returns before the transaction skip the
        /// temp cleanup, while every path through it runs the cleanup.
        /// </summary>
        public bool VisitingGeometries(ulong originalHistory, List<KeyValuePair<ulong, ulong>> excludeIds, string axmFilePath, string atfxmlFilePath)
        {
            if (!VisitingGeometriesImpl(originalHistory, excludeIds, axmFilePath, atfxmlFilePath))
            {
                return false;
            }

            if (!System.IO.File.Exists(atfxmlFilePath))
            {
                ErrorUtils.log("Can not find the ATFXML file");
                return false;
            }

            Document doc = this.RevitHelper.Doc;
            bool succeed = false;

            // start import the ATFXML file
            using (Transaction importGeometry = new Transaction(doc, "Import From FormIt"))
            {
                // Forced modal failure handling is switched off, and this same options object is
                // handed to Commit or RollBack so the setting applies there.
                FailureHandlingOptions failureHandlingOptions = importGeometry.GetFailureHandlingOptions();
                failureHandlingOptions.SetForcedModalHandling(false);
                try
                {
                    importGeometry.Start();

                    // for phase 1, we have to use Triangles
                    ATFXMLImportOptions atfxmlOptions = new ATFXMLImportOptions();
                    // Meshes become DirectShapes, solids are not converted, mesh edges display as
                    // in masses, and imported materials get the FormIt class name.
                    atfxmlOptions.CreationMode = DirectShapeCreationMode.OfTypeMesh;
                    atfxmlOptions.GeometryConversionOptions.MeshConversionPriorities = new GeometryTypeConversionPriorities(GeometryConversionTarget.ToDirectShape);
                    atfxmlOptions.GeometryConversionOptions.SolidConversionPriorities = new GeometryTypeConversionPriorities(GeometryConversionTarget.NoConversion);
                    atfxmlOptions.GeometryConversionOptions.MeshEdgeVisibilityOption = MeshEdgeVisibilityOption.ToDisplayEdgesInMass;
                    atfxmlOptions.SetMaterialClassName("FormIt");

                    IList<ElementId> createdDirectShapDefinitionIds = doc.Import(atfxmlFilePath, atfxmlOptions);

                    // An import yielding no elements counts as failure: the transaction rolls back
                    // with its failures cleared and a no-geometry dialog is shown.
                    if (createdDirectShapDefinitionIds.Count > 0)
                    {
                        importGeometry.Commit(failureHandlingOptions);
                        succeed = true;
                    }
                    else
                    {
                        failureHandlingOptions.SetClearAfterRollback(true);
                        importGeometry.RollBack(failureHandlingOptions);
                        ErrorUtils.showErrorDialog(AXMImporterResources.FailNoGeometry, AXMImporterResources.FailNoGeometryContent);
                    }
                }
                catch
                {
                    // Any exception rolls back and clears failures without logging, leaving
                    // succeed false.
                    failureHandlingOptions.SetClearAfterRollback(true);
                    importGeometry.RollBack(failureHandlingOptions);
                }
                finally
                {
                    // Hands the ATFXML path to cleanTempFolder on success, empty result and
                    // exception alike.
                    RevitAPIUtils.cleanTempFolder(atfxmlFilePath);
                }
            }
            return succeed;
        }
    }
}
