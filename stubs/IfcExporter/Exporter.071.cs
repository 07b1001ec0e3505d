// Stands in for the host's open IFC exporter library (Revit.IFC.Common, Revit.IFC.Export): handle utilities,
// the exporter's caches, product wrapper, placement setter, naming, GUID, material and classification helpers,
// and the entity writers that the steel connections' IFC converters call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Enums;


namespace Revit.IFC.Common.Utility
{
    public static class IFCAnyHandleUtil
    {
        public static IFCAnyHandle CreateInstance(IFCFile file, IFCEntityType type) => file.CreateInstance(type.ToString());

        public static bool IsNullOrHasNoValue(IFCAnyHandle handle) => handle == null || !handle.HasValue;

        /// <summary>Sets an attribute from a plain value, a handle, IFC data or a list of these; a null value sets nothing.</summary>
        public static void SetAttribute(IFCAnyHandle handle, string name, object value)
        {
            IFCData data = ToData(value);
            if (data != null) handle.SetAttribute(name, data);
        }

        private static IFCData ToData(object value)
        {
            switch (value)
            {
                case null: return null;
                case IFCData data: return data;
                case IFCAnyHandle handle: return IFCData.CreateIFCAnyHandle(handle);
                case string text: return IFCData.CreateString(text);
                case double number: return IFCData.CreateDouble(number);
                case int number: return IFCData.CreateInteger(number);
                case bool flag: return IFCData.CreateBoolean(flag);
                case IFCLogical logical: return IFCData.CreateLogical(logical);
                case Enum label: return IFCData.CreateEnumeration(label.ToString());
                case IEnumerable items:
                    var list = new List<IFCData>();
                    foreach (object item in items) { IFCData d = ToData(item); if (d != null) list.Add(d); }
                    return IFCData.CreateAggregate(list);
                default: throw new ArgumentException("Unsupported attribute value: " + value.GetType().Name);
            }
        }

        public static IFCAnyHandle GetObjectPlacement(IFCAnyHandle product) => product?.GetAttribute("ObjectPlacement")?.AsInstance();
    }
}

namespace Revit.IFC.Export.Toolkit
{
    public static class IFCInstanceExporter
    {
        private static IFCAnyHandle CreateType(IFCFile file, IFCEntityType type, Element element, string guid, string predefinedType)
        {
            IFCAnyHandle handle = file.CreateInstance(type.ToString());
            handle.SetAttribute("GlobalId", IFCData.CreateString(guid));
            if (element != null) handle.SetAttribute("Name", IFCData.CreateString(element.Name));
            if (predefinedType != null) handle.SetAttribute("PredefinedType", IFCData.CreateEnumeration(predefinedType));
            return handle;
        }
        /// <summary>
        /// This stub ignores propertySets and representationMaps and sets only GlobalId, Name and
        /// PredefinedType, whereas the exporter's type writers also attach the property sets and
        /// representation maps to the type.
        /// </summary>
        public static IFCAnyHandle CreateBeamType(IFCFile file, Element type, string guid, HashSet<IFCAnyHandle> propertySets, IList<IFCAnyHandle> representationMaps, string predefinedType) =>
            CreateType(file, IFCEntityType.IfcBeamType, type, guid, predefinedType);
        public static IFCAnyHandle CreateColumnType(IFCFile file, Element type, string guid, HashSet<IFCAnyHandle> propertySets, IList<IFCAnyHandle> representationMaps, string predefinedType) =>
            CreateType(file, IFCEntityType.IfcColumnType, type, guid, predefinedType);
        public static IFCAnyHandle CreateMemberType(IFCFile file, Element type, string guid, HashSet<IFCAnyHandle> propertySets, IList<IFCAnyHandle> representationMaps, string predefinedType) =>
            CreateType(file, IFCEntityType.IfcMemberType, type, guid, predefinedType);
        public static IFCAnyHandle CreateMaterialProfileSetUsage(IFCFile file, IFCAnyHandle profileSet, int? cardinalPoint, double? referenceExtent)
        {
            // This stub ignores cardinalPoint and referenceExtent and sets only ForProfileSet,
            // whereas the exporter's version writes them into CardinalPoint and ReferenceExtent.
            IFCAnyHandle handle = file.CreateInstance("IfcMaterialProfileSetUsage");
            handle.SetAttribute("ForProfileSet", IFCData.CreateIFCAnyHandle(profileSet));
            return handle;
        }
    }
}


namespace Revit.IFC.Export.Exporter
{
    public static class FamilyInstanceExporter
    {
        /// <summary>
        /// This stub always gives COLUMN, whatever the element and type name, while the exporter
        /// derives the predefined type from the element.
        /// </summary>
        public static string GetColumnType(FamilyInstance element, string typeName) => "COLUMN";
        public static string GetMemberType(FamilyInstance element, string typeName) => string.Equals(typeName, "Brace", StringComparison.OrdinalIgnoreCase) ? "BRACE" : "MEMBER";
    }
}

namespace Revit.IFC.Export.Utility
{
    public class IFCExportInfoPair
    {
        public IFCExportInfoPair() { }
        public IFCExportInfoPair(IFCEntityType type, string predefinedType) { SetValueWithPair(type, predefinedType); }
        public IFCEntityType ExportType { get; private set; }
        public string PredefinedType { get; private set; }
        public void SetValueWithPair(IFCEntityType type, string predefinedType) { ExportType = type; PredefinedType = predefinedType; }
        public override bool Equals(object obj) => obj is IFCExportInfoPair p && p.ExportType == ExportType && p.PredefinedType == PredefinedType;
        public override int GetHashCode() => ExportType.GetHashCode() ^ (PredefinedType?.GetHashCode() ?? 0);
    }

    public class IFCExportBodyParams : IDisposable { public void Dispose() { } }

    /// <summary>Collects the products of one element with the storey each is placed on, and the type handles it registers.</summary>
    public class ProductWrapper : IDisposable
    {
        private ProductWrapper() { }
        public static ProductWrapper Create(ExporterIFC exporterIFC, bool allowRelateToLevel) => new ProductWrapper();
        public IList<IFCAnyHandle> Products { get; } = new List<IFCAnyHandle>();
        /// <summary>
        /// This stub only appends the handle to Products and ignores the element, setter, export
        /// type and relateToLevel, whereas the exporter's wrapper also registers the element's
        /// handle and relates the product to its storey.
        /// </summary>
        public void AddElement(Element element, IFCAnyHandle handle, PlacementSetter setter, IFCExportBodyParams data, bool relateToLevel, IFCExportInfoPair exportInfo, bool isMainElement = true)
        {
            Products.Add(handle);
        }
        public void RegisterHandleWithElementType(ElementType type, IFCExportInfoPair exportType, IFCAnyHandle handle, HashSet<IFCAnyHandle> representationMaps)
        {
            ExporterCacheManager.ElementTypeToHandleCache.Register(type, exportType, handle);
        }
        public void Dispose() { }
    }

    /// <summary>The storey an element is placed on.</summary>
    public class PlacementSetter : IDisposable
    {
        private PlacementSetter() { }
        /// <summary>
        /// This stub creates no local placement, unlike the exporter's setter. It only keeps the
        /// element's level id, which is InvalidElementId for a null element, and looks that level
        /// up in LevelInfoCache, so a level that was never added gives null.
        /// </summary>
        public static PlacementSetter Create(ExporterIFC exporterIFC, Element element)
        {
            var setter = new PlacementSetter();
            setter.LevelId = element?.LevelId ?? ElementId.InvalidElementId;
            setter.LevelInfo = ExporterCacheManager.LevelInfoCache.GetLevelInfo(exporterIFC, setter.LevelId);
            return setter;
        }
        public IFCLevelInfo LevelInfo { get; private set; }
        public ElementId LevelId { get; private set; }
        public void Dispose() { }
    }

    public class TypeObjectKey : Tuple<ElementId, ElementId, bool, IFCExportInfoPair, ElementId>
    {
        public TypeObjectKey(ElementId symbolId, ElementId level, bool flipped, IFCExportInfoPair exportType, ElementId overrideMaterial)
            : base(symbolId, level, flipped, exportType, overrideMaterial) { }
    }

    public class FamilyTypeInfo
    {
        public IFCAnyHandle Style { get; set; }
        public List<ElementId> MaterialIdList { get; set; } = new List<ElementId>();
        public bool IsValid() => Style != null && Style.HasValue;
    }

    public class ExportOptionsCache
    {
        public View FilterViewForExport { get; set; }
        public bool ExportingLink { get; set; }
    }

    /// <summary>The storeys of the export by elevation, each with its level info.</summary>
    public class LevelInfoCache
    {
        private readonly Dictionary<ElementId, IFCLevelInfo> m_levels = new Dictionary<ElementId, IFCLevelInfo>();
        public List<ElementId> LevelsByElevation { get; } = new List<ElementId>();
        public void AddLevelInfo(ElementId levelId, IFCLevelInfo info)
        {
            m_levels[levelId] = info;
            LevelsByElevation.Add(levelId);
            LevelsByElevation.Sort((a, b) => m_levels[a].Elevation.CompareTo(m_levels[b].Elevation));
        }
        public IFCLevelInfo GetLevelInfo(ExporterIFC exporterIFC, ElementId levelId) =>
            levelId != null && m_levels.TryGetValue(levelId, out var info) ? info : null;
    }

    public class ElementTypeToHandleCache
    {
        private readonly Dictionary<Tuple<ElementId, IFCExportInfoPair>, IFCAnyHandle> m_map = new Dictionary<Tuple<ElementId, IFCExportInfoPair>, IFCAnyHandle>();
        public IFCAnyHandle Find(ElementType type, IFCExportInfoPair exportType) =>
            m_map.TryGetValue(Tuple.Create(type.Id, exportType), out var handle) ? handle : null;
        public void Register(ElementType type, IFCExportInfoPair exportType, IFCAnyHandle handle) { m_map[Tuple.Create(type.Id, exportType)] = handle; }
    }

    /// <summary>Type handle to the instance handles of that type.</summary>
    public class TypeRelationsCache : Dictionary<IFCAnyHandle, HashSet<IFCAnyHandle>>
    {
        public void Add(IFCAnyHandle typeHandle, IFCAnyHandle instanceHandle)
        {
            if (!TryGetValue(typeHandle, out var set)) this[typeHandle] = set = new HashSet<IFCAnyHandle>();
            set.Add(instanceHandle);
        }
    }

    public class ElementToHandleCache
    {
        private readonly Dictionary<ElementId, IFCAnyHandle> m_map = new Dictionary<ElementId, IFCAnyHandle>();
        public void Register(ElementId id, IFCAnyHandle handle, IFCExportInfoPair exportType) { m_map[id] = handle; }
        public IFCAnyHandle Find(ElementId id) => m_map.TryGetValue(id, out var handle) ? handle : null;
    }

    public class HandleToElementCache
    {
        private readonly Dictionary<IFCAnyHandle, ElementId> m_map = new Dictionary<IFCAnyHandle, ElementId>();
        public void Register(IFCAnyHandle handle, ElementId id) { m_map[handle] = id; }
        public ElementId Find(IFCAnyHandle handle) => m_map.TryGetValue(handle, out var id) ? id : ElementId.InvalidElementId;
    }

    public class FamilySymbolToTypeInfoCache
    {
        private readonly Dictionary<TypeObjectKey, FamilyTypeInfo> m_map = new Dictionary<TypeObjectKey, FamilyTypeInfo>();
        public FamilyTypeInfo Find(TypeObjectKey key) => m_map.TryGetValue(key, out var info) ? info : null;
        public void Register(TypeObjectKey key, FamilyTypeInfo info, bool isExtrusion) { m_map[key] = info; }
    }

    public class MaterialSetCache
    {
        private readonly Dictionary<ElementId, IFCAnyHandle> m_profileSets = new Dictionary<ElementId, IFCAnyHandle>();
        private readonly Dictionary<ElementId, IFCAnyHandle> m_layerSets = new Dictionary<ElementId, IFCAnyHandle>();
        public IFCAnyHandle FindProfileSet(ElementId typeId) => m_profileSets.TryGetValue(typeId, out var h) ? h : null;
        public IFCAnyHandle FindLayerSet(ElementId typeId) => m_layerSets.TryGetValue(typeId, out var h) ? h : null;
        public void RegisterProfileSet(ElementId typeId, IFCAnyHandle handle) { m_profileSets[typeId] = handle; }
    }

    /// <summary>The caches of one export run.</summary>
    public static class ExporterCacheManager
    {
        public static ExportOptionsCache ExportOptionsCache { get; private set; } = new ExportOptionsCache();
        public static LevelInfoCache LevelInfoCache { get; private set; } = new LevelInfoCache();
        public static ElementTypeToHandleCache ElementTypeToHandleCache { get; private set; } = new ElementTypeToHandleCache();
        public static TypeRelationsCache TypeRelationsCache { get; private set; } = new TypeRelationsCache();
        public static ElementToHandleCache ElementToHandleCache { get; private set; } = new ElementToHandleCache();
        public static HandleToElementCache HandleToElementCache { get; private set; } = new HandleToElementCache();
        public static FamilySymbolToTypeInfoCache FamilySymbolToTypeInfoCache { get; private set; } = new FamilySymbolToTypeInfoCache();
        public static MaterialSetCache MaterialSetCache { get; private set; } = new MaterialSetCache();
        public static IFCAnyHandle OwnerHistoryHandle { get; set; }
        public static IFCAnyHandle ProjectHandle { get; set; }
        public static IFCAnyHandle SiteHandle { get; set; }
        public static IFCAnyHandle BuildingHandle { get; set; }

        public static void Clear()
        {
            ExportOptionsCache = new ExportOptionsCache();
            LevelInfoCache = new LevelInfoCache();
            ElementTypeToHandleCache = new ElementTypeToHandleCache();
            TypeRelationsCache = new TypeRelationsCache();
            ElementToHandleCache = new ElementToHandleCache();
            HandleToElementCache = new HandleToElementCache();
            FamilySymbolToTypeInfoCache = new FamilySymbolToTypeInfoCache();
            MaterialSetCache = new MaterialSetCache();
            OwnerHistoryHandle = ProjectHandle = SiteHandle = BuildingHandle = null;
        }
    }

    public static class GUIDUtil
    {
        private const string Base64Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        /// <summary>The 22-character IFC form of a GUID (128 bits in base 64, the first character holding 2 bits).</summary>
        public static string ConvertToIFCGuid(Guid guid)
        {
            byte[] b = guid.ToByteArray();
            // the GUID's canonical byte order (as written in its text form)
            byte[] bytes = { b[3], b[2], b[1], b[0], b[5], b[4], b[7], b[6], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15] };
            var sb = new StringBuilder(22);
            System.Numerics.BigInteger n = new System.Numerics.BigInteger(Reverse(bytes));
            var digits = new char[22];
            for (int i = 21; i >= 0; i--) { digits[i] = Base64Chars[(int)(n % 64)]; n /= 64; }
            return new string(digits);
        }

        private static byte[] Reverse(byte[] bigEndian)
        {
            var little = new byte[bigEndian.Length + 1];  // trailing zero keeps the value positive
            for (int i = 0; i < bigEndian.Length; i++) little[i] = bigEndian[bigEndian.Length - 1 - i];
            return little;
        }

        public static string CreateGUIDString(IFCEntityType type, params object[] parts)
        {
            var sb = new StringBuilder(type.ToString());
            foreach (object part in parts) sb.Append(' ').Append(part is IFCAnyHandle h ? "#" + h.Id : part?.ToString());
            return sb.ToString();
        }

        /// <summary>A GUID derived from the key: the same key always gives the same GUID.</summary>
        public static string GenerateIFCGuidFrom(string key, bool implementationOldHashAlgorithm)
        {
            using (var md5 = MD5.Create())
                return ConvertToIFCGuid(new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(key))));
        }

        public static string GenerateIFCGuidFrom(Element element, IFCExportInfoPair exportType) =>
            GenerateIFCGuidFrom(CreateGUIDString(exportType.ExportType, element.UniqueId), false);

        public static string CreateGUID(Element element) => GenerateIFCGuidFrom(element.UniqueId, false);

        public static string CreateGUID() => ConvertToIFCGuid(Guid.NewGuid());
    }

    public static class NamingUtil
    {
        public static string GetIFCName(Element element) => element?.Name;
        /// <summary>
        /// This stub returns originalValue unchanged, whereas the exporter's version first looks
        /// for an override parameter on the element.
        /// </summary>
        public static string GetNameOverride(Element element, string originalValue) => originalValue;
        public static string GetDescriptionOverride(Element element, string originalValue) => originalValue;
        public static string GetObjectTypeOverride(Element element, string originalValue) => originalValue;
        public static string GetTagOverride(Element element) => element?.Id.ToString();
        public static string CreateIFCObjectName(ExporterIFC exporterIFC, Element element) =>
            (element?.Document.GetElement(element.GetTypeId()) as ElementType)?.Name;
    }

    public static class ExporterUtil
    {
        public static void SetGlobalId(IFCAnyHandle handle, string globalId, Element element)
        {
            handle.SetAttribute("GlobalId", IFCData.CreateString(globalId ?? (element != null ? GUIDUtil.CreateGUID(element) : GUIDUtil.CreateGUID())));
        }

        /// <summary>
        /// This stub ignores zDir and xDir and gives the IfcAxis2Placement3D only a Location,
        /// written as a list of three doubles, whereas the exporter writes a cartesian point and
        /// the axis and reference directions.
        /// </summary>
        public static IFCAnyHandle CreateLocalPlacement(IFCFile file, IFCAnyHandle relativeTo, XYZ origin, XYZ zDir, XYZ xDir)
        {
            IFCAnyHandle placement = file.CreateInstance("IfcLocalPlacement");
            if (relativeTo != null) placement.SetAttribute("PlacementRelTo", IFCData.CreateIFCAnyHandle(relativeTo));
            IFCAnyHandle axis = file.CreateInstance("IfcAxis2Placement3D");
            axis.SetAttribute("Location", IFCData.CreateAggregate(new List<IFCData> { IFCData.CreateDouble(origin.X), IFCData.CreateDouble(origin.Y), IFCData.CreateDouble(origin.Z) }));
            placement.SetAttribute("RelativePlacement", IFCData.CreateIFCAnyHandle(axis));
            return placement;
        }

        /// <summary>
        /// This stub writes nothing, whereas the exporter's version writes the element's property
        /// sets and quantities.
        /// </summary>
        public static void ExportRelatedProperties(ExporterIFC exporterIFC, Element element, ProductWrapper productWrapper) { }
    }

    /// <summary>Material associations (IfcRelAssociatesMaterial) written into the export file.</summary>
    public static class CategoryUtil
    {
        public static IList<Tuple<IFCAnyHandle, ElementId>> MaterialAssociations { get; } = new List<Tuple<IFCAnyHandle, ElementId>>();
        /// <summary>
        /// This stub writes no IfcRelAssociatesMaterial. It only records each instance and material
        /// id pair in MaterialAssociations, and a null list adds nothing.
        /// </summary>
        public static void CreateMaterialAssociation(ExporterIFC exporterIFC, IFCAnyHandle instance, ICollection<ElementId> materialIds)
        {
            if (materialIds == null) return;
            foreach (ElementId id in materialIds) MaterialAssociations.Add(Tuple.Create(instance, id));
        }
        public static void CreateMaterialAssociation(IFCAnyHandle instance, IFCAnyHandle materialHandle)
        {
            instance.SetAttribute("HasAssociations", IFCData.CreateIFCAnyHandle(materialHandle));
        }
    }

    public static class ClassificationUtil
    {
        /// <summary>
        /// Both methods do nothing in this stub, whereas the exporter's versions create
        /// classification references from the element's classification parameters.
        /// </summary>
        public static void CreateClassification(ExporterIFC exporterIFC, IFCFile file, Element element, IFCAnyHandle elemHnd) { }
        public static void CreateUniformatClassification(ExporterIFC exporterIFC, IFCFile file, Element element, IFCAnyHandle elemHnd) { }
    }

    public static class SpaceBoundingElementUtil
    {
        /// <summary>
        /// This stub does nothing, while the exporter records the element for space boundary
        /// export.
        /// </summary>
        public static void RegisterSpaceBoundingElementHandle(ExporterIFC exporterIFC, IFCAnyHandle elemHnd, ElementId elemId, ElementId levelId) { }
    }

    public static class RepresentationUtil
    {
        /// <summary>A column or member whose representation is a standard case (an extrusion body).</summary>
        public static bool RepresentationForStandardCaseFromProduct(IFCEntityType type, IFCAnyHandle product) =>
            (type == IFCEntityType.IfcColumn || type == IFCEntityType.IfcMember || type == IFCEntityType.IfcBeam) && product?.GetAttribute("Representation") != null;
    }
}

namespace Revit.IFC.Export.Utility
{
    /// <summary>The status bar text of the export; the stand-in keeps the last text set.</summary>
    public class RevitStatusBar
    {
        private RevitStatusBar() { }
        public static RevitStatusBar Create() => new RevitStatusBar();
        public string Text { get; private set; }
        public void Set(string text) { Text = text; }
    }
}
