// Stands in for the host API's IFC export namespace (Autodesk.Revit.DB.IFC): the export session
// (ExporterIFC), the in-memory IFC file, entity handles with their attributes, attribute data values,
// the product wrapper, level info and the export helpers that the steel connections' IFC converters call.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.IFC
{
    public enum IFCLogical { False = 0, True = 1, Unknown = 2 }

    public enum IFCDataPrimitiveType { Unknown, String, Instance, Double, Integer, Boolean, Logical, Enumeration, Aggregate }

    /// <summary>An attribute value: a primitive, an enumeration label, an entity handle or a list, with an optional defined type name.</summary>
    public class IFCData
    {
        private readonly object m_value;
        private IFCData(IFCDataPrimitiveType type, object value, string typeName = null) { PrimitiveType = type; m_value = value; TypeName = typeName; }
        public IFCDataPrimitiveType PrimitiveType { get; }
        /// <summary>The defined type the value was written as (e.g. IfcLabel), or null.</summary>
        public string TypeName { get; }
        public bool HasValue => m_value != null;

        public static IFCData CreateString(string value) => new IFCData(IFCDataPrimitiveType.String, value);
        public static IFCData CreateDouble(double value) => new IFCData(IFCDataPrimitiveType.Double, value);
        public static IFCData CreateInteger(int value) => new IFCData(IFCDataPrimitiveType.Integer, value);
        public static IFCData CreateBoolean(bool value) => new IFCData(IFCDataPrimitiveType.Boolean, value);
        public static IFCData CreateLogical(IFCLogical value) => new IFCData(IFCDataPrimitiveType.Logical, value);
        public static IFCData CreateEnumeration(string value) => new IFCData(IFCDataPrimitiveType.Enumeration, value);
        public static IFCData CreateIFCAnyHandle(IFCAnyHandle value) => new IFCData(IFCDataPrimitiveType.Instance, value);
        public static IFCData CreateStringOfType(string value, string typeName) => new IFCData(IFCDataPrimitiveType.String, value, typeName);
        public static IFCData CreateDoubleOfType(double value, string typeName) => new IFCData(IFCDataPrimitiveType.Double, value, typeName);
        public static IFCData CreateIntegerOfType(int value, string typeName) => new IFCData(IFCDataPrimitiveType.Integer, value, typeName);
        public static IFCData CreateBooleanOfType(bool value, string typeName) => new IFCData(IFCDataPrimitiveType.Boolean, value, typeName);
        public static IFCData CreateLogicalOfType(IFCLogical value, string typeName) => new IFCData(IFCDataPrimitiveType.Logical, value, typeName);
        /// <summary>A list value (the stand-in's form of the host's aggregate).</summary>
        public static IFCData CreateAggregate(IList<IFCData> values) => new IFCData(IFCDataPrimitiveType.Aggregate, values);

        public string AsString() => m_value as string;
        public double AsDouble() => Convert.ToDouble(m_value);
        public int AsInteger() => Convert.ToInt32(m_value);
        public bool AsBoolean() => (bool)m_value;
        public IFCLogical AsLogical() => (IFCLogical)m_value;
        public IFCAnyHandle AsInstance() => m_value as IFCAnyHandle;
        public IList<IFCData> AsAggregate() => m_value as IList<IFCData>;
        public static explicit operator IFCAnyHandle(IFCData data) => data.AsInstance();
        public static explicit operator double(IFCData data) => data.AsDouble();
    }

    /// <summary>An entity instance of an IFC file: its entity type name and its attributes.</summary>
    public class IFCAnyHandle
    {
        private readonly Dictionary<string, IFCData> m_attributes = new Dictionary<string, IFCData>();
        private IFCFile m_file;
        internal IFCAnyHandle(IFCFile file, string typeName, int id) { m_file = file; TypeName = typeName; Id = id; }
        public string TypeName { get; }
        public int Id { get; }
        public bool HasValue => m_file != null;
        public bool IsValidObject => true;
        public void SetAttribute(string name, IFCData value) { m_attributes[name] = value; }
        public IFCData GetAttribute(string name) => m_attributes.TryGetValue(name, out var value) ? value : null;
        public bool IsSubTypeOf(string typeName) => TypeName == typeName;
        public void Delete()
        {
            m_file?.Remove(this);
            m_file = null;
        }
    }

    /// <summary>The IFC file being written: the entity instances created in it.</summary>
    public class IFCFile
    {
        private readonly List<IFCAnyHandle> m_instances = new List<IFCAnyHandle>();
        private int m_nextId = 1;
        public IFCAnyHandle CreateInstance(string typeName)
        {
            var handle = new IFCAnyHandle(this, typeName, m_nextId++);
            m_instances.Add(handle);
            return handle;
        }
        public IList<IFCAnyHandle> GetInstances(string typeName, bool includeSubTypes) => m_instances.FindAll(h => h.TypeName == typeName);
        internal void Remove(IFCAnyHandle handle) { m_instances.Remove(handle); }
    }

    /// <summary>One export session: the file written and its geometric context.</summary>
    public class ExporterIFC
    {
        private readonly IFCFile m_file;
        private IFCAnyHandle m_context;
        public ExporterIFC(IFCFile file) { m_file = file; }
        public IFCFile GetFile() => m_file;
        public IFCAnyHandle Get3DContextHandle(string identifier) =>
            m_context ?? (m_context = m_file?.CreateInstance("IfcGeometricRepresentationContext"));
    }

    /// <summary>A storey of the export: its elevation, the distance to the next one and its placement.</summary>
    public class IFCLevelInfo
    {
        private readonly IFCAnyHandle m_placement;
        public IFCLevelInfo(double elevation, double distanceToNextLevel, IFCAnyHandle localPlacement)
        { Elevation = elevation; DistanceToNextLevel = distanceToNextLevel; m_placement = localPlacement; }
        public double Elevation { get; }
        public double DistanceToNextLevel { get; }
        public IFCAnyHandle GetLocalPlacement() => m_placement;
    }

    public class IFCExtrusionCreationData : IDisposable { public void Dispose() { } }

    /// <summary>Collects the products an element exports, with the storey each one is placed on.</summary>
    public class IFCProductWrapper : IDisposable
    {
        private readonly Dictionary<IFCAnyHandle, IFCLevelInfo> m_products = new Dictionary<IFCAnyHandle, IFCLevelInfo>();
        private IFCProductWrapper() { }
        public static IFCProductWrapper Create(ExporterIFC exporterIFC, bool allowRelateToLevel) => new IFCProductWrapper();
        public void AddElement(IFCAnyHandle handle, IFCLevelInfo levelInfo, IFCExtrusionCreationData data, bool relateToLevel) { m_products[handle] = levelInfo; }
        public IFCExtrusionCreationData FindExtrusionCreationParameters(IFCAnyHandle handle) => null;
        /// <summary>The products added, each with its storey (null: none).</summary>
        public IDictionary<IFCAnyHandle, IFCLevelInfo> Products => m_products;
        public void Dispose() { }
    }

    public static partial class ExporterIFCUtils
    {
        public static FamilySymbol GetOriginalSymbol(FamilyInstance familyInstance) => familyInstance?.Symbol;

        /// <summary>The placement of an element relative to a storey's placement: the offset between their origins.</summary>
        public static Transform GetRelativeLocalPlacementOffsetTransform(IFCAnyHandle placement, IFCAnyHandle relativeTo) => Transform.Identity;
    }
}

namespace Autodesk.Revit.DB.IFC
{
    /// <summary>A group of changes to the IFC file; the stand-in writes at once, so commit and roll back only close it.</summary>
    public class IFCTransaction : IDisposable
    {
        public IFCTransaction(IFCFile file) { }
        public void Commit() { }
        public void RollBack() { }
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.DB
{
    partial class Face
    {
        /// <summary>The material of the face (invalid: none).</summary>
        public ElementId MaterialElementId { get; set; } = ElementId.InvalidElementId;
    }

    public partial class GeometryInstance : GeometryObject
    {
        /// <summary>The geometry of the symbol in its own coordinates.</summary>
        public GeometryElement SymbolGeometry { get; set; }
    }
}
