/*
 * Ties one steel model object, its IFC2X3 P21 instance and its Revit element id to a single IFC
 * handle. The constructor converts the P21 instance to a handle first. If the object has a Revit
 * counterpart, one transaction on the export file then adds Revit names, a placement relative to
 * the level, type objects, material associations and related properties to that handle. Beams and
 * columns/members take separate paths. Only those two paths set isRevitElement and mLevelSet, and
 * only after the element is added to the wrapper. When neither flag is set, the constructor
 * instead takes an elevation from the object's geometric extents.
 */
using System.Collections.Generic;
using EbInstanceModel;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Exporter;
using Revit.IFC.Export.Utility;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using System.Linq;
using Autodesk.Revit.DB.Steel;
using Revit.IFC.Export.Toolkit;

namespace Autodesk.SteelConnections.ASIFC
{
    public class ConversionMapping
    {
        /// <summary>
        /// Elevation is in feet and only setElevation sets it. It stays 0.0 for elements flagged as
        /// Revit elements and for objects without extents.
        /// </summary>
        public double Elevation => mElevation;
        /// <summary>
        /// RootConverter creates this handle in the constructor. The Set* methods write attributes
        /// onto it, and relateToLevelPlacement replaces its ObjectPlacement.
        /// </summary>
        public Autodesk.Revit.DB.IFC.IFCAnyHandle IFCAnyHandle { get; set; }
        public P21Instance P21Instance { get; set; }

        public FilerObject FilerObject { get; set; }
        public ElementId ElementId { get; set; }
        public bool IsRevitElement => isRevitElement;
        /// <summary>
        /// True once a Revit path has added the element to the wrapper. Outside code can also set
        /// it.
        /// </summary>
        public bool IsLevelSet { get => mLevelSet; set => mLevelSet = value; }

        private bool mLevelSet = false;
        private double mElevation = 0.0;
        private bool isRevitElement = false;

        public ConversionMapping(FilerObject filerObj, P21Instance p21Instance, Document doc, ExporterIFC exporterIFC)
        {
            FilerObject = filerObj;
            // Resolved from the steel object's unique id. InvalidElementId here means no Revit
            // counterpart, and then the whole Revit branch below is skipped.
            ElementId = SteelElementProperties.GetRevitId(doc, filerObj.GetUniqueId());
            P21Instance = p21Instance;

            var element = doc.GetElement(ElementId);

            // The handle must exist before the Revit branch, because the Set* methods read it and
            // write to it.
            IFCAnyHandle = Converters.RootConverter.ToIFCAnyHandle(p21Instance as IFC2X3.IfcElement, null);

            //If the element is a Revit one, set additional properties.
            if (ElementId != ElementId.InvalidElementId)
            {
                // A single wrapper is passed to the type-specific step and to
                // ExportRelatedProperties, so both attach to the same product.
                using (ProductWrapper productWrapper = ProductWrapper.Create(exporterIFC, true))
                {
                    // Only IfcBeam, IfcColumn and IfcMember get custom properties. Other
                    // Revit-backed instances get related properties only, and because
                    // isRevitElement stays false they also get an elevation below.
                    if (p21Instance is IFC2X3.IfcBeam)
                        SetBeamCustomProperties(exporterIFC, doc, element, productWrapper);
                    else if ((p21Instance is IFC2X3.IfcColumn) ||
                             (p21Instance is IFC2X3.IfcMember))
                        SetColumnMemberCustomProperties(exporterIFC, doc, element, productWrapper);


                    //Additional properties not specific to the host element type
                    ExporterUtil.ExportRelatedProperties(exporterIFC, element, productWrapper);
                }
            }

            //If the element is not a Revit one, calculate the level object
            //based on the corner points coordinates.
            if (IsRevitElement == false)
                setElevation();
        }

        /// <summary>
        /// Sets Revit names, moves the placement under the level when level info exists, and adds
        /// the element to the wrapper. If the element has a Revit type, it also links an
        /// IfcBeamType, materials and the element cache entry.
        /// </summary>
        private void SetBeamCustomProperties(ExporterIFC exporterIFC, Document doc, Element element, ProductWrapper wrapper)
        {
            using (IFCTransaction transaction = new IFCTransaction(ASExporter.EDMFile))
            {
                // This predefined-type string goes into both the export pair and CreateBeamType,
                // so cached and newly created types match.
                string revitType = "BEAM";
                var revitTypeId = element.GetTypeId();
                var revitElementType = doc.GetElement(revitTypeId) as ElementType;

                SetRevitSpecificRootAttributes(exporterIFC, element);

                using (PlacementSetter plSetter = PlacementSetter.Create(exporterIFC, element))
                {
                    using (IFCExportBodyParams bodyExportParams = new IFCExportBodyParams())
                    {
                        // Without level info, the handle keeps the placement that RootConverter
                        // gave it.
                        if (plSetter.LevelInfo != null)
                            relateToLevelPlacement(plSetter.LevelInfo);

                        wrapper.AddElement(element, IFCAnyHandle, plSetter, bodyExportParams, true, null, true);
                        isRevitElement = true;
                        mLevelSet = true;

                        // type
                        if (revitElementType != null)
                        {
                            IFCExportInfoPair exportType = new IFCExportInfoPair(IFCEntityType.IfcBeamType,
                                revitType);
                            // The cache is keyed by Revit type and export pair, so all beams of
                            // one Revit type share one IfcBeamType. A new type is created only on
                            // a cache miss.
                            IFCAnyHandle typeHandle = ExporterCacheManager.ElementTypeToHandleCache.Find(revitElementType,
                                exportType);


                            if (IFCAnyHandleUtil.IsNullOrHasNoValue(typeHandle)) //if type wasn't exported
                            {
                                string guid = GUIDUtil.GenerateIFCGuidFrom(revitElementType, exportType);
                                typeHandle = IFCInstanceExporter.CreateBeamType(exporterIFC.GetFile(), revitElementType, guid, null, null, revitType);

                                wrapper.RegisterHandleWithElementType(revitElementType, exportType, typeHandle, null);
                            }

                            // The type relation is recorded whether the type handle was cached or
                            // newly created.
                            ExporterCacheManager.TypeRelationsCache.Add(typeHandle, IFCAnyHandle);

                            // Face materials from the element's geometry. A null result means
                            // there are no materials, and the association is skipped.
                            HashSet<ElementId> materialIds = GetMaterialIds(element);
                            if (materialIds != null)
                            {
                                CategoryUtil.CreateMaterialAssociation(exporterIFC, IFCAnyHandle, materialIds);
                            }

                            // The element is registered in this cache only when the element has a
                            // Revit type.
                            ExporterCacheManager.ElementToHandleCache.Register(ElementId, IFCAnyHandle, null);
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Follows the same pattern as the beam path. Here, type data is cached per original family
        /// symbol as FamilyTypeInfo, and a material profile set usage is preferred over plain
        /// material ids.
        /// </summary>
        private void SetColumnMemberCustomProperties(ExporterIFC exporterIFC, Document doc, Element element, ProductWrapper wrapper)
        {
            using (IFCTransaction transaction = new IFCTransaction(ASExporter.EDMFile))
            using (IFCExportBodyParams _extrusionCreationData = new IFCExportBodyParams())
            {
                // The constructor routes only columns and members here, so anything that is not
                // IfcColumn is treated as a member ("Brace").
                bool asColumn = (P21Instance as IFC2X3.IfcColumn) != null;
                string revitType = asColumn ? "Column" : "Brace";

                FamilyInstance familyInstanceEle = element as FamilyInstance;
                if (familyInstanceEle != null)
                {
                    IFCExportInfoPair exportType = new IFCExportInfoPair();

                    if (asColumn)
                        exportType.SetValueWithPair(IFCEntityType.IfcColumn, null);
                    else
                        exportType.SetValueWithPair(IFCEntityType.IfcMember, null);

                    SetRevitSpecificRootAttributes(exporterIFC, familyInstanceEle);

                    FamilySymbol originalSymbol = ExporterIFCUtils.GetOriginalSymbol(familyInstanceEle);
                    FamilySymbol element1 = familyInstanceEle.Symbol;

                    // Returning here leaves isRevitElement false, so the constructor falls back to
                    // setElevation for this object.
                    if ((originalSymbol == null) || (element1 == null))
                        return;

                    // The key combines the original symbol id with the export type. A column and a
                    // member built from the same symbol therefore get separate type entries.
                    TypeObjectKey typeObjectKey = new TypeObjectKey(originalSymbol.Id, ElementId.InvalidElementId, false, exportType, ElementId.InvalidElementId);

                    FamilyTypeInfo familyTypeInfo = new FamilyTypeInfo();
                    FamilyTypeInfo tmpType = ExporterCacheManager.FamilySymbolToTypeInfoCache.Find(typeObjectKey);
                    // A valid cached entry is reused as is. Otherwise the type object is built and
                    // registered below.
                    if ((tmpType != null) && tmpType.IsValid())
                        familyTypeInfo = tmpType;
                    else
                    {
                        var materialIds = GetMaterialIds(familyInstanceEle);
                        if (materialIds != null)
                        {
                            // If the geometry has no face material, MaterialIdList keeps its
                            // default value.
                            familyTypeInfo.MaterialIdList = GetMaterialIds(familyInstanceEle).ToList();
                        }

                        IFCAnyHandle style = null;
                        HashSet<IFCAnyHandle> repMapListForType = new HashSet<IFCAnyHandle>();

                        string guid = GUIDUtil.CreateGUID(originalSymbol);

                        if (asColumn)
                            style = IFCInstanceExporter.CreateColumnType(ASExporter.EDMFile, element1, guid,
                                repMapListForType, null, FamilyInstanceExporter.GetColumnType(familyInstanceEle, revitType).ToString());
                        else
                            style = IFCInstanceExporter.CreateMemberType(ASExporter.EDMFile, element1, guid,
                                repMapListForType, null, FamilyInstanceExporter.GetMemberType(familyInstanceEle, revitType).ToString());

                        // Registration, material association and classification happen only when
                        // type creation returned a handle. The FamilyTypeInfo is cached either
                        // way.
                        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(style))
                        {
                            wrapper.RegisterHandleWithElementType(element1, exportType, style, repMapListForType);
                            familyTypeInfo.Style = style;

                            CategoryUtil.CreateMaterialAssociation(exporterIFC, style, familyTypeInfo.MaterialIdList);
                            ClassificationUtil.CreateClassification(exporterIFC, ASExporter.EDMFile, element1, style);
                            ClassificationUtil.CreateUniformatClassification(exporterIFC, ASExporter.EDMFile, originalSymbol,
                                style);
                        }

                        ExporterCacheManager.FamilySymbolToTypeInfoCache.Register(typeObjectKey, familyTypeInfo, false);
                    }

                    // Set when a material profile set usage was associated. Otherwise the plain
                    // material ids are associated after the placement block.
                    bool exported = false;
                    using (PlacementSetter setter = PlacementSetter.Create(exporterIFC, element))
                    {
                        if (setter.LevelInfo != null)
                            relateToLevelPlacement(setter.LevelInfo);

                        wrapper.AddElement(familyInstanceEle, IFCAnyHandle, setter, _extrusionCreationData, true, null, true);
                        isRevitElement = true;
                        mLevelSet = true;


                        IFCAnyHandle profileSetHandle = ExporterCacheManager.MaterialSetCache.FindProfileSet(element1.Id);
                        IFCAnyHandle layerSetHandle = ExporterCacheManager.MaterialSetCache.FindLayerSet(element1.Id);
                        // Columns are also registered as space-bounding elements. Both columns and
                        // members get a profile set usage only if a profile set is cached for the
                        // symbol and the product uses a standard-case representation.
                        if (exportType.ExportType == IFCEntityType.IfcColumn)
                        {
                            SpaceBoundingElementUtil.RegisterSpaceBoundingElementHandle(exporterIFC, IFCAnyHandle,
                                familyInstanceEle.Id, setter.LevelId);
                            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(profileSetHandle) &&
                                RepresentationUtil.RepresentationForStandardCaseFromProduct(exportType.ExportType, IFCAnyHandle))
                            {
                                IFCAnyHandle materialProfileSetUsageHandle =
                                    IFCInstanceExporter.CreateMaterialProfileSetUsage(ASExporter.EDMFile, profileSetHandle, null, null);
                                CategoryUtil.CreateMaterialAssociation(IFCAnyHandle, materialProfileSetUsageHandle);
                                exported = true;
                            }
                        }
                        else if (exportType.ExportType == IFCEntityType.IfcMember && !IFCAnyHandleUtil.IsNullOrHasNoValue(profileSetHandle)
                            && RepresentationUtil.RepresentationForStandardCaseFromProduct(exportType.ExportType, IFCAnyHandle))
                        {
                            IFCAnyHandle materialProfileSetUsageHandle =
                                IFCInstanceExporter.CreateMaterialProfileSetUsage(ASExporter.EDMFile, profileSetHandle, null, null);
                            CategoryUtil.CreateMaterialAssociation(IFCAnyHandle, materialProfileSetUsageHandle);
                            exported = true;
                        }
                    }

                    // Registered on every path that reaches this point, whatever the material
                    // outcome.
                    ExporterCacheManager.HandleToElementCache.Register(IFCAnyHandle, familyInstanceEle.Id);

                    // Fallback association with the type's material ids when no profile set usage
                    // was made.
                    if (!exported)
                    {
                        CategoryUtil.CreateMaterialAssociation(exporterIFC, IFCAnyHandle, familyTypeInfo.MaterialIdList);
                    }

                    // The type relation is added only when a type style exists, whether new or
                    // cached.
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(familyTypeInfo.Style))
                    {
                        ExporterCacheManager.TypeRelationsCache.Add(familyTypeInfo.Style, IFCAnyHandle);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the offset of the element's current placement relative to the level placement. It
        /// builds a new local placement relative to the level with that origin and axes, and swaps
        /// it in. The placement cache is then re-keyed under the P21 placement's EIN, so later
        /// lookups of that placement return the new handle.
        /// </summary>
        public void relateToLevelPlacement(IFCLevelInfo levelInfo)
        {
            IFCAnyHandle levelPlacementHandle = levelInfo.GetLocalPlacement();
            IFCAnyHandle elementPlacementHandle = IFCAnyHandleUtil.GetObjectPlacement(IFCAnyHandle);
            Transform transform = ExporterIFCUtils.GetRelativeLocalPlacementOffsetTransform(elementPlacementHandle, levelPlacementHandle);

            IFCAnyHandle localPlacementHandle = ExporterUtil.CreateLocalPlacement(ASExporter.EDMFile, levelPlacementHandle, transform.Origin, transform.BasisZ, transform.BasisX);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(localPlacementHandle))
            {
                IFCAnyHandleUtil.SetAttribute(IFCAnyHandle, "ObjectPlacement", localPlacementHandle);
                // The old placement is deleted only after the new one is set, so the handle always
                // has a placement. elementPlacementHandle must not be used after this line.
                elementPlacementHandle.Delete();

                var product = P21Instance as IFC2X3.IfcProduct;
                if (product != null)
                    ASExporter.RegisterToCache(product.ObjectPlacement.EIN, localPlacementHandle);
            }
        }

        /// <summary>
        /// Takes the lowest z of the object's extents in millimetres and scales it to feet. For
        /// example, MinPoint.z = 3000 gives 3000 × 0.0032808399 = 9.8425197 ft. Non-construction
        /// elements, and elements without extents, keep 0.0.
        /// </summary>
        private void setElevation()
        {
            var constructionElement = FilerObject as ConstructionElement;
            if (constructionElement?.GeomExtents != null)
            {
                var ext = constructionElement.GeomExtents;
                mElevation = ext.MinPoint.z * mm2FeetScale;
            }
        }

        /// <summary>
        /// Reads geometry at Fine detail, without hidden objects or references, then collects face
        /// materials through the overload below.
        /// </summary>
        private HashSet<ElementId> GetMaterialIds(Element element)
        {
            Options geomOptions1 = new Options();
            geomOptions1.IncludeNonVisibleObjects = false;
            geomOptions1.ComputeReferences = false;
            geomOptions1.DetailLevel = ViewDetailLevel.Fine;
            GeometryElement geometry = element.get_Geometry(geomOptions1);
            return GetMaterialIds(geometry);

        }

        /// <summary>
        /// Walks solids directly and recurses into geometry instances through their symbol
        /// geometry, merging all valid face material ids.
        /// </summary>
        private HashSet<ElementId> GetMaterialIds(GeometryElement geometry)
        {
            HashSet<ElementId> geomMaterialIds = new HashSet<ElementId>();

            foreach (GeometryObject geometryObject in geometry)
            {
                if (geometryObject is Solid)
                {
                    Solid solid = geometryObject as Solid;

                    foreach (Face face in solid.Faces)
                    {
                        if (face.MaterialElementId != ElementId.InvalidElementId)
                            geomMaterialIds.Add(face.MaterialElementId);
                    }
                }
                else if (geometryObject is GeometryInstance)
                {
                    var gi = geometryObject as GeometryInstance;
                    var gieom = GetMaterialIds(gi.SymbolGeometry);
                    if (gieom != null)
                    {
                        foreach (var id in gieom)
                            geomMaterialIds.Add(id);
                    }
                }
            }
            // Returns null instead of an empty set, so callers test for null before associating
            // materials.
            return geomMaterialIds.Count > 0?geomMaterialIds : null;
        }

        /// <summary>
        /// Sets Name, Description, ObjectType and Tag from NamingUtil. Element-level overrides are
        /// applied over the computed IFC name and object name.
        /// </summary>
        private void SetRevitSpecificRootAttributes(ExporterIFC exporterIFC, Element element)
        {
            IFCAnyHandleUtil.SetAttribute(IFCAnyHandle, "Name",
                NamingUtil.GetNameOverride(element, NamingUtil.GetIFCName(element)));
            IFCAnyHandleUtil.SetAttribute(IFCAnyHandle, "Description", NamingUtil.GetDescriptionOverride(element, null));
            IFCAnyHandleUtil.SetAttribute(IFCAnyHandle, "ObjectType",
                NamingUtil.GetObjectTypeOverride(element, NamingUtil.CreateIFCObjectName(exporterIFC, element)));
            IFCAnyHandleUtil.SetAttribute(IFCAnyHandle, "Tag", NamingUtil.GetTagOverride(element));
        }

        #region MM2FEET_CONVERSION

        /// <summary>
        /// Millimetres to feet: 1 mm = 1/304.8 ft ≈ 0.0032808399 ft, so 304.8 mm maps to 1.0 ft.
        /// </summary>
        public static double mm2FeetScale = 0.0032808399;

#endregion
    }
}
