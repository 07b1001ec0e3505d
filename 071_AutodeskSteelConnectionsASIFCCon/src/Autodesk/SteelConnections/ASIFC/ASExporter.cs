/*
 * Exports the Advance Steel fabrication elements attached to a Revit document into the IFC file
 * that the Revit IFC exporter is writing. ExportASElements finds the attached steel document,
 * collects its relevant objects, keeps only those whose Revit element is visible in the export's
 * filter view, and converts them through the IFC plugin into P21 instances wrapped as
 * ConversionMapping objects. Those mappings are then tied to building levels by elevation, and the
 * leftover relationships in the early-binding instance model are converted. The static fields hold
 * per-run state (unit scale factors, file, product wrapper, context, handle cache) that
 * ResetConverter restores at the end of a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnections.ASIFC.Converters;
using EbInstanceModel;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Utility;
using IFCPlugin;
using Autodesk.SteelConnectionsDB;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnections.ASIFC
{
    public class ASExporter
    {
        #region Fields/Properties/...
        /// <summary>
        /// Factors from the document's display units: lengthScaleFactor converts one display length
        /// unit to millimetres, area to square metres and volume to cubic metres. For example, a
        /// length unit of metres gives 1000. They are reset to 1 after each export.
        /// </summary>
        public static double lengthScaleFactor = 1.0;
        public static double areaScaleFactor = 1.0;
        public static double volumeScaleFactor = 1.0;
        /// <summary>
        /// Set from exporterIFC.GetFile at the start of the conversion step; if it is null the
        /// export stops before any conversion.
        /// </summary>
        public static IFCFile EDMFile = null;
        /// <summary>
        /// Created once per export; level linking adds every converted element to it, and
        /// ResetConverter disposes it.
        /// </summary>
        public static IFCProductWrapper productWrapper = null;

        /// <summary>
        /// The IFCContext that the project is created in.
        /// </summary>
        public static IFCAnyHandle geometricContext = null;
        /// <summary>
        /// Map between AS converter and IFC elements (handles, EIN id)
        /// Used for relationship links...
        /// </summary>
        public static Dictionary<uint, IFCAnyHandle> conversionCache = new Dictionary<uint, IFCAnyHandle>(); 
        #endregion
        /// <summary>
        /// Export Structural elements to IFC
        /// </summary>
        /// <param name="exporterIFC"></param>
        /// <param name="rvtDocument"></param>
        public static void ExportASElements(ExporterIFC exporterIFC, Autodesk.Revit.DB.Document rvtDocument)
        {

            #region 1. Get/Set Advance Document
            // Stays null if the attachment lookup throws or yields no current document, in which
            // case nothing is exported.
            Autodesk.AdvanceSteel.DocumentManagement.Document asDoc = null;
            try
            {
                var attDoc = Autodesk.SteelConnectionsDB.SteelModelManager.Instance.GetAttachments(rvtDocument);
                if (attDoc != null && attDoc.ASDoc != null && attDoc.Db != null)
                {
                    // The attached document is made current and given its database before the
                    // current document is read back, so asDoc is the attached model when one
                    // exists; otherwise it is whatever document was already current.
                    DocumentManager.SetCurrentDocument(attDoc.ASDoc);
                    attDoc.ASDoc.CurrentDatabase = attDoc.Db;
                }
                asDoc = DocumentManager.GetCurrentDocument();
            }
            catch
            {
                // invalid AS document/ no AS document -> return/skip
            }
            if (asDoc == null)
                return;
            #endregion

            #region 2. Get Advance Elements

            var asList = ConverterUtils.GetAllRelevantASElements(asDoc, false)
                .ToList();

            #endregion

            #region 3. Filter Advance Elements
            if (asList != null && asList.Count > 0)
            {
                Autodesk.Revit.DB.View filterView = ExporterCacheManager.ExportOptionsCache.FilterViewForExport;
                // View filtering only applies when the export has a filter view and is not
                // exporting a linked model.
                if (filterView != null && !ExporterCacheManager.ExportOptionsCache.ExportingLink)
                {
                    var asFilteredList = new List<Autodesk.AdvanceSteel.CADLink.Database.ObjectId>();
                    var collector = new FilteredElementCollector(filterView.Document, filterView.Id);
                    // Ids of all Revit elements the filter view collects; a steel object is kept
                    // only if its Revit element is among them.
                    var filterList = collector.ToElementIds();
                    // Opening the steel objects happens inside a read-only fabrication
                    // transaction.
                    using (new FabricationReadOnlyTransaction(rvtDocument))
                    {
                        foreach (ObjectId item in asList)
                        {
                            var fo = DatabaseManager.Open(item);
                            // Steel objects are matched to Revit elements through their unique id.
                            var ElId = SteelElementProperties.GetRevitId(rvtDocument, fo.GetUniqueId());
                            if (ElId == ElementId.InvalidElementId)
                            {
                                // An object with no Revit element of its own is treated as a
                                // subelement and takes its parent's id, so it follows its parent's
                                // visibility.
                                ElId = SteelModelUtilities.GetParentForSubelement(rvtDocument, fo.GetUniqueId());
                            }
                            if (ElId != ElementId.InvalidElementId && filterList.Contains(ElId))
                            {
                                asFilteredList.Add(item);
                            }
                        }
                    }
                    // The filtered list may be empty, in which case the conversion step below is
                    // skipped.
                    asList = asFilteredList;
                }
            }

            #endregion

            #region 4. Convert & Fill cache + RESET TRANSACTION (Commit/Reset)
            if (asList != null && asList.Count > 0)
            {
                #region A. Get Revit API Ifc Exporter

                EDMFile = exporterIFC.GetFile();
                if (EDMFile == null)
                    return;
                productWrapper = IFCProductWrapper.Create(exporterIFC, true);
                // product wrapper needs to get all after conversion to relate to same container...
                geometricContext = exporterIFC.Get3DContextHandle("");
                // Metric display units select SI output; any other unit system selects imperial US
                // customary.
                var unitType = rvtDocument.DisplayUnitSystem == DisplayUnit.METRIC ? IFCPlugin.ExportUnitType.SI : IFCPlugin.ExportUnitType.ImperialUSCustomary;
                var formatUtil = rvtDocument.GetUnits();
                lengthScaleFactor = UnitUtils.Convert(1, formatUtil.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId(), UnitTypeId.Millimeters);
                areaScaleFactor = UnitUtils.Convert(1, formatUtil.GetFormatOptions(SpecTypeId.Area).GetUnitTypeId(), UnitTypeId.SquareMeters);
                volumeScaleFactor = UnitUtils.Convert(1, formatUtil.GetFormatOptions(SpecTypeId.Volume).GetUnitTypeId(), UnitTypeId.CubicMeters);
                var statusBar = RevitStatusBar.Create();
                statusBar.Set("IFC Export: Preparing Fabrication Elements export...");
                IFC ifc = new IFCPlugin.IFC();
                // The plugin returns one P21 instance per converted steel object; entries with a
                // null instance are ignored below.
                Dictionary<FilerObject, P21Instance> ifcInstDict = ifc.RunIFCExport(IFCPlugin.ViewType.ModelByLayers, "", unitType, asList);
                #endregion

                if (ifcInstDict != null)
                {
                    #region B. Process converted elements
                    var mappings = new List<ConversionMapping>();
                    int done = 0;
                    // All ConversionMapping objects are built inside one document access session,
                    // which is committed once after the loop.
                    using (var documentAccess = new DocumentAccess(asDoc, true))
                    {
                        foreach (var item in ifcInstDict)
                        {
                            if (item.Value != null)
                            {
                                // Only non-null instances are counted, so the progress text can
                                // end below ifcInstDict.Count.
                                done++;
                                // Each mapping pairs the steel object with its IFC instance and
                                // resolves the Revit element id shown in the status text.
                                var mapping = new ConversionMapping(item.Key, item.Value, rvtDocument, exporterIFC);
                                mappings.Add(mapping);
                                statusBar.Set(
                                    $"IFC Export: Processing Fabrication Elements: {done} of {ifcInstDict.Count} (Element ID: {mapping.ElementId.IntegerValue})");
                            }
                        }
                        documentAccess.Commit();
                    }
                    #endregion

                    statusBar.Set("IFC Export: Finishing Fabrication Elements export...");
                    //2. Relations... More Special cases

                    #region C - Global Relationship building
                    RelateToLevelsByElevation(exporterIFC, mappings);

                    //5. Convert relationships
                    ConvertRelationships();
                    #endregion
                }
            }
            #endregion

            #region RESET
            // Clears the instance model, the cache and the per-run statics so the next export
            // starts fresh.
            ResetConverter();
            #endregion
        }

        #region Static method
            /// <summary>
            /// Returns null when the EIN has never been registered.
            /// </summary>
            public static IFCAnyHandle GetHandleFromCache(uint ein)
            {
                IFCAnyHandle handle = null;
                conversionCache.TryGetValue(ein, out handle);
                return handle;
            }

            /// <summary>
            /// Links every mapping whose level is not yet set. With no levels, elements go into the
            /// product wrapper with a null level. Otherwise levels are visited in LevelsByElevation
            /// order, each accepting elevations from its own elevation to elevation plus
            /// DistanceToNextLevel, or with no upper bound when that distance is zero. Example:
            /// levels at 0 (distance 3000) and 3000 (distance 0) send an element at 4500 to the
            /// second level. Whatever is still unlinked falls back to the first level in the list.
            /// </summary>
            private static void RelateToLevelsByElevation(ExporterIFC exporterIFC,
                List<ConversionMapping> mappings)
            {
                var cache = ExporterCacheManager.LevelInfoCache;
                var filter = mappings.Where(xx => !xx.IsLevelSet).ToList();
                if (filter.Count > 0)
                {
                    if (cache.LevelsByElevation.Count == 0)
                    {
                        foreach (ConversionMapping item in filter)
                        {
                            try
                            {
                                productWrapper.AddElement(item.IFCAnyHandle, null,
                                productWrapper.FindExtrusionCreationParameters(item.IFCAnyHandle), true);
                                item.IsLevelSet = true;
                            }
                            catch
                            {
                                // just skip
                            }
                        }
                    }
                    else
                    {
                        foreach (ElementId levelId in cache.LevelsByElevation)
                        {
                            IFCLevelInfo levelInfo = cache.GetLevelInfo(exporterIFC, levelId);
                            if (levelInfo != null)
                            {
                                // The query is lazy and is evaluated again on each enumeration
                                // below.
                                var validItems =
                                    filter.Where(
                                        xx =>
                                            ConverterUtils.Between(xx.Elevation, levelInfo.Elevation,
                                                ConverterUtils.IsZero(levelInfo.DistanceToNextLevel)
                                                    ? double.MaxValue
                                                    : levelInfo.Elevation + levelInfo.DistanceToNextLevel));
                                if (validItems.Count() > 0)
                                {
                                    foreach (var item in validItems)
                                    {
                                        try
                                        {
                                            // A failed link leaves IsLevelSet false, so the item
                                            // stays in filter and is retried by the fallback after
                                            // the loop.
                                            LinkSteelElementToLevel(item, levelInfo);
                                        }
                                        catch
                                        {
                                            //just skip
                                        }
                                    }
                                    // Linked items are dropped so later levels do not claim them
                                    // again, and the loop stops once every item is placed.
                                    filter.RemoveAll(xx => xx.IsLevelSet);
                                    if (filter.Count() == 0)
                                        break;
                                }
                            }
                        }
                    }
                    // Catches elements outside every level's range as well as any whose earlier
                    // link threw.
                    if (filter.Count() > 0 && cache.LevelsByElevation.Count > 0)
                    {
                        IFCLevelInfo levelInfo = cache.GetLevelInfo(exporterIFC,
                            cache.LevelsByElevation.First());
                        foreach (var item in filter)
                        {
                            try
                            {
                                LinkSteelElementToLevel(item, levelInfo);
                            }
                            catch
                            {
                                //just skip
                            }
                        }
                    }
                }
            }

        private static void LinkSteelElementToLevel(ConversionMapping item, IFCLevelInfo levelInfo)
        {
            // Only IfcProduct instances are moved to a placement relative to the level before
            // being added to the wrapper.
            if (item.P21Instance is IFC2X3.IfcProduct)
            {
                item.relateToLevelPlacement(levelInfo);
            }
            productWrapper.AddElement(item.IFCAnyHandle, levelInfo,
                productWrapper.FindExtrusionCreationParameters(item.IFCAnyHandle), true);
            // Set only after AddElement succeeds, so an exception leaves the item unlinked.
            item.IsLevelSet = true;
        }

        /// <summary>
        /// Walks instance-model ids from Interval up to Index in steps of Interval and converts
        /// each relationship that is not already in the cache. Property relationships for the beam,
        /// column and member common property sets are skipped. Material associations first lose
        /// their beam, column and member objects, which changes the relationship in the instance
        /// model itself. Any exception simply skips that relationship.
        /// </summary>
        private static void ConvertRelationships()
            {
                //for the remaining relationships create just link ,as these will be owned by the converted elements
                var increment = EarlyBindingInstanceModel.Interval;
                for (uint i = increment; i <= EarlyBindingInstanceModel.Index; i += increment)
                {

                    IFC2X3.IfcRelationship rel = EarlyBindingInstanceModel.Get(i) as IFC2X3.IfcRelationship;
                    if (rel != null)
                    {
                        if (GetHandleFromCache(rel.EIN) == null)
                        {
                            try
                            {
                                // we just need to skip...
                                IFC2X3.IfcRelDefinesByProperties relProp = rel as IFC2X3.IfcRelDefinesByProperties;
                                if (relProp != null && relProp.RelatingPropertyDefinition != null 
                                    && relProp.RelatingPropertyDefinition.Name != null &&
                                (relProp.RelatingPropertyDefinition.Name.Value == "Pset_BeamCommon" || 
                                relProp.RelatingPropertyDefinition.Name.Value == "Pset_ColumnCommon" ||
                                relProp.RelatingPropertyDefinition.Name.Value == "Pset_MemberCommon"))
                                    continue;
                                IFC2X3.IfcRelAssociatesMaterial relAssMaterial = rel as IFC2X3.IfcRelAssociatesMaterial;
                                if (relAssMaterial != null)
                                {
                                    relAssMaterial.RelatedObjects.RemoveAll(xx => xx is IFC2X3.IfcBeam || xx is IFC2X3.IfcColumn || xx is IFC2X3.IfcMember);
                                }

                                RootConverter.ToIFCAnyHandle(rel);
                            }
                            catch
                            {
                                //skip
                            }
                        }
                    }
                }
            }
        
            /// <summary>
            /// Registers a handle for an EIN; a second registration for the same EIN replaces the
            /// first.
            /// </summary>
            public static void RegisterToCache(uint ein, IFCAnyHandle handle)
            {

                if (!conversionCache.ContainsKey(ein))
                {
                        conversionCache.Add(ein, handle);
                       
                }
                else
                {
                    conversionCache[ein] = handle;
                }
            }
            

            private static void ResetConverter()
            {
                // Clearing the instance model means GetHandleFromCache and ConvertRelationships
                // see no objects from this run afterwards.
                EarlyBindingInstanceModel.Reset();
                conversionCache = new Dictionary<uint, IFCAnyHandle>();

                lengthScaleFactor = 1;
                areaScaleFactor = 1;
                volumeScaleFactor = 1;
                geometricContext = null;
                // The product wrapper is disposed here but the field is left pointing at it until
                // the next export creates a new one.
                if (productWrapper != null) productWrapper.Dispose();
            }
           #endregion
    }
}
