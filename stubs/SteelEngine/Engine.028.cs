// Stands in for the steel detailing engine's .NET API that the steel connections part (028) calls:
// the object model (filer objects, beams, plates, bolts, welds, features, joints), its database and
// document access, settings, tables, repository, applicability ranges. Where the engine only executes, plain.
namespace ASDataObjects.AstorBase
{
    public partial class Material
    {
        public int Group { get; set; }
        public string Key { get; set; }
        public object RunName { get; set; }
        public double Fu { get; set; }
        public double Fy { get; set; }
        public double E { get; set; }
        public object weight { get; set; }
        public string HatchPattern { get; set; }
    }

}

namespace ASRepository
{
    public partial class Criteria
    {
        public partial class SingleSelByPropValue<T0, T1>
        {
            public object PropName { get; set; }
            public T1 Value { get; set; }
        }
        
        public partial class SelByPropValue<T0, T1>
        {
            public string PropName { get; set; }
            public T1 Value { get; set; }
        }
        
        public partial class SelectAll<T>
        {
        }
        
    }

    public partial class DatabaseDiagnose
    {
        public static string GetConnectionString(global::ASRepository.eDatabase db) { return default; }
        public static string Diagnose(object logFile) { return default; }
    }

    public partial class DatabaseFactory
    {
        public static global::ASRepository.IDatabase CreateDatabase() { return default; }
    }

    public partial class DatabaseUpdater
    {
        public global::ASRepository.DatabaseUpdater Instance { get; set; }
        public void UpdateAllASDatabases() { }
        public void PatchAllASDatabases() { }
    }

    public partial class DbFile
    {
        public DbFile(string dataBaseFilePath) { }
        public DbFile() { }
    }

    public enum eDatabase
    {
        POINTER_DATABASE,
        CONNECTION_DATABASE,
        PREFERENCE_DATABASE,
        PROPERTY_DATABASE,
        TEMPLATE_DATABASE,
        MATERIAL_DESIGN_DATABASE,
        DOMAIN_DATABASE,
        QUALITY_DATABASE,
        JOINT_DESIGNER_DATABASE
    }

    public partial interface IDatabase
    {
        int DetachDatabase(global::ASRepository.DbFile arg0, bool arg1) ;
        int TestConnection(global::ASRepository.eDatabase db, ref string strMsg) ;
        string GetDatabasePath(global::ASRepository.eDatabase db) ;
    }

    public partial interface IDatabaseContextManager
    {
    }

    public partial interface IRepository<T>
    {
    }

    public partial interface IRepositoryContext
    {
    }

    public partial class Migration
    {
        public static global::ASRepository.DatabaseUpdater DatabaseUpdater { get; set; }
    }

}

namespace Autodesk.AdvanceSteel
{
    public partial class ASServicesMgd
    {
        public static void InitializeManagedComponents() { }
    }

}

namespace Autodesk.AdvanceSteel.ApplicabilityRanges
{
    public partial class RuleApplicabilityObjectDescriptor
    {
        public void AddValue(global::Autodesk.AdvanceSteel.DotNetRoots.Units.RuleApplicabilityValue arg0) { }
    }

    public partial class RuleApplicabilityRangeTable
    {
        public bool Validate(global::Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityObjectDescriptor[] arg0, object arg1) { return default; }
        public byte[] Data { get; set; }
    }

    public partial class Unit
    {
        public enum eUnitType
        {
            WFLUXFORCE,
            WFLUXMMOMENT,
            WFLUXSTRING,
            kNo_Type,
            kDistance,
            kLineicWeight,
            kGeneral
        }
        
    }

}

namespace Autodesk.AdvanceSteel.Arrangement
{
    public partial class Arranger
    {
        public global::Autodesk.AdvanceSteel.Arrangement.Arranger.eArrangerType Type { get; set; }
        public int NumberOfElements { get; set; }
        public double Radius { get; set; }
        public int Nx { get; set; }
        public int Ny { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Dx { get; set; }
        public double Wx { get; set; }
        public double Dy { get; set; }
        public double Wy { get; set; }
        public global::Autodesk.AdvanceSteel.Arrangement.Arranger.eBoundedSide BoundedSide { get; set; }
        public enum eArrangerType
        {
            CIRCLE,
            RECT_FINIT,
            RECT_INFINIT,
            INVALID_ARRANGER,
            kNone,
            kRectBound,
            kArc,
            kCircle,
            kRectC,
            kRect,
            kLine
        }
        
        public enum eBoundedSide
        {
            kNone,
            kCstatic
        }
        
    }

    public partial class BoundedRectArranger : global::Autodesk.AdvanceSteel.Arrangement.Arranger
    {
        public BoundedRectArranger(double length, double width) { }
        public BoundedRectArranger() { }
    }

    public partial class CircleArranger : global::Autodesk.AdvanceSteel.Arrangement.Arranger
    {
        public CircleArranger(global::Autodesk.AdvanceSteel.Geometry.Matrix2d arg0, double radius, int arg2) { }
        public CircleArranger() { }
    }

}

namespace Autodesk.AdvanceSteel.ASRealDWGLoader
{
    public partial class ASRealDWGEnabler
    {
        public void SetCurrentDatabase(object cADDatabase) { }
        public void SetCurrentDatabase(global::Autodesk.AdvanceSteel.CADLink.Database.Database database) { }
        public ASRealDWGEnabler(global::Autodesk.AdvanceSteel.CADLink.Database.Database defaultDb, bool arg1) { }
        public ASRealDWGEnabler() { }
        public bool EnableUndo(global::Autodesk.AdvanceSteel.CADLink.Database.Database m_oDb) { return default; }
        public bool Undo(global::Autodesk.AdvanceSteel.CADLink.Database.Database cadDatabase, int arg1) { return default; }
        public bool Redo(global::Autodesk.AdvanceSteel.CADLink.Database.Database cadDatabase, int arg1) { return default; }
    }

}

namespace Autodesk.AdvanceSteel.ASSettings
{
    public partial class AstorJointsCalculation
    {
        public static global::Autodesk.AdvanceSteel.ASSettings.AstorJointsCalculation Instance { get; set; }
        public global::System.Data.DataTable ReadTable(string arg0) { return default; }
    }

}

namespace Autodesk.AdvanceSteel.CADAccess
{
    public partial class AutoConnectionDescriptor
    {
        public object ObjectType { get; set; }
        public string ModelRole { get; set; }
        public string ExternalId { get; set; }
    }

    public partial class BeamAutoConnectionDescriptor : global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor
    {
        public object ObjectType { get; set; }
        public string ModelRole { get; set; }
        public string SectionName { get; set; }
        public string SectionClass { get; set; }
        public object DSTVType { get; set; }
        public double AngleForWebTest { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetLine(global::Autodesk.AdvanceSteel.Geometry.LineSeg3d arg0) { }
        public void SetAllZones(global::Autodesk.AdvanceSteel.CADAccess.ConnectionZoneNode startZone, global::Autodesk.AdvanceSteel.CADAccess.ConnectionZoneNode endZone, global::Autodesk.AdvanceSteel.CADAccess.ConnectionZoneVolume bodyZone) { }
        public double TS { get; set; }
    }

    public partial class ClassTypeFilter
    {
        public void AppendAcceptedBaseClass(object kPassiveConstructionObject) { }
        public void AppendAcceptedClass(object kPartConnectionInstanceObject) { }
        /// <summary>
        /// Filter returns 0 for every object here, and the Append methods store nothing; the engine
        /// answers from the accepted and rejected classes.
        /// </summary>
        public int Filter(object arg0) { return default; }
        public void AppendRejectedBaseClass(object baseOpenObject) { }
    }

    public partial class ConcreteBeamAutoConnectionDescriptor : global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor
    {
        public object ObjectType { get; set; }
        public string ModelRole { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetLine(global::Autodesk.AdvanceSteel.Geometry.LineSeg3d arg0) { }
        public void SetBodyZone(global::Autodesk.AdvanceSteel.CADAccess.ConnectionZoneVolume bodyZone) { }
    }

    public partial class ConnectionZone
    {
        public enum ZoneId
        {
            kNodeStart,
            kNodeEnd,
            kBody,
            kPlanarBody
        }
        
    }

    public partial class ConnectionZoneNode
    {
        public ConnectionZoneNode(global::Autodesk.AdvanceSteel.CADAccess.BeamAutoConnectionDescriptor creator) { }
        public ConnectionZoneNode() { }
        public double Limits { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.ConnectionZone.ZoneId Key { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Extents GeomExtents { get; set; }
    }

    public partial class ConnectionZoneVolume
    {
        public ConnectionZoneVolume(global::Autodesk.AdvanceSteel.CADAccess.BeamAutoConnectionDescriptor creator) { }
        public ConnectionZoneVolume() { }
        public ConnectionZoneVolume(global::Autodesk.AdvanceSteel.CADAccess.ConcreteBeamAutoConnectionDescriptor creator) { }
        public ConnectionZoneVolume(global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor creator) { }
        public double Limits { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.ConnectionZone.ZoneId Key { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Extents GeomExtents { get; set; }
    }

    public partial class DatabaseManager
    {
        public static global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetReprId(global::Autodesk.AdvanceSteel.CADAccess.FilerObject foAS) { return default; }
        /// <summary>
        /// Open returns null for every id in this stub, unlike the engine, which opens the object
        /// behind the id; GetFilerObject and GetFilerObjectByHandle also return null.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.CADAccess.FilerObject Open(global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId clObjId) { return default; }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetReprId(object drivingPCO) { return default; }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetFilerObjectId(object dwgOId) { return default; }
        public static global::Autodesk.AdvanceSteel.CADAccess.FilerObject Open(object childId) { return default; }
        /// <summary>
        /// Sets the array to null rather than an empty array, so a foreach over it throws
        /// NullReferenceException; the engine fills it with the model ids the filter accepts.
        /// </summary>
        public static void GetModelObjectIds(out global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId[] aPartConnectionInstances, global::Autodesk.AdvanceSteel.CADAccess.ClassTypeFilter classFilter) { aPartConnectionInstances = default; }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetFilerObjectId(global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId insertedConn) { return default; }
    }

    public partial class FilerObject : global::System.Object
    {
        public string Handle { get; set; }
        /// <summary>
        /// Returns kBeamWeldObject for every object here, because the default of an enum is its
        /// first member (value 0); the engine returns the object's actual type.
        /// </summary>
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType Type() { return default; }
        public void markChanged(bool arg0) { }
        public static global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetFilerObjectByHandle(string asHandle) { return default; }
        public static object GetFilerObject(object handle) { return default; }
        public global::System.Guid GetUniqueId() { return default; }
        public static global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetFilerObject(global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId filerId) { return default; }
        public void DelFromDb() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetObjectId() { return default; }
        /// <summary>
        /// Accept calls no visit method here; the engine dispatches to the visitor's method for the
        /// object's type.
        /// </summary>
        public void Accept(global::Autodesk.AdvanceSteel.Modelling.VisitorBase templCreationVisitor) { }
        public bool SkipEraseEnvironment { get; set; }
        /// <summary>
        /// IsKindOf returns false for any class here, so no type test built on it ever matches,
        /// unlike the engine.
        /// </summary>
        public bool IsKindOf(object kBeam) { return default; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetIndependentDriver() { return default; }
        public void AddFeature(global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature asFetaure) { }
        public void setXData(string arg0, byte[] data) { }
        /// <summary>
        /// getXData returns null here even after setXData, which stores nothing; the engine returns
        /// the bytes stored under that key.
        /// </summary>
        public byte[] getXData(string arg0) { return default; }
        public enum eFilletTypes
        {
            kChamfer
        }
        
        public enum eObjectType
        {
            kBeamWeldObject,
            kConcreteBeamWeldObject,
            kIsolatedFootingWeldObject,
            kPlateWeldObject,
            kConcreteSlabWeldObject,
            kConcreteWallWeldObject,
            kPassiveConstructionObject,
            kPlate,
            kPartConnectionInstanceObject,
            kUnknown,
            kAtomicElement,
            kBeam,
            kScrewBoltPattern,
            kAnchorPattern,
            kUnknownEntity,
            kBoltGroupPattern,
            kCircleBoltGroupPattern,
            kHorizontalBoltLine,
            kSquareBoltGroupPattern,
            kVerticalBoltLine,
            kGridBoltGroupPattern,
            kRectangularBoltGroupPattern,
            kAnchorGroup,
            kShearCapShearPatternConnected,
            kWeldGroup,
            kUserAutoConnection,
            kAutoConnection,
            kShortening,
            kCopeSkewed,
            kBevelCut,
            kHolePattern,
            kRectangularHolePattern,
            kContourCut,
            kPlateContourCut,
            Con,
            Param,
            StandWallElement,
            BaseOpenObject,
            BaseObject,
            EntityObject,
            DependencyLeader,
            BeamStart,
            BeamEnd,
            StdBeamSystem,
            StandWallElementSystem,
            BeamAttachment,
            PointListElement,
            Box,
            PositionPlane,
            Curve,
            RotatedBox,
            AXISystem,
            BoundaryClip,
            BaseOpenObjectData,
            ConnectionContentBase,
            Point,
            Profile,
            PositionLine,
            StdPlate,
            kNotchPlate,
            kMultiContourNotch,
            kFeatureHole,
            kFeatureHoleBeam,
            kConnector,
            kUserAutoConnectObj,
            // base classes the IFC converters (071) filter by
            kConstructionElement,
            kConnection,
            kFeatureBase,
            kDimensionLinear,
            kDimension,
            kGeomElement,
            kDrawingBase,
            kDrawingPartsListProperties,
            kDrawingPartsList,
            kDrawingEntity,
            kParameterFile,
            kSectionManager,
            kViewsManager,
            kGeometryManager,
            kDrawingManager,
            kSymbolLibrary,
            kAssemblyManager,
            kAssembly,
            kXYPosition,
            kText,
            kDataSetPointUcs,
            kDataSetPoint,
            kAdvSteelEntity,
            kAdvSteelDataSet,
            kBoltGroup,
            kWeld
        }
        
    }

    public partial class RuleApplicabilityBeamDescriptor : global::Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityObjectDescriptor
    {
        public RuleApplicabilityBeamDescriptor(int integerValue, global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId arg1) { }
        public RuleApplicabilityBeamDescriptor() { }
    }

    public partial class SurfaceElemAutoConnectionDescriptor : global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor
    {
        public void SetPolyline(global::Autodesk.AdvanceSteel.Geometry.Polyline3d poly) { }
        public void SetBodyZone(global::Autodesk.AdvanceSteel.CADAccess.ConnectionZoneVolume body) { }
    }

}

namespace Autodesk.AdvanceSteel.CADLink.Database
{
    public partial class Database
    {
        public global::System.IntPtr Internal { get; set; }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.Database CreateDatabase(bool arg0, bool arg1) { return default; }
        /// <summary>
        /// Open returns false without reading the file, and SaveAs likewise returns false and
        /// writes nothing; the engine loads and saves the drawing.
        /// </summary>
        public bool Open(string strDwgPath) { return default; }
        public void Save() { }
        public void CloseInput(bool arg0) { }
        public void ReleaseDatabase() { }
        public bool SaveAs(string templFile) { return default; }
        public string FileName { get; set; }
    }

    public partial class ObjectId
    {
        /// <summary>
        /// IsNull returns false for every id here, even for kNull, which itself reads null until
        /// assigned; the engine reports whether the id refers to no object.
        /// </summary>
        public bool IsNull() { return default; }
        public object AsOldId() { return default; }
        public string Handle { get; set; }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId kNull { get; set; }
        public ObjectId(object oldIdPtr) { }
        public ObjectId() { }
    }

}

namespace Autodesk.AdvanceSteel.Connection
{
    public partial class Connection
    {
        /// <summary>
        /// getNumberOfMeans returns 0 and getMeans returns null here, so loops over a connection's
        /// means run zero times; the engine reports the connection's real means.
        /// </summary>
        public int getNumberOfMeans() { return default; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement getMeans(int arg0) { return default; }
        public int NumberOfDrivenConObj { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject GetDrivenConObj(int i) { return default; }
        public string Handle { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
    }

    public partial class ConnectionHoleFeature : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public global::Autodesk.AdvanceSteel.Arrangement.Arranger Arranger { get; set; }
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetOwner() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public global::Autodesk.AdvanceSteel.Contours.Hole Hole { get; set; }
        public void SetHoleType(object type) { }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CSExact { get; set; }
        public double Depth { get; set; }
        public void updateYourself() { }
    }

}

namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    public partial class ActiveConstructionElement : global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement
    {
        public int NumberOfDrivenConObj { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject GetDrivenConObj(int i) { return default; }
        public bool IsKindOf(object kBeam) { return default; }
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public object DrivingPassiveConstructionObject { get; set; }
        public int getAttributeStatus(object kAttrType) { return default; }
        public static void setConstructionUpdateValidator(global::Autodesk.AdvanceSteel.Modelling.SteelModelUpdateValidator arg0) { }
    }

    public partial class AstorSettings
    {
        public static global::Autodesk.AdvanceSteel.ConstructionTypes.AstorSettings Instance { get; set; }
        /// <summary>
        /// GetDefaultInt and GetDefaultDouble return 0 for any key here instead of the stored
        /// default value.
        /// </summary>
        public int GetDefaultInt(int arg0, string arg1) { return default; }
        public double GetDefaultDouble(int arg0, string arg1) { return default; }
    }

    public partial class AtomicElement : global::Autodesk.AdvanceSteel.ConstructionTypes.ActiveConstructionElement
    {
        /// <summary>
        /// GetFeatures returns null rather than an empty sequence, so enumerating it throws
        /// NullReferenceException; the engine lists the element's features.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> GetFeatures(bool arg0) { return default; }
        public void GetConnectedElements(out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> connectedIds) { connectedIds = default; }
        public int NumberOfDrivenConObj { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject GetDrivenConObj(int i) { return default; }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetObjectId() { return default; }
        public string Material { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public global::Autodesk.AdvanceSteel.Connection.Connection GetConnection() { return default; }
        public void DelFeature(global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature holePattern) { }
        public string Coating { get; set; }
        public void GetConnectedElements(out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> dummyHostIds, int arg1) { dummyHostIds = default; }
        public enum eAssemblyLocation
        {
            
        }
        
    }

    public partial class AutoConnectionUtilities
    {
        public static string[] ApplyFiltering(global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor[] arg0) { return default; }
        /// <summary>
        /// PropagateJoint leaves both ref arrays exactly as passed in; the engine fills them from
        /// the propagation.
        /// </summary>
        public static void PropagateJoint(global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject autoConn, global::Autodesk.AdvanceSteel.CADAccess.AutoConnectionDescriptor[] arg1, ref string[][] rvtIds, ref global::Autodesk.AdvanceSteel.Geometry.Point3d[][] ui) { }
    }

    public partial class AutoConstructionObject : global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject
    {
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivens { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public string Handle { get; set; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivers { get; set; }
        public void SetUniqueId(global::System.Guid transientUID) { }
    }

    public partial class CompoundConstructionObject
    {
    }

    public partial class ConnectedElementOrder
    {
        public static object Ordered { get; set; }
    }

    public partial class ConnectionConstructionObject : global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject
    {
        public global::Autodesk.AdvanceSteel.Connection.Connection GetConnection() { return default; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivers { get; set; }
    }

    public partial class ConnectionErrors
    {
        /// <summary>
        /// These codes are settable statics that all read 0 here, so Success,
        /// ElementIsNotConnection and NoElementsForPropagation compare equal unless they are
        /// assigned; the engine gives distinct codes.
        /// </summary>
        public static int ElementIsNotConnection { get; set; }
        public static int NoElementsForPropagation { get; set; }
        public static int Success { get; set; }
    }

    partial class ConstructionElement
    {
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject DrivingPassiveConstructionObject { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public void SetUniqueId(global::System.Guid guid) { }
        public string Handle { get; set; }
        public string Role { get; set; }
        public enum eObjAttributeState
        {
            kAttrStateEditable
        }
        
    }

    public partial class DataConvert
    {
        /// <summary>
        /// Reads 0 here until assigned, while a foot is 304.8 mm, so any length multiplied by it
        /// comes out 0.
        /// </summary>
        public static double FootToMM { get; set; }
    }

    public enum eConstructionElementType
    {
        kPlate
    }

    public partial class ExternalConElement : global::Autodesk.AdvanceSteel.ConstructionTypes.ActiveConstructionElement
    {
        public void WriteToDb() { }
        public global::System.Guid GetUniqueId() { return default; }
        public object CS { get; set; }
        public static void RegisterExternalResolver(global::Autodesk.AdvanceSteel.Modelling.IExternalElementResolver arg0) { }
    }

    public partial class FeatureObject : global::Autodesk.AdvanceSteel.ConstructionTypes.ActiveConstructionElement
    {
        public global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject DrivingPassiveConstructionObject { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetOwner() { return default; }
        public global::System.Guid GetUniqueId() { return default; }
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public bool IsKindOf(object kMultiContourNotch) { return default; }
    }

    public partial interface IExternalElement
    {
    }

    public partial interface IStressModuleJoint
    {
    }

    public partial class MainAlias : global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement
    {
    }

    public partial class PassiveConstructionObject : global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement
    {
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivers { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivens { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.RuleParameterSet ParameterSet { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.ConstructionRule Rule { get; set; }
        public bool ShouldDeleteDrivenWhenDeleteJoint { get; set; }
        public void ReplaceDrivers(global::System.Collections.Generic.Dictionary<global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement, global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement> oldToNewElements, bool arg1) { }
    }

    public partial class RuleApplicabilityCondition
    {
        /// <summary>
        /// Returns eNoSourceObjsProvided whatever descriptors are passed, because it is the only
        /// member and so the default value; the engine checks the descriptors.
        /// </summary>
        public global::Autodesk.AdvanceSteel.ConstructionTypes.RuleApplicabilityCondition.eValidationResult Validate(global::Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityObjectDescriptor[] arg0, object arg1) { return default; }
        public enum eValidationResult
        {
            eNoSourceObjsProvided
        }
        
    }

    public partial class RuleApplicabilityConnection
    {
        public RuleApplicabilityConnection(global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject obj) { }
        public RuleApplicabilityConnection() { }
        public void GetDriversInfo(out global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement[] drivers, out object ends_) { drivers = default; ends_ = default; }
        public void GetDriversInfo(out global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement[] drivers, out global::Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityPropertyId.eLocation[] ends_) { drivers = default; ends_ = default; }
    }

    public partial class RuleApplicabilityRangeRow
    {
        public global::Autodesk.AdvanceSteel.ConstructionTypes.RuleApplicabilityCondition.eValidationResult Validate(global::Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityObjectDescriptor[] arg0, object arg1) { return default; }
    }

    public partial class UserAutoConstructionObject : global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject
    {
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADAccess.FilerObject> InputObjects { get; set; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADAccess.FilerObject> CreatedObjects { get; set; }
        public string GetLastReportFilename() { return default; }
        public string NewRuleTypeRunName { get; set; }
        public bool UseDetailedTorsors { get; set; }
        public string NSAModuleName { get; set; }
        public string NSAModuleStandard { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler SaveNSAModuleFiler(object arg0) { return default; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler Save() { return default; }
        public void Load(object filer) { }
        public void markChanged() { }
        public global::Autodesk.AdvanceSteel.StructuralAnalysis.Effort[] GetNSAModuleEfforts(string moduleId, string standardId) { return default; }
        public void LoadNSAModuleFiler(object arg0, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointDesignData) { }
        public void Dispose() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId GetObjectId() { return default; }
        /// <summary>
        /// The constructors ignore every argument, so NewRuleTypeRunName, InputObjects and the
        /// other properties keep their defaults instead of taking the rule type, inputs and filer.
        /// </summary>
        public UserAutoConstructionObject(string connectionTypeRuleType, global::System.Collections.Generic.List<global::System.Tuple<global::Autodesk.AdvanceSteel.CADAccess.FilerObject, global::Autodesk.AdvanceSteel.Geometry.Point3d>> inputs, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointFilter, global::System.Guid parentUid, object arg4) { }
        public UserAutoConstructionObject() { }
        public void GetAvailableDesignModules(ref global::System.Collections.Generic.Dictionary<string, string> availableDesignModules, ref string currentDesignModuleName) { }
        public string NSAModuleInternalName { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler SaveNSAModuleFiler(string moduleFilerName) { return default; }
        public void LoadNSAModuleFiler(string moduleFilerName, object filer) { }
        /// <summary>
        /// AddNSAModuleEffort stores nothing, so GetNSAModuleEfforts still returns null afterwards
        /// instead of the efforts that were added.
        /// </summary>
        public void AddNSAModuleEffort(object nSAModuleName, object nSAModuleStandard, global::Autodesk.AdvanceSteel.StructuralAnalysis.Effort eff) { }
        public void DelFromDb() { }
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivens { get; set; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivers { get; set; }
        public UserAutoConstructionObject(object newRuleTypeRunName, global::System.Collections.Generic.List<global::System.Tuple<global::Autodesk.AdvanceSteel.CADAccess.FilerObject, global::Autodesk.AdvanceSteel.Geometry.Point3d>> newPoints, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler filerDetailedConnection) { }
        public void WriteToDb() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId Id { get; set; }
        public UserAutoConstructionObject(string connTypeCmd, global::System.Collections.Generic.List<global::System.Tuple<global::Autodesk.AdvanceSteel.CADAccess.FilerObject, global::Autodesk.AdvanceSteel.Geometry.Point3d>> connInput, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler connFiler, object arg3) { }
        public bool UpdateWhenDriverFeatChanged { get; set; }
        public void Update() { }
        public void SetInputObjects(global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADAccess.FilerObject> inputObjects, global::System.Collections.Generic.List<int> indexes) { }
        public void Load(global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointFiler) { }
        public void UpdateDrivenConstruction() { }
        public string GetLastReportFilename(bool arg0) { return default; }
        public void RemoveNSAModuleEfforts(string moduleName, string moduleNorm) { }
        public void AddNSAModuleEffort(string moduleName, string moduleNorm, global::Autodesk.AdvanceSteel.StructuralAnalysis.Effort arg2) { }
        public void markChanged(bool arg0) { }
        public void SetOutputReportPath(string reportOutPath) { }
        /// <summary>
        /// Returns AcosNodeDirty, the first NodeStatus member and so the default, with a null
        /// message and report file, whatever joint is passed; PresizeJoint does the same, unlike
        /// the engine, which runs the check.
        /// </summary>
        public global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.NodeStatus CheckJoint(global::Autodesk.AdvanceSteel.ConstructionTypes.IStressModuleJoint stressModuleJoint, out string outputMessage, out string outputReportFile) { outputMessage = default; outputReportFile = default; return default; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.NodeStatus PresizeJoint(global::Autodesk.AdvanceSteel.ConstructionTypes.IStressModuleJoint stressModuleJoint, out string outputMessage, out string outputReportFile) { outputMessage = default; outputReportFile = default; return default; }
        public void LoadNSAModuleFiler(string moduleNormId, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointDesignFiler) { }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject DrivingPassiveConstructionObject { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.NodeStatus CheckStatus { get; set; }
        public UserAutoConstructionObject(string jointName, global::System.Collections.Generic.List<global::System.Tuple<global::Autodesk.AdvanceSteel.CADAccess.FilerObject, global::Autodesk.AdvanceSteel.Geometry.Point3d>> inputObjects, global::Autodesk.AdvanceSteel.ConstructionTypes.IFiler jointParams, global::System.Guid asUid, global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.Geometry.Point3d> additionalInputAsPoints) { }
        public static event global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.UpdatedEvent UpdateFailed;
        public static event global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.UpdatedEvent QueryFailed;
        public static event global::Autodesk.AdvanceSteel.ConstructionTypes.UserAutoConstructionObject.UpdatedEvent BeginUpdate;
        public enum NodeStatus
        {
            AcosNodeDirty,
            AcosNodeError,
            AcosNodeSuccess,
            AcosNodeSuccessIO,
            CriticalRedlight,
            Redlight,
            kSuccess,
            kUse
        }
        
        public delegate void UpdatedEvent(global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase db, global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId id);
        
    }

}

namespace Autodesk.AdvanceSteel.Contours
{
    public partial class ExtendedHole : global::Autodesk.AdvanceSteel.Contours.Hole
    {
        public double SunkDepth { get; set; }
        public double Alpha_e { get; set; }
        public double HeadDiameter { get; set; }
        public bool IsTappingRight { get; set; }
    }

    public partial class Hole
    {
        public int Type { get; set; }
        public double Diameter { get; set; }
        /// <summary>
        /// The argument is ignored, so Type stays 0 instead of the given hole type.
        /// </summary>
        public Hole(int arg0) { }
        public Hole() { }
        /// <summary>
        /// IsSameWith returns false even when a hole is compared with itself; the engine compares
        /// the holes.
        /// </summary>
        public bool IsSameWith(global::Autodesk.AdvanceSteel.Contours.Hole hole) { return default; }
        public enum eHoleType
        {
            kSlotted,
            kSlottedHole,
            kCountersunkHole,
            kBlindHole,
            kThreadHole,
            kSunkBolt
        }
        
    }

    public partial class SlottedHole : global::Autodesk.AdvanceSteel.Contours.Hole
    {
        public double SlotLength { get; set; }
        public global::Autodesk.AdvanceSteel.Contours.SlottedHole.eDirection SlotDirection { get; set; }
        public enum eDirection
        {
            kYDirection,
            kXDirection,
            kLengthways
        }
        
    }

}

namespace Autodesk.AdvanceSteel.DatabaseServices
{
    public partial class Curve3d
    {
    }

}

namespace Autodesk.AdvanceSteel.DevUtilities
{
    public partial interface IAssertHnd
    {
    }

}

namespace Autodesk.AdvanceSteel.DocumentManagement
{
    public partial class ASRepository
    {
    }

    public partial class CADDatabase
    {
    }

    public partial class Document : global::System.IDisposable
    {
        public global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase CurrentDatabase { get; set; }
        public void Dispose() { }
        public global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase> Databases { get; set; }
        public global::Autodesk.AdvanceSteel.CADLink.Database.Database CurrentCADDatabase { get; set; }
        public void registerDatabase(global::Autodesk.AdvanceSteel.CADLink.Database.Database db) { }
        public void UndoRedoEnded() { }
    }

    public partial class DocumentAccess : global::System.IDisposable
    {
        public void Dispose() { }
        /// <summary>
        /// Commit writes nothing back here; the engine commits the changes made through this
        /// access.
        /// </summary>
        public void Commit() { }
        public DocumentAccess(global::Autodesk.AdvanceSteel.DocumentManagement.Document templDoc, bool arg1) { }
        public DocumentAccess() { }
        public DocumentAccess(global::Autodesk.AdvanceSteel.DocumentManagement.Document aSDoc, bool bReadOnly, bool bPropagateChanges) { }
    }

    public partial class DocumentManager
    {
        public static void DestroyDatabase(object cADDatabase) { }
        /// <summary>
        /// GetCurrentDocument and GetCurrentDatabase return null here, and SetCurrentDocument
        /// stores nothing, so a document that was set is not returned by the next get.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.DocumentManagement.Document GetCurrentDocument() { return default; }
        public static global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.DocumentManagement.Document> GetAllDocuments() { return default; }
        public static void DestroyDatabase(global::Autodesk.AdvanceSteel.CADLink.Database.Database db) { }
        public static void SetCurrentDocument(global::Autodesk.AdvanceSteel.DocumentManagement.Document aSDoc) { }
        public static global::Autodesk.AdvanceSteel.CADLink.Database.Database GetCurrentDatabase() { return default; }
        public static void SetCurrentDocument(object oldDoc) { }
    }

    public partial class OpenDatabase : global::System.IDisposable
    {
        public global::Autodesk.AdvanceSteel.CADLink.Database.Database CADDatabase { get; set; }
        public event global::System.EventHandler<global::Autodesk.Revit.DB.Steel.IdMappingEventArgs> ObjectsInserted;
        /// <summary>
        /// Returns null for any handle here, as do getFilerObjectIdFromHandle and getUidDictionary,
        /// instead of the matching id or dictionary.
        /// </summary>
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId getObjectIdFromHandle(string asHandle) { return default; }
        public global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary getUidDictionary() { return default; }
        public void purge() { }
        public void Dispose() { }
        public event global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler ObjectAppended;
        public event global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler ObjectModified;
        public event global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.DatabaseEventHandler ObjectErased;
        public event global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase.ObjectsTransferredEventHandler ObjectsTransferred;
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId getFilerObjectIdFromHandle(object handle) { return default; }
        public delegate void DatabaseEventHandler(object sender, global::Autodesk.AdvanceSteel.Modelling.DatabaseEventArgs e);
        
        public delegate void ObjectsTransferredEventHandler(object sender, global::Autodesk.AdvanceSteel.Modelling.ObjectsTransferredEventArgs e);
        
    }

}

namespace Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess
{
    public partial class AstCrtlDb
    {
        public static global::Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess.AstCrtlDb Instance { get; set; }
        /// <summary>
        /// Both read methods return null for every prompt number instead of the stored prompt text.
        /// </summary>
        public string readUPS_PRP(int promptNumber) { return default; }
        public string readGUI_PRP(int arg0) { return default; }
    }

}

namespace Autodesk.AdvanceSteel.DotNetRoots.Units
{
    partial class RuleApplicabilityValue
    {
        public RuleApplicabilityValue(string materialname, global::Autodesk.AdvanceSteel.ApplicabilityRanges.Unit.eUnitType wFLUXSTRING, object kMaterial_Name) { }
        public RuleApplicabilityValue() { }
    }

}

namespace Autodesk.AdvanceSteel.ExternalDb
{
    public partial class FilerObjectSaveDescriptor
    {
        /// <summary>
        /// GetNumBytes returns 0 and SaveTo writes nothing, so a saved stream stays empty; the
        /// engine serializes the object.
        /// </summary>
        public int GetNumBytes() { return default; }
        public void SaveTo(global::System.IO.MemoryStream ms) { }
        /// <summary>
        /// LoadFrom returns false, reads nothing from the stream and leaves readSize at the value
        /// passed in.
        /// </summary>
        public bool LoadFrom(global::System.IO.MemoryStream xstr, ref int readSize) { return default; }
        public global::System.Guid Id { get; set; }
        public FilerObjectSaveDescriptor(global::Autodesk.AdvanceSteel.Modelling.RuleParameterSet rps, global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary extUidDictionary) { }
        public FilerObjectSaveDescriptor() { }
        public FilerObjectSaveDescriptor(global::Autodesk.AdvanceSteel.Modelling.ConstructionRule cr, global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary extUidDictionary) { }
        public FilerObjectSaveDescriptor(global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject pco, global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary extUidDictionary) { }
        public FilerObjectSaveDescriptor(object conn, global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary extUidDictionary) { }
        public FilerObjectSaveDescriptor(global::Autodesk.AdvanceSteel.CADAccess.FilerObject fo, global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary extUidDictionary) { }
        public void Dispose() { }
    }

    public partial class UidDictionary
    {
        /// <summary>
        /// GetHandle returns null and GetUid returns the default Guid for any input here instead of
        /// the mapped value.
        /// </summary>
        public string GetHandle(global::System.Guid uid) { return default; }
        public global::System.Guid GetUid(string strHandle) { return default; }
        public void SetDirty() { }
    }

}

namespace Autodesk.AdvanceSteel.Geometry
{
    partial class Extents
    {
        /// <summary>
        /// Inflate and TransformBy leave the extents unchanged here, and IsValid reads false until
        /// set.
        /// </summary>
        public void Inflate(double nLimits) { }
        public void TransformBy(global::Autodesk.AdvanceSteel.Geometry.Matrix3d m) { }
        public bool IsValid { get; set; }
    }

    partial class Line3d
    {
        /// <summary>
        /// Sets the point array to null rather than an empty array, even where the line meets the
        /// segment.
        /// </summary>
        public void IntersectWith(object segment, out global::Autodesk.AdvanceSteel.Geometry.Point3d[] intersectionPoint, global::Autodesk.AdvanceSteel.Geometry.Tol tolerance) { intersectionPoint = default; }
    }

    public partial class Matrix2d
    {
    }

    partial class Matrix3d
    {
        public static global::Autodesk.AdvanceSteel.Geometry.Matrix3d kIdentity { get; set; }
        /// <summary>
        /// Returns null and changes nothing, so chaining a call on its result throws
        /// NullReferenceException; the engine aligns the matrix to the given axes.
        /// </summary>
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d SetToAlignCoordSys(global::Autodesk.AdvanceSteel.Geometry.Point3d kOrigin, global::Autodesk.AdvanceSteel.Geometry.Vector3d kXAxis, global::Autodesk.AdvanceSteel.Geometry.Vector3d kYAxis, global::Autodesk.AdvanceSteel.Geometry.Vector3d kZAxis, global::Autodesk.AdvanceSteel.Geometry.Point3d kOrigin4, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg5, global::Autodesk.AdvanceSteel.Geometry.Vector3d kZAxis6, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg7) { return default; }
    }

    partial class Point3d
    {
        public void Dispose() { }
        /// <summary>
        /// The copy constructor ignores its argument, so the new point does not take the given
        /// coordinates.
        /// </summary>
        public Point3d(global::Autodesk.AdvanceSteel.Geometry.Point3d value) { }
        /// <summary>
        /// IsEqualTo returns false even for the same point, unlike the engine, which compares the
        /// coordinates.
        /// </summary>
        public bool IsEqualTo(global::Autodesk.AdvanceSteel.Geometry.Point3d startPoint) { return default; }
    }

    partial class Polyline3d
    {
        public void TransformBy(global::Autodesk.AdvanceSteel.Geometry.Matrix3d m) { }
        public void GetExtents(out global::Autodesk.AdvanceSteel.Geometry.Point3d min, out global::Autodesk.AdvanceSteel.Geometry.Point3d max) { min = default; max = default; }
        public Polyline3d(global::Autodesk.AdvanceSteel.Geometry.Polyline3d contour) { }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GravityCenter { get; set; }
        /// <summary>
        /// Returns null here instead of a polyline through the given vertices; the other overload
        /// does the same.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.Geometry.Polyline3d CreateFromVerticesAndBulges(global::Autodesk.AdvanceSteel.Geometry.Point3d[] vertices, object arg1, object normal) { return default; }
        public void GetCurves(out object segments) { segments = default; }
        public void Project(global::Autodesk.AdvanceSteel.Geometry.Plane plane, global::Autodesk.AdvanceSteel.Geometry.Vector3d normal) { }
        public global::Autodesk.AdvanceSteel.Modelling.Curve3d GetCurveAt(int i) { return default; }
        /// <summary>
        /// VertexCount reads 0 unless set and does not follow the vertices; GetVertexAt gives null
        /// for any index.
        /// </summary>
        public int VertexCount { get; set; }
        public void GetVertexAt(int jj, out global::Autodesk.AdvanceSteel.Geometry.Point3d vertex) { vertex = default; }
        public void GetVertexInfoAt(int jj, out global::Autodesk.AdvanceSteel.Geometry.VertexInfo vInfo) { vInfo = default; }
        public bool IsEqualTo(global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline, global::Autodesk.AdvanceSteel.Geometry.Tol arg1) { return default; }
        public static global::Autodesk.AdvanceSteel.Geometry.Polyline3d CreateFromVerticesAndBulges(global::Autodesk.AdvanceSteel.Geometry.Point3d[] pts, object arg1, global::Autodesk.AdvanceSteel.Geometry.Vector3d zAxis, bool arg3) { return default; }
        public void Dispose() { }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d PolyNormal { get; set; }
        public void Project(global::Autodesk.AdvanceSteel.Geometry.Plane arg0, object polyNormal) { }
        /// <summary>
        /// IntersectWith gives null rather than an array, and IsDisjointInside returns false for
        /// any polyline.
        /// </summary>
        public void IntersectWith(global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline, out global::Autodesk.AdvanceSteel.Geometry.Point3d[] intersections) { intersections = default; }
        public bool IsDisjointInside(global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline) { return default; }
        public void GetCurves(out global::Autodesk.AdvanceSteel.DatabaseServices.Curve3d[] segments) { segments = default; }
    }

    partial class Vector3d
    {
        /// <summary>
        /// IsEqualTo, IsPerpendicularTo and IsParallelTo return false for any vector, and GetNormal
        /// and Negate return null, so a chain such as v.GetNormal().Negate() throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEqualTo(global::Autodesk.AdvanceSteel.Geometry.Vector3d rvtZAx) { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d GetNormal() { return default; }
        public bool IsPerpendicularTo(global::Autodesk.AdvanceSteel.Geometry.Vector3d zAxis) { return default; }
        public bool IsParallelTo(global::Autodesk.AdvanceSteel.Geometry.Vector3d vectLength) { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d Negate() { return default; }
    }

    partial class VertexInfo
    {
        public static global::Autodesk.AdvanceSteel.Geometry.VertexInfo kNone { get; set; }
    }

}

namespace Autodesk.AdvanceSteel.Modeler
{
    public partial class BodyContext
    {
        public enum eBodyContext
        {
            kPhysical
        }
        
    }

}

namespace Autodesk.AdvanceSteel.Modelling
{
    public partial class AnchorPattern : global::Autodesk.AdvanceSteel.Modelling.BoltPattern
    {
        public global::Autodesk.AdvanceSteel.Arrangement.Arranger.eArrangerType ArrangerType { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.AnchorPattern.eBoundedSide BoundedSide { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d Normal { get; set; }
        public string Standard { get; set; }
        public string Grade { get; set; }
        public double ScrewDiameter { get; set; }
        public string BoltAssembly { get; set; }
        public double ScrewLength { get; set; }
        public double GetWeight() { return default; }
        public global::Autodesk.AdvanceSteel.Modelling.AnchorPattern.eOrientationType OrientationType { get; set; }
        public int Nx { get; set; }
        public int Ny { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Wx { get; set; }
        public double Wy { get; set; }
        public double Radius { get; set; }
        public int NumberOfScrews { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetArrangerLength(double pLength) { }
        public void SetArrangerHeight(double pWidth) { }
        /// <summary>
        /// SetCS, SetArrangerLength, SetArrangerHeight and SetNumberOfScrews leave CS, Length,
        /// Height and NumberOfScrews unchanged here, so a set value is not read back.
        /// </summary>
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
        /// <summary>
        /// The constructors ignore their arguments, so Center, XDirection and YDirection stay null
        /// instead of the given point and directions.
        /// </summary>
        public AnchorPattern(global::Autodesk.AdvanceSteel.Geometry.Point3d center, global::Autodesk.AdvanceSteel.Geometry.Vector3d xDir, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg2) { }
        public AnchorPattern() { }
        public void SetNumberOfScrews(int arg0) { }
        public AnchorPattern(global::Autodesk.AdvanceSteel.Geometry.Point3d arg0, global::Autodesk.AdvanceSteel.Geometry.Point3d arg1, global::Autodesk.AdvanceSteel.Geometry.Vector3d v1, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg3) { }
        public void WriteToDb() { }
        public void Connect(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0) { }
        public string Assembly { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d Center { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d XDirection { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d YDirection { get; set; }
        public enum eOrientationType
        {
            eMuS
        }
        
        public enum eBoundedSide
        {
            eAbove
        }
        
    }

    public partial class ASGTCMappingLib
    {
        public partial class GrMaterialMapping
        {
            public void GetGTCMaterial(int arg0, object name, ref string strNDlName) { }
            public void GetAppMaterial(int arg0, string strNDlName, ref string strMappedName) { }
        }
        
    }

    public partial class ASModelProxy : global::System.IDisposable
    {
        public ASModelProxy(global::Autodesk.AdvanceSteel.ExternalDb.UidDictionary asDict) { }
        public ASModelProxy() { }
        public void Dispose() { }
        public void AddNewObjects(global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.ExternalDb.FilerObjectSaveDescriptor> asObjsList) { }
        public void UpdateObjects(global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.ExternalDb.FilerObjectSaveDescriptor> asObjsList) { }
    }

    public partial class AstorBase
    {
        /// <summary>
        /// Instance reads null here until it is assigned, and every table getter returns null,
        /// unlike the engine, which serves its shared tables.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.Modelling.AstorBase Instance { get; set; }
        public global::System.Data.DataTable GetCoatingTable() { return default; }
        public global::System.Data.DataTable GetBoltsCoatingTable() { return default; }
        public global::System.Data.DataTable getBoltStandard(out string key, out string descr) { key = default; descr = default; return default; }
        public global::System.Data.DataTable getAnchorsStandard(out string key, out string descr) { key = default; descr = default; return default; }
        public global::System.Data.DataTable getStudStandard(out string key, out string descr) { key = default; descr = default; return default; }
        public global::System.Data.DataTable SetOfBoltsTable { get; set; }
        public global::System.Data.DataTable AnchorsNameTable { get; set; }
        public global::System.Data.DataTable ConnectorRelationsTable { get; set; }
        public global::System.Data.DataTable GetGradeTable() { return default; }
        public global::System.Data.DataTable GetConnectorMaterialTable() { return default; }
        public global::System.Data.DataTable BoltsDiametersTable { get; set; }
        public global::System.Data.DataTable GetConnectorDiametersTable() { return default; }
        public object GetSetOfBoltsRows(string normKey, string gradeKey, double value) { return default; }
        public global::System.Data.DataTable GetBoltSetsRows(object setKey) { return default; }
        public global::System.Data.DataTable GetSetsTable() { return default; }
        public global::System.Data.DataTable GetAnchorDefinitions(string arg0) { return default; }
        public global::System.Data.DataTable ReadTable(string arg0) { return default; }
        public global::System.Data.DataTable GetWeldShapesTable() { return default; }
        public global::System.Data.DataTable GetWeldDesignTable() { return default; }
        public global::System.Data.DataTable GetAssemblyLocationTable() { return default; }
        public global::System.Data.DataTable GetTextsTable() { return default; }
        public global::System.Data.DataTable GetAnchorsOrientationTable() { return default; }
    }

    public partial class AstorSettings
    {
        public static global::Autodesk.AdvanceSteel.Modelling.AstorSettings Instance { get; set; }
        public double GetDefaultDouble(string arg0) { return default; }
    }

    public partial class BackgroundTaskCancelledException : global::System.Exception
    {
    }

    partial class Beam
    {
        public global::System.Guid GetUniqueId() { return default; }
        public void AddFeature(global::Autodesk.AdvanceSteel.Modelling.BeamShortening shortening) { }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public double GetStandardWeight(int arg0, double arg1) { return default; }
        /// <summary>
        /// GetPointAtStart and GetPointAtEnd return null here, even after SetStartEndPoints, which
        /// stores nothing.
        /// </summary>
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GetPointAtStart() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GetPointAtEnd() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GetClosestPointToSystemline(global::Autodesk.AdvanceSteel.Geometry.Point3d originConv) { return default; }
        public global::Autodesk.AdvanceSteel.Profiles.ProfileType GetProfType() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Extents GeomExtents { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d PhysCSStart { get; set; }
        public bool IsCrossSectionMirrored { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.Beam.eRefAxis RefAxis { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.Vector2d Offsets { get; set; }
        public void TransformBy(global::Autodesk.AdvanceSteel.Geometry.Matrix3d kIdentity) { }
        public void SetStartEndPoints(global::Autodesk.AdvanceSteel.Geometry.Point3d startPoint, global::Autodesk.AdvanceSteel.Geometry.Point3d endPoint) { }
        public void SetXRotation(double angle) { }
        public void ChangeProfile(string string1, string string2) { }
        /// <summary>
        /// SetXRotation, ChangeProfile and SetCrossSectionMirrored change nothing here;
        /// IsCrossSectionMirrored keeps its old value.
        /// </summary>
        public void SetCrossSectionMirrored(bool isMirrored, bool arg1) { }
        public string Material { get; set; }
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public object DrivingPassiveConstructionObject { get; set; }
        public string Role { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d PhysCSEnd { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d CenterPoint { get; set; }
        public int StructuralMember { get; set; }
        public void AddFeature(global::Autodesk.AdvanceSteel.Modelling.BeamNotchEx beamNotch) { }
        public void SetUpDownTag(global::Autodesk.AdvanceSteel.Geometry.Point3d pickPoint, object kEnd) { }
        /// <summary>
        /// Returns 0 here, which matches no named side because eSide has no members.
        /// </summary>
        public global::Autodesk.AdvanceSteel.Modelling.Beam.eSide GetTaggedUpDown(object kEnd) { return default; }
        public string Handle { get; set; }
        public string ProfSectionType { get; set; }
        public string ProfSectionName { get; set; }
        public void DelFeature(global::Autodesk.AdvanceSteel.Modelling.BeamMultiContourNotch cutE) { }
        public void AddFeature(global::Autodesk.AdvanceSteel.Modelling.BeamMultiContourNotch newCut) { }
        /// <summary>
        /// GetLength, GetPaintArea and GetStandardWeight return 0 here instead of values measured
        /// from the beam.
        /// </summary>
        public double GetLength(global::Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext kPhysical) { return default; }
        public double GetPaintArea() { return default; }
        public double Volume { get; set; }
        /// <summary>
        /// GetName returns null here and sets nType to 0.
        /// </summary>
        public string GetName(out int nType) { nType = default; return default; }
        public double SysLength { get; set; }
        public enum eTag
        {
            kEnd
        }
        
        public enum eSide
        {
            
        }
        
        public enum eEnd
        {
            kEnd,
            kStart,
            kStartEnd,
            END_2
        }
        
        public enum eRefAxis
        {
            
        }
        
    }

    public partial class BeamMultiContourNotch : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetOwner() { return default; }
        public double Gap { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.eZClip ClipType { get; set; }
        /// <summary>
        /// The clip getters return 0, and AddLowerClip, AddUpperClip and the Del methods store
        /// nothing, so ClipType and the clips never change through them.
        /// </summary>
        public double GetLowerClip() { return default; }
        public double GetUpperClip() { return default; }
        public double Radius { get; set; }
        public int BoringOut { get; set; }
        public void AddLowerClip(double newLowerClip) { }
        public void AddUpperClip(double newUpperClip) { }
        public void DelLowerClip() { }
        public void DelUpperClip() { }
        public global::Autodesk.AdvanceSteel.Geometry.Polyline3d GetPolygon() { return default; }
        /// <summary>
        /// The constructor ignores its arguments, and GetPolygon and getContourPolygon return null
        /// instead of the notch contour.
        /// </summary>
        public BeamMultiContourNotch(global::Autodesk.AdvanceSteel.Modelling.Beam asBeam, object end, global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline, global::Autodesk.AdvanceSteel.Geometry.Vector3d polyNormal, global::Autodesk.AdvanceSteel.Geometry.Vector3d secDirection) { }
        public BeamMultiContourNotch() { }
        public void getContourPolygon(out global::Autodesk.AdvanceSteel.Geometry.Point3d[] vertices) { vertices = default; }
        public object Normal { get; set; }
        public void AddUpperClip(object arg0) { }
        public void AddLowerClip(object arg0) { }
    }

    public partial class BeamNotch : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public double CornerRadius { get; set; }
        public double ReferenceLength { get; set; }
        public double ReferenceDepth { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.BeamNotch.eBeamNotchCornerType CornerType { get; set; }
        public void SetCorner(object arg0, double arg1) { }
        public void SetCorner(object arg0, object cornerRadius) { }
        public enum eBeamNotchCornerType
        {
            kRounded,
            kChamfer,
            kBoringOut
        }
        
    }

    public partial class BeamNotch2Ortho
    {
    }

    public partial class BeamNotchEx : global::Autodesk.AdvanceSteel.Modelling.BeamNotch
    {
        /// <summary>
        /// The arguments are ignored, so the notch properties keep their defaults instead of the
        /// given distance and depth.
        /// </summary>
        public BeamNotchEx(object beamEnd, object beamSide, double beamNotchDistance, double beamNotchDepth) { }
        public BeamNotchEx() { }
        public double XAngle { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.BeamNotchEx.eXRotation XRotation { get; set; }
        public double ZAngle { get; set; }
        public double AxisAngle { get; set; }
        public enum eXRotation
        {
            kXRotation_180
        }
        
    }

    public partial class BeamShortening : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        /// <summary>
        /// The arguments are ignored, so InsLength stays 0 instead of the given value.
        /// </summary>
        public BeamShortening(object kStart, double arg1) { }
        public BeamShortening() { }
        public double InsLength { get; set; }
        public double AngleOnY { get; set; }
        public double AngleOnZ { get; set; }
        public object GetOwner() { return default; }
    }

    public partial class BentBeam
    {
    }

    public partial class BoltPattern : global::Autodesk.AdvanceSteel.Modelling.Connector
    {
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d BoltNormal { get; set; }
        public int NumberOfScrews { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d Center { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d XDirection { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d YDirection { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d Normal { get; set; }
    }

    public partial class CircleScrewBoltPattern : global::Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern
    {
        public double Radius { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
        public void DelFromDb() { }
        /// <summary>
        /// The constructor ignores its arguments, so Center stays null, and SetCS leaves CS
        /// unchanged.
        /// </summary>
        public CircleScrewBoltPattern(global::Autodesk.AdvanceSteel.Geometry.Point3d center, global::Autodesk.AdvanceSteel.Geometry.Vector3d xDir, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg2) { }
        public CircleScrewBoltPattern() { }
        public int NumberOfScrews { get; set; }
    }

    public partial class CloneController
    {
        /// <summary>
        /// Returns null instead of the related objects.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADAccess.FilerObject> GetRelatedObjects(global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADAccess.FilerObject> arrFO) { return default; }
    }

    public partial class ConcreteBeam : global::Autodesk.AdvanceSteel.Modelling.Beam
    {
        /// <summary>
        /// The constructor ignores its arguments, WriteToDb returns null instead of the new id, and
        /// SetLengthOffset changes nothing.
        /// </summary>
        public ConcreteBeam(string internalName, global::Autodesk.AdvanceSteel.Geometry.Point3d startPoint, global::Autodesk.AdvanceSteel.Geometry.Point3d endPoint, global::Autodesk.AdvanceSteel.Geometry.Vector3d normal) { }
        public ConcreteBeam() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId WriteToDb() { return default; }
        public object RefAxis { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.Vector2d Offsets { get; set; }
        public void SetLengthOffset(double startCutBack, double endCutBack) { }
        public void SetCrossSectionMirrored(bool isMirrored) { }
        public string Material { get; set; }
        public string Role { get; set; }
    }

    public partial class ConcreteBentBeam
    {
    }

    public partial class ConnectionHoleBeam : global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature
    {
        public ConnectionHoleBeam(global::Autodesk.AdvanceSteel.Modelling.Beam asBeam, global::Autodesk.AdvanceSteel.Geometry.Matrix3d matCS, object eND_2) { }
        public ConnectionHoleBeam() { }
    }

    public partial class ConnectionHolePlate : global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature
    {
        public ConnectionHolePlate(global::Autodesk.AdvanceSteel.Modelling.Plate asPlate, global::Autodesk.AdvanceSteel.Geometry.Matrix3d matCS) { }
        public ConnectionHolePlate() { }
    }

    public partial class Connector : global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement
    {
        public global::Autodesk.AdvanceSteel.Arrangement.Arranger Arranger { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d Normal { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public string Coating { get; set; }
        public string Standard { get; set; }
        public string Material { get; set; }
        public double Diameter { get; set; }
        public double Length { get; set; }
        public double GetWeight() { return default; }
        public int NumberOfDrivenConObj { get; set; }
        public object ArrangerType { get; set; }
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
        public string Grade { get; set; }
        public void WriteToDb() { }
        /// <summary>
        /// Connect links nothing here, and WriteToDb adds nothing to a database.
        /// </summary>
        public void Connect(global::Autodesk.AdvanceSteel.CADAccess.FilerObject asObj, global::Autodesk.AdvanceSteel.Geometry.Matrix3d matCS) { }
        public global::System.Guid GetUniqueId() { return default; }
    }

    public partial class ConstructionFeatureRule
    {
    }

    public partial class ConstructionHelper
    {
        public enum eZClip
        {
            kHappedLeft,
            kHappedRight,
            kHappedBelow
        }
        
    }

    public partial class ConstructionRule
    {
        public global::System.Guid GetUniqueId() { return default; }
    }

    public partial class CountableScrewBoltPattern : global::Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern
    {
        public int Nx { get; set; }
        public int Ny { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public double Dx { get; set; }
        public double Dy { get; set; }
        public void DelFromDb() { }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
    }

    public partial class Curve3d
    {
        /// <summary>
        /// GetLength returns 0 for any curve here.
        /// </summary>
        public double GetLength() { return default; }
    }

    public partial class DatabaseEventArgs
    {
        public global::Autodesk.Revit.DB.Document Db { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject Obj { get; set; }
    }

    public partial class DataType
    {
    }

    public partial class DefinitionPlane
    {
        /// <summary>
        /// Returns 0 for any point, instead of the point's signed distance to the plane.
        /// </summary>
        public double GetSignedDistanceTo(global::Autodesk.AdvanceSteel.Geometry.Point3d arg0) { return default; }
    }

    public partial class Diagnostics
    {
        public static int ACCEPT { get; set; }
    }

    public enum eObjectsAttribute
    {
        kAttrType,
        kAttrDetail,
        kAttrPass1,
        kAttrPass6Size,
        kAttrPass1Size,
        kAttrPass2Size,
        kAttrPass2,
        kAttrPass3,
        kAttrPass3Size,
        kAttrPass4,
        kAttrDetailPass1,
        kAttrPass5,
        kAttrPass5Size,
        kAttrPass4Size,
        kAttrDetailPass2Size,
        kAttrDetailPass1Size,
        kAttrDetailPass2,
        kAttrPass6,
        kAttrLength,
        kAttrProfileSize,
        kAttrSubelementSizes,
        kAttrNumberOfBoltRows,
        kAttrNumberOfBoltColumns,
        kAttrBoltNbRowOrientedView,
        kAttrBoltNbColumnOrientedView,
        kAttrDistBetweenRows,
        kAttrDistBetweenColumns,
        kAttrBoltDistRowOrientedView,
        kAttrBoltDistColumnOrientedView,
        kAttrDistFirstRow,
        kAttrDistFirstColumn,
        kAttrTopDist,
        kAttrBottomDist,
        kAttrRightDist,
        kAttrAnchorRodLength,
        kAttrBeamShorteningPenetration,
        kAttrBeamShorteningBreakAngle,
        kAttrBeamShorteningBlockWidth,
        kAttrHoleType,
        kAttrSlotLength,
        kAttrSlotDirection,
        kAttrHoleDepth,
        kAttrHoleAngle,
        kAttrHoleHeadDepth,
        kAttrHoleThreadType,
        kAttrNotchWidth,
        kAttrExNotchWidth,
        kAttrExNotchVertWidth,
        kAttrNotchWidth1,
        kAttrNotchAngle,
        kAttrNotchExWidth1,
        kAttrNotchAngle1,
        kAttrNotchAngle2,
        kAttrExNotchLength,
        kAttrExNotchFilletGlobalSize,
        kAttrExNotchClipSize,
        kAttrRigidLoading,
        kAttrBoltStockId,
        kAttrBoltLength,
        kAttrBoltSize,
        kAttrAnchorRodDesignMethod,
        kAttrWidth
    }

    public enum eZClip
    {
        kNone,
        kUpperClip,
        kLowerClip
    }

    public partial class FinitRectScrewBoltPattern : global::Autodesk.AdvanceSteel.Modelling.CountableScrewBoltPattern
    {
        public double Wx { get; set; }
        public double Wy { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
        /// <summary>
        /// The constructor ignores its arguments, so the pattern's sizes and counts keep their
        /// defaults.
        /// </summary>
        public FinitRectScrewBoltPattern(global::Autodesk.AdvanceSteel.Geometry.Point3d arg0, global::Autodesk.AdvanceSteel.Geometry.Point3d arg1, global::Autodesk.AdvanceSteel.Geometry.Vector3d v1, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg3) { }
        public FinitRectScrewBoltPattern() { }
        public double Dx { get; set; }
        public double Dy { get; set; }
        public int Nx { get; set; }
        public int Ny { get; set; }
    }

    public partial class FoldedPlate
    {
        public global::Autodesk.AdvanceSteel.Modelling.PlateFoldRelation[] GetAllFoldRelations() { return default; }
        public global::System.Guid GetUniqueId() { return default; }
    }

    public partial class FootingIsolated
    {
        /// <summary>
        /// The constructor ignores the plane, origin and sizes, and WriteToDb returns null instead
        /// of the new id.
        /// </summary>
        public FootingIsolated(global::Autodesk.AdvanceSteel.Geometry.Plane arg0, global::Autodesk.AdvanceSteel.Geometry.Point3d kOrigin, double length, double width) { }
        public FootingIsolated() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId WriteToDb() { return default; }
        public void TransformBy(global::Autodesk.AdvanceSteel.Geometry.Matrix3d mat) { }
        public string Material { get; set; }
        public double Thickness { get; set; }
        public double Portioning { get; set; }
        public string Role { get; set; }
    }

    public partial interface IExternalElementResolver
    {
    }

    public partial class InfinitMidScrewBoltPattern
    {
    }

    public partial class InfinitRectScrewBoltPattern : global::Autodesk.AdvanceSteel.Modelling.CountableScrewBoltPattern
    {
        public double Wx { get; set; }
        public double Wy { get; set; }
        public object Dx { get; set; }
        public int Nx { get; set; }
        public object Dy { get; set; }
        public int Ny { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Matrix3d CS { get; set; }
        public void SetCS(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0) { }
    }

    public partial class LocalDbInstanceManagerMgd
    {
        public LocalDbInstanceManagerMgd(string sqlLocalDBInstanceName) { }
        public LocalDbInstanceManagerMgd() { }
        /// <summary>
        /// Both checks return false here, whatever the state of the instance.
        /// </summary>
        public bool verifyInstanceHealth() { return default; }
        public bool repairInstance() { return default; }
    }

    public partial class ObjectsTransferredEventArgs
    {
        public global::Autodesk.Revit.DB.Document Db { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject ObjOld { get; set; }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject ObjNew { get; set; }
    }

    public partial class Offsets
    {
        public double x { get; set; }
        public double y { get; set; }
    }

    public partial class Plate : global::Autodesk.AdvanceSteel.ConstructionTypes.MainAlias
    {
        /// <summary>
        /// Sets edge and vertex to 0 for any point instead of the matching edge and vertex.
        /// </summary>
        public void GetEdgeAndVertex(global::Autodesk.AdvanceSteel.Geometry.Point3d vertexPoint, out int edge, out int vertex) { edge = default; vertex = default; }
        public void AddFeature(global::Autodesk.AdvanceSteel.Modelling.PlateFeatVertFillet cornerCut) { }
        /// <summary>
        /// The constructor ignores the plane and origin; GetOuterContour and GetBaseContourPolygon
        /// give null instead of a contour.
        /// </summary>
        public Plate(global::Autodesk.AdvanceSteel.Geometry.Plane contourPlane, global::Autodesk.AdvanceSteel.Geometry.Point3d origin) { }
        public Plate() { }
        public void WriteToDb() { }
        public global::Autodesk.AdvanceSteel.Geometry.Polyline3d GetOuterContour(global::Autodesk.AdvanceSteel.Geometry.Matrix3d matrix) { return default; }
        public global::Autodesk.AdvanceSteel.Modelling.DefinitionPlane DefinitionPlane { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d PlateNormal { get; set; }
        /// <summary>
        /// SetOuterContour leaves the plate unchanged and gives null for both id lists.
        /// </summary>
        public void SetOuterContour(global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline, out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> alloutside, out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> allinside) { alloutside = default; allinside = default; }
        public string Material { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public void DelFeature(global::Autodesk.AdvanceSteel.Modelling.PlateContourNotch cutE) { }
        public void GetBaseContourPolygon(double arg0, out global::Autodesk.AdvanceSteel.Geometry.Polyline3d currentPolygon) { currentPolygon = default; }
        public void AddFeature(global::Autodesk.AdvanceSteel.Modelling.PlateContourNotch newCut) { }
        public global::Autodesk.AdvanceSteel.Geometry.Polyline3d GetOuterContour(global::Autodesk.AdvanceSteel.Geometry.Matrix3d arg0, bool arg1, bool arg2) { return default; }
        public double Thickness { get; set; }
        public string GetName(out int nType) { nType = default; return default; }
        public double Length { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// GetArea, GetPaintArea and GetStandardWeight return 0 here.
        /// </summary>
        public double GetArea() { return default; }
        public double Volume { get; set; }
        public double GetStandardWeight(int arg0, double arg1) { return default; }
        public double GetPaintArea() { return default; }
        public double Portioning { get; set; }
    }

    public partial class PlateBase : global::Autodesk.AdvanceSteel.CADAccess.FilerObject
    {
        public double Thickness { get; set; }
        public void GetBaseContourPolygon(int arg0, out global::Autodesk.AdvanceSteel.Geometry.Polyline3d contour) { contour = default; }
    }

    public partial class PlateContourNotch : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject GetOwner() { return default; }
        public double Gap { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.eZClip ClipType { get; set; }
        public double GetLowerClip() { return default; }
        public double GetUpperClip() { return default; }
        public double Radius { get; set; }
        public int BoringOut { get; set; }
        public void AddLowerClip(double newLowerClip) { }
        public void AddUpperClip(double newUpperClip) { }
        public void DelLowerClip() { }
        public void DelUpperClip() { }
        public global::Autodesk.AdvanceSteel.Geometry.Polyline3d GetPolygon() { return default; }
        /// <summary>
        /// The constructor ignores its arguments, so the notch keeps default values instead of the
        /// given contour.
        /// </summary>
        public PlateContourNotch(global::Autodesk.AdvanceSteel.Modelling.Plate asPlate, int arg1, global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline, global::Autodesk.AdvanceSteel.Geometry.Vector3d normal, global::Autodesk.AdvanceSteel.Geometry.Vector3d arg4) { }
        public PlateContourNotch() { }
        public void getContourPolygon(out global::Autodesk.AdvanceSteel.Geometry.Point3d[] vertices) { vertices = default; }
        public object Normal { get; set; }
        public void AddUpperClip(object arg0) { }
        public void AddLowerClip(object arg0) { }
    }

    public partial class PlateFeatContour : global::Autodesk.AdvanceSteel.Modelling.PlateContourNotch
    {
        public double Radius { get; set; }
        public int BoringOut { get; set; }
        public double Gap { get; set; }
    }

    public partial class PlateFeatShortening : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public double Distance { get; set; }
        public double Angle { get; set; }
        public double SuctionDistance { get; set; }
        public bool IsCutStraight { get; set; }
    }

    public partial class PlateFeatVertFillet : global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        /// <summary>
        /// The arguments are ignored here, so the fillet properties keep their defaults.
        /// </summary>
        public PlateFeatVertFillet(int arg0, short arg1, double plateCutDistance) { }
        public PlateFeatVertFillet() { }
        public global::Autodesk.AdvanceSteel.CADAccess.FilerObject.eFilletTypes FilletType { get; set; }
        public double Length1 { get; set; }
        public double Length2 { get; set; }
        public double Radius { get; set; }
    }

    public partial class PlateFeatWeldFillet
    {
    }

    public partial class PlateFeatWeldPreparation
    {
    }

    public partial class PlateFold
    {
    }

    public partial class PlateFoldRelation
    {
        public global::System.Guid GetUniqueId() { return default; }
        public global::Autodesk.AdvanceSteel.Modelling.FoldedPlate FoldedPlateParent { get; set; }
    }

    public partial class ProfileSectionValues
    {
        public double A { get; set; }
        public double G { get; set; }
        public int U { get; set; }
    }

    public partial class ProfilesManager
    {
        public static void RegisterDynamic(global::Autodesk.AdvanceSteel.Profiles.ProfileType profTypeData) { }
        public static void ValidateProfile(global::Autodesk.AdvanceSteel.Profiles.ProfileType dynProfType) { }
    }

    public partial class ProjectData
    {
        /// <summary>
        /// GetProjectId returns null even after SetProjectId, which stores nothing; GetProjectData
        /// also returns null.
        /// </summary>
        public string GetProjectId() { return default; }
        public void SetProjectId(string strModelId) { }
    }

    public partial class ProjectDataManager
    {
        public static global::Autodesk.AdvanceSteel.Modelling.ProjectData GetProjectData() { return default; }
    }

    public partial class RuleParameterSet
    {
        public global::System.Guid GetUniqueId() { return default; }
    }

    public enum SAG_BuiltInParameter
    {
        OPERATIONS_THICKNESS,
        PLATE_TYPE,
        PLATE_LENGTH,
        PLATE_WIDTH,
        PLATE_AREA,
        PLATE_VOLUME,
        PLATE_WEIGHT,
        PLATE_EXACT_WEIGHT,
        OPERATIONS_WEIGHT,
        OPERATIONS_EXACT_WEIGHT,
        PLATE_PAINT_AREA,
        PLATE_JUSTIFICATION,
        PROFILE_FINISH,
        BOLT_COATING,
        BEAM_CUT_LENGTH,
        COLUMN_CUT_LENGTH,
        FRAME_PAINT_AREA,
        VOLUME_COMPUTED,
        IS_CONNECTION_OVERRIDE_TYPE,
        PROFILE_TYPE,
        PROFILE_LENGTH,
        PROFILE_VOLUME,
        BOLT_STANDARD,
        BOLT_GRADE,
        BOLT_DIAMETER,
        BOLT_ASSEMBLY,
        BOLT_LENGTH,
        BOLT_GRIP_LENGTH,
        BOLT_GRIP_LENGTH_INCREASE,
        BOLT_INVERTED,
        BOLT_FINISH_CALCULATION_AT_GAP,
        BOLT_LOCATION,
        BOLT_TOTAL_WEIGHT,
        ANCHOR_STANDARD,
        ANCHOR_GRADE,
        ANCHOR_DIAMETER,
        ANCHOR_ASSEMBLY,
        ANCHOR_LENGTH,
        ANCHOR_TOTAL_WEIGHT,
        ANCHOR_ORIENTATION,
        SHEAR_STUD_STANDARD,
        SHEAR_STUD_GRADE,
        SHEAR_STUD_DIAMETER,
        SHEAR_STUD_LENGTH,
        SHEAR_STUD_TOTAL_WEIGHT,
        ELE_PATTERN_NB_ON_X,
        ELE_PATTERN_NB_ON_Y,
        ELE_PATTERN_LENGTH,
        ELE_PATTERN_WIDTH,
        ELE_PATTERN_INTERMDIST_ON_X,
        ELE_PATTERN_INTERMDIST_ON_Y,
        ELE_PATTERN_EDGE_DIST_ON_X,
        ELE_PATTERN_EDGE_DIST_ON_Y,
        ELE_PATTERN_RADIUS,
        ELE_PATTERN_NB,
        SHORTEN_REF_LENGTH,
        SHORTEN_ANGLE_ON_Y,
        SHORTEN_ANGLE_ON_Z,
        SHORTEN_ANGLE,
        SHORTEN_DISTANCE,
        SHORTEN_CUT_STRAIGHT,
        HOLE_TYPE,
        HOLE_DIAMETER,
        HOLE_SLOT_LENGTH,
        HOLE_SLOT_DIRECTION,
        HOLE_DEPTH,
        HOLE_DEPTH_OF_BOLT_HEAD,
        HOLE_ALPHA_E,
        HOLE_BACK_TAPER_THREAD,
        HOLE_ANGLE,
        HOLE_HEAD_DIAMETER,
        HOLE_TAPPING_HOLE,
        HOLE_TAPPING,
        WELD_MAIN_TYPE,
        WELD_DOUBLE_TYPE,
        WELD_MAIN_THICKNESS,
        WELD_DOUBLE_THICKNESS,
        WELD_LENGTH,
        WELD_LOCATION,
        WELD_PITCH,
        WELD_MAIN_WELD_TEXT,
        WELD_DOUBLE_WELD_TEXT,
        WELD_MAIN_SURFACE_SHAPE,
        WELD_DOUBLE_SURFACE_SHAPE,
        WELD_MAIN_ROOT_OPENING,
        WELD_DOUBLE_ROOT_OPENING,
        WELD_MAIN_EFFEKTIVE_THROAT,
        WELD_DOUBLE_EFFEKTIVE_THROAT,
        WELD_MAIN_PREDEPTH,
        WELD_DOUBLE_PREDEPTH,
        WELD_MAIN_WELD_PREP,
        WELD_DOUBLE_WELD_PREP,
        WELD_CONTINUOUS,
        WELD_PREFIX,
        WELD_TEXT_MODULE,
        PLATE_FILLET_TYPE,
        PLATE_FILLET_X_DIST,
        PLATE_FILLET_Y_DIST,
        RADIUS,
        CUT_REF_LENGTH,
        CUT_REF_WIDTH,
        CUT_X_ANGLE,
        CUT_X_ROTATION,
        CUT_Z_ANGLE,
        CUT_AXIS_ANGLE,
        CUT_BORING_OUT,
        CUT_CONTOUR_GAP_WIDTH,
        CUT_CONTOUR_SIDE_DIST_1,
        CUT_CONTOUR_SIDE_DIST_2,
        CUT_CONTOUR_Z_CLIP_TYPE
    }

    public enum SCParameter
    {
        SC_P_ASPROFILE,
        SC_P_ASPROFILE_FLIP,
        SC_P_ASPROFILE_HEIGHT,
        SC_P_ASPROFILE_HEIGHV,
        SC_P_ASPROFILE_KEY,
        SC_P_ASPROFILE_LENGTH,
        SC_P_ASPROFILE_LENGV,
        SC_P_ASPROFILE_RADIUO,
        SC_P_ASPROFILE_RADIUS,
        SC_P_ASPROFILE_RADIUOV,
        SC_P_ASPROFILE_RADIUSV,
        SC_P_ASPROFILE_THICK,
        SC_P_ASPROFILE_THICV,
        SC_P_ASPROFILE_THICW,
        SC_P_ASPROFILE_WETTA,
        SC_P_ASPROFILE_WETTAV,
        SC_P_ASPROFILE_WETTF,
        SC_P_ASPROFILE_WETTFV,
        SC_P_ASPROFILE_WIDTH,
        SC_P_ASPROFILE_WIDTV,
        SC_P_ASPROFILE_WIDTW,
        SC_P_ASPROFILE_WIEFL,
        SC_P_ASPROFILE_WIEFLV,
        SC_P_ASPROFILE_WIEFLW,
        SC_P_ASPROFILE_WIEFR,
        SC_P_ASPROFILE_WIEFRV,
        SC_P_ASPROFILE_WIEFRW,
        SC_P_ASPROFILE_WIEFX,
        SC_P_ASPROFILE_WIEFXV,
        SC_P_ASPROFILE_WIEFXW,
        SC_P_ASPROFILE_WITHA,
        SC_P_ASPROFILE_WITHAV,
        SC_P_ASPROFILE_WITHAW,
        SC_P_ASPROFILE_WITHF,
        SC_P_ASPROFILE_WITHFV,
        SC_P_ASPROFILE_WITHFW,
        SC_P_M_WIDTHRUE,
        SC_P_MATERIAL,
        SC_P_PLATE_THICKNES,
        SC_P_BEAM_PORTION,
        SC_P_COATING,
        SC_P_BOLT_STANDARD,
        SC_P_BOLTGRADE,
        SC_P_BOLT_DIAMETER,
        SC_P_SCRW_ARR_NX,
        SC_P_SCRW_ARR_NY,
        SC_P_SCRW_ARR_LENGTH,
        SC_P_SCRW_ARR_HEIGHT,
        SC_P_SCRW_ARR_NDX,
        SC_P_SCRW_ARR_NYD,
        SC_P_SCRW_ARR_WX,
        SC_P_SCRW_ARR_WY,
        SC_P_SCRW_ARR_RADIUS,
        SC_P_SCRW_ARR_SCREWS_NUMB,
        SC_P_BOLT_ASSEMBLY,
        SC_P_ANCHOR_STANDARD,
        SC_P_ANCHOR_GRADE,
        SC_P_ANCHOR_DIAMETER,
        SC_P_ANCHOR_ASSEMBLY,
        SC_P_ANCHOR_ORIENTATIO,
        SC_P_ATOMIC_STANDARD,
        SC_P_ATOMIC_GRADE,
        SC_P_ATOMIC_DIAMETER,
        SC_P_ATOMIC_LENGTH,
        SC_P_ATOMIC_COATING,
        SC_P_ANCHOR_LENGTH,
        SC_P_ATOMIC_XDIM,
        SC_P_ATOMIC_SHORT_AY,
        SC_P_ATOMIC_SHORT_AZ,
        SC_P_ATOMIC_SHORT_ANGLE,
        SC_P_ATOMIC_SHORT_OFFSET,
        SC_P_ATOMIC_SHORT_STRAIGHT,
        SC_P_WELD_TYPE_P,
        SC_P_WELD_TYPE_M,
        SC_P_SEAM_THICKNESS_P,
        SC_P_SEAM_THICKNESS_M,
        SC_P_SINGLE_SEAM_LEN,
        SC_P_W_ASSEMBLY_LOCATION,
        SC_P_P_WELD_PITCH,
        SC_P_P_WELD_TEXT,
        SC_P_FACE_SHAPE_P,
        SC_P_FACE_SHAPE_M,
        SC_P_ROOT_APERTURE_P,
        SC_P_EFFECTIVE_THROAT_P,
        SC_P_S_DEPTH_P,
        SC_P_EFFECTIVE_THROAT_M,
        SC_P_S_DEPTH_M,
        SC_P_ROOT_APERTURE_M,
        SC_P_M_WELD_TEXT,
        SC_P_PROCESS_TYPE_P,
        SC_P_PROCESS_TYPE_M,
        SC_P_WELD_CLOSED,
        SC_P_ASHOLE_TYPE,
        SC_P_HOLE_LENGTH,
        SC_P_HOLE_ORIENTATION,
        SC_P_HOLE_ALIGNMENT,
        SC_P_HOLE_DEPTH,
        SC_P_SUNK_DEPTH,
        SC_P_COUNTERSUNK_ALPHA,
        SC_P_COUNTERBORE_ALPHA,
        SC_P_HOLE_APPLICATION,
        SC_P_HOLE_HEAD_DIAMETER,
        SC_P_SUNK_HOLE_DIAMETER,
        SC_P_TAPPING_RIGHT,
        SC_P_SEAM_INTERVAL,
        SC_P_ADDITIONAL_DATA,
        SC_P_CONTOUR_GAP,
        SC_P_CONN_NOTCH_UP_CLIP,
        SC_P_CONN_NOTCH_LO_CLIP,
        SC_P_CONN_NOTCH_FILLET_TYPE,
        SC_P_CONN_NOTCH_FILLED_UPPL,
        SC_P_CONN_NOTCH_FILLED_LOL,
        SC_P_CONN_NOTCH_RADIUS,
        SC_P_CONN_NOTCH_REF_LENGTH,
        SC_P_CONN_NOTCH_REF_DEPTH,
        SC_P_CONN_NOTCH_X_ANGLE,
        SC_P_CONN_NOTCH_X_ROTATION,
        SC_P_CONN_NOTCH_Z_ANGLE,
        SC_P_CONN_NOTCH_AXIS_ANGLE,
        SC_P_CONN_NOTCH_CORNER_TYPE,
        SC_P_CONN_NOTCH_CLIP_OPTION,
        SC_P_SCREW_LENGTH,
        SC_P_BINDING_LENGTH,
        SC_P_BIND_LEN_ADDITION,
        SC_P_SCREW_INVERTED,
        SC_P_USE_MAX_GAP,
        SC_P_ASSEMBLY_LOCATION
    }

    public partial class ScrewBoltPattern : global::Autodesk.AdvanceSteel.Modelling.BoltPattern
    {
        public bool HasDrivingPassiveConstructionObject { get; set; }
        /// <summary>
        /// Sets ids to null instead of the connected elements; GetConnection returns null and
        /// Connect links nothing.
        /// </summary>
        public void GetConnectedElements(out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> ids) { ids = default; }
        public string Coating { get; set; }
        public string Standard { get; set; }
        public string Grade { get; set; }
        public double ScrewDiameter { get; set; }
        public string BoltAssembly { get; set; }
        public double ScrewLength { get; set; }
        public double BindingLength { get; set; }
        public double BindingLengthAddition { get; set; }
        public bool IsInverted { get; set; }
        public bool IgnoreMaxGap { get; set; }
        public global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement.eAssemblyLocation AssemblyLocation { get; set; }
        public double GetWeight() { return default; }
        public global::Autodesk.AdvanceSteel.Connection.Connection GetConnection() { return default; }
        public void RemoveConnectedObjects(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0) { }
        public object Material { get; set; }
        public object HoleTolerance { get; set; }
        public void WriteToDb() { }
        public void Connect(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0) { }
        public global::System.Guid GetUniqueId() { return default; }
    }

    public partial class Slab
    {
        /// <summary>
        /// The constructor ignores the plane and vertices, and WriteToDb returns null instead of
        /// the new id.
        /// </summary>
        public Slab(global::Autodesk.AdvanceSteel.Geometry.Plane arg0, global::Autodesk.AdvanceSteel.Geometry.Point3d[] vertices) { }
        public Slab() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId WriteToDb() { return default; }
        public string Material { get; set; }
        public double Thickness { get; set; }
        public double Portioning { get; set; }
        public string Role { get; set; }
    }

    public partial class SpecialPart
    {
    }

    public enum SteelElementParamType
    {
        Prep,
        ConnPrep,
        Shape,
        ConnWeldShape,
        WeldMain,
        HoleConnType,
        HoleConnAngle,
        WeldDouble,
        AssemblyLocation,
        CutType,
        ZClipsType,
        BoltLocation,
        AnchorsOrientation,
        Coating,
        BoltCoating,
        Type,
        Standard,
        NominalDiameter,
        Set,
        AnchorsType,
        AnchorsStandard,
        AnchorsDiameter,
        AnchorsSet,
        AnchorsLength,
        StudsType,
        StudsStandard,
        StudsDiameter,
        ConnText
    }

    public partial class SteelModelUpdateValidator
    {
    }

    public partial class StraightBeam : global::Autodesk.AdvanceSteel.CADAccess.FilerObject
    {
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GetPointAtEnd() { return default; }
        public global::Autodesk.AdvanceSteel.Geometry.Point3d GetPointAtStart() { return default; }
        /// <summary>
        /// The constructor ignores its arguments, so GetPointAtStart and GetPointAtEnd return null
        /// instead of the given points.
        /// </summary>
        public StraightBeam(string internalName, global::Autodesk.AdvanceSteel.Geometry.Point3d startPoint, global::Autodesk.AdvanceSteel.Geometry.Point3d endPoint, global::Autodesk.AdvanceSteel.Geometry.Vector3d normal) { }
        public StraightBeam() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId WriteToDb() { return default; }
        public object RefAxis { get; set; }
        public global::Autodesk.AdvanceSteel.Modelling.Vector2d Offsets { get; set; }
        public void SetCrossSectionMirrored(bool isMirrored) { }
        public string Material { get; set; }
        public string Role { get; set; }
    }

    public partial class UnfoldedStraightBeam : global::Autodesk.AdvanceSteel.Modelling.Beam
    {
        public double Thickness { get; set; }
    }

    public partial class UserDefinedConnection
    {
        /// <summary>
        /// Each CreateTemplate overload returns null here instead of a template.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.Modelling.UserDefinedConnection CreateTemplate(global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase templOpenDb, string name, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam, object arg3, global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> drivens) { return default; }
        public static global::Autodesk.AdvanceSteel.Modelling.UserDefinedConnection CreateTemplate(global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase templOpenDb, string name, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam1, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam2, global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> drivens) { return default; }
        public static global::Autodesk.AdvanceSteel.Modelling.UserDefinedConnection CreateTemplate(global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase templOpenDb, string name, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam3, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam4, global::Autodesk.AdvanceSteel.Modelling.Beam insbeam5, global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> drivens) { return default; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivens { get; set; }
    }

    public partial class UserDefinedConnectionInstance : global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject
    {
        /// <summary>
        /// Returns null here, so no instance is created from the template.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.Modelling.UserDefinedConnectionInstance CreateFrom(global::Autodesk.AdvanceSteel.DocumentManagement.OpenDatabase templOpenDb, string typeFamilyName, global::System.Collections.Generic.List<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> driversIds, object beamEnds) { return default; }
        public global::System.Guid GetUniqueId() { return default; }
        public void SetUniqueId(global::System.Guid asUid) { }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivens { get; set; }
        /// <summary>
        /// getXData returns null even after setXData, which stores nothing.
        /// </summary>
        public byte[] getXData(string customConnectionSourceTypeKey) { return default; }
        public void setXData(string customConnectionSourceTypeKey, byte[] arg1) { }
        public bool ShouldDeleteDrivenWhenDeleteJoint { get; set; }
        public void DelFromDb() { }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> Drivers { get; set; }
        public void ReplaceDrivers(global::System.Collections.Generic.Dictionary<global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement, global::Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement> oldToNewElements, bool arg1) { }
    }

    public partial class UserDefinedPoint : global::Autodesk.AdvanceSteel.ConstructionTypes.ActiveConstructionElement
    {
        public global::Autodesk.AdvanceSteel.Geometry.Point3d Point { get; set; }
        public global::System.Guid GetUniqueId() { return default; }
        public void SetUniqueId(global::System.Guid savedUID) { }
        public void SetUniqueId(object id) { }
        public string Handle { get; set; }
    }

    partial class Utilities
    {
        public static void SetModelerType(int arg0) { }
    }

    public partial class Vector2d
    {
        /// <summary>
        /// Both arguments are ignored, so x and y stay 0 instead of the given offsets.
        /// </summary>
        public Vector2d(double offsetOnY, double offsetOnZ) { }
        public Vector2d() { }
        public double x { get; set; }
        public double y { get; set; }
    }

    public partial class VisitorBase
    {
        public virtual void visit_AutoConstructionObject(global::Autodesk.AdvanceSteel.ConstructionTypes.AutoConstructionObject obj) { }
        public virtual void visit_AtomicElement(global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement obj) { }
        public virtual void visit_FeatureObject(global::Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject obj) { }
        public virtual void visit_PassiveConstructionObject(global::Autodesk.AdvanceSteel.ConstructionTypes.PassiveConstructionObject obj) { }
        public virtual void visit_ScrewBoltPattern(global::Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern obj) { }
        public virtual void visit_WeldPattern(global::Autodesk.AdvanceSteel.Modelling.WeldPattern obj) { }
        public virtual void visit_ExternalConElement(global::Autodesk.AdvanceSteel.ConstructionTypes.ExternalConElement obj) { }
        public virtual void visit_UserDefinedPoint(global::Autodesk.AdvanceSteel.Modelling.UserDefinedPoint obj) { }
        public virtual void visit_FoldedPlate(global::Autodesk.AdvanceSteel.Modelling.FoldedPlate obj) { }
        public virtual void visit_PlateFoldRelation(global::Autodesk.AdvanceSteel.Modelling.PlateFoldRelation obj) { }
        public virtual void visit_Connector(global::Autodesk.AdvanceSteel.Modelling.Connector obj) { }
        public virtual void visit_ConnectionHoleFeature(global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature obj) { }
        protected void visit_Plate(global::Autodesk.AdvanceSteel.Modelling.FoldedPlate obj) { }
    }

    public partial class Wall : global::Autodesk.Revit.DB.Element
    {
        /// <summary>
        /// The constructor ignores the plane and vertices, and WriteToDb returns null instead of
        /// the new id.
        /// </summary>
        public Wall(global::Autodesk.AdvanceSteel.Geometry.Plane arg0, global::Autodesk.AdvanceSteel.Geometry.Point3d[] vertices) { }
        public Wall() { }
        public global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId WriteToDb() { return default; }
        public string Material { get; set; }
        public double Thickness { get; set; }
        public double Portioning { get; set; }
        public string Role { get; set; }
        public global::Autodesk.Revit.DB.WallType WallType { get; set; }
    }

    public partial class WeldPattern : global::Autodesk.AdvanceSteel.Modelling.Connector
    {
        public bool HasDrivingPassiveConstructionObject { get; set; }
        public void GetConnectedElements(out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> ids) { ids = default; }
        public void GetConnectedElements(out global::System.Collections.Generic.IEnumerable<global::Autodesk.AdvanceSteel.CADLink.Database.ObjectId> dummyHostIds, int arg1) { dummyHostIds = default; }
        public void RemoveConnectedObjects(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0) { }
        public object AssemblyLocation { get; set; }
        public void Connect(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0, object assemblyLocation) { }
        /// <summary>
        /// GetWeldType, GetSeamThickness, GetFaceShape and GetSeamExecuting return 0 for either
        /// seam, and the Set methods store nothing, so a set value is not read back.
        /// </summary>
        public int GetWeldType(object kFirst) { return default; }
        public double GetSeamThickness(object kFirst) { return default; }
        public double SingleSeamLength { get; set; }
        public double Pitch { get; set; }
        public string MainWeldText { get; set; }
        public string DoubleWeldText { get; set; }
        public int GetFaceShape(object kFirst) { return default; }
        public double MainRootOpening { get; set; }
        public double DoubleRootOpening { get; set; }
        public double MainEffectiveThroat { get; set; }
        public double DoubleEffectiveThroat { get; set; }
        public double MainPreparationDepth { get; set; }
        public double DoublePreparationDepth { get; set; }
        public int GetSeamExecuting(object kFirst) { return default; }
        public bool IsClosed { get; set; }
        public string Prefix { get; set; }
        public string AdditionalData { get; set; }
        public void SetWeldType(object seamPos, object arg1) { }
        public void SetSeamThickness(object seamPos, double arg1) { }
        public void SetFaceShape(object seamPos, object arg1) { }
        public void SetSeamExecuting(object seamPos, object arg1) { }
        public enum eWeldType
        {
            kNone
        }
        
        public enum eSeamPosition
        {
            kFirst,
            kSecond
        }
        
        public enum eWeldSurface
        {
            
        }
        
        public enum eExecType
        {
            
        }
        
    }

    public partial class WeldPoint
    {
        public WeldPoint(global::Autodesk.AdvanceSteel.Geometry.Point3d ptWelding, global::Autodesk.AdvanceSteel.Geometry.Vector3d kXAxis, global::Autodesk.AdvanceSteel.Geometry.Vector3d kYAxis) { }
        public WeldPoint() { }
        public void WriteToDb() { }
        public void Connect(global::Autodesk.AdvanceSteel.CADAccess.FilerObject[] arg0) { }
        public global::System.Guid GetUniqueId() { return default; }
    }

    public enum YJustification
    {
        Left,
        Center,
        Right,
        Origin
    }

    public enum ZJustification
    {
        Top,
        Center,
        Origin,
        Bottom
    }

}

namespace Autodesk.AdvanceSteel.Profiles
{
    partial class ProfileCalcValues
    {
        public double Iz { get; set; }
        public double Wz { get; set; }
    }

    partial class ProfileType
    {
        /// <summary>
        /// GetGeomExtents gives null corners, and GetSectionClass gives null names.
        /// </summary>
        public void GetGeomExtents(out global::Autodesk.AdvanceSteel.Geometry.Point3d minExt, out global::Autodesk.AdvanceSteel.Geometry.Point3d maxExt) { minExt = default; maxExt = default; }
        public void GetSectionClass(out string strSectionName, out string strSectionClass) { strSectionName = default; strSectionClass = default; }
        public global::Autodesk.AdvanceSteel.CADAccess.BeamAutoConnectionDescriptor GetDSTVValues() { return default; }
        public void GetRefOffset(object arg0, out global::Autodesk.AdvanceSteel.Geometry.Vector3d vRef) { vRef = default; }
        public void SaveTo(global::System.IO.MemoryStream xprofstr) { }
        /// <summary>
        /// LoadFrom reads nothing, returns null and sets readSize to 0, and SaveTo writes nothing.
        /// </summary>
        public static global::Autodesk.AdvanceSteel.Profiles.ProfileType LoadFrom(global::System.IO.MemoryStream xstr, out int readSize) { readSize = default; return default; }
        public string InternalName { get; set; }
        public void Dispose() { }
        public string RunName { get; set; }
        public void SetGUIProfSectionNames(string sectionClass, string sectionSize) { }
        public void GetOuterAugPolygon(bool arg0, double arg1, bool arg2, out global::Autodesk.AdvanceSteel.Geometry.Polyline3d polyline) { polyline = default; }
        /// <summary>
        /// Returns null and sets profileCalcVal to null instead of the section's calculated values.
        /// </summary>
        public global::Autodesk.AdvanceSteel.Profiles.ProfileCalcValues GetCalcValues(out global::Autodesk.AdvanceSteel.Profiles.ProfileCalcValues profileCalcVal) { profileCalcVal = default; return default; }
        public global::Autodesk.AdvanceSteel.Modelling.ProfileSectionValues GetStructuralData() { return default; }
        public bool IsDynamic { get; set; }
        public string GetSectionShape() { return default; }
        public enum eRefAxis
        {
            
        }
        
    }

}

namespace Autodesk.AdvanceSteel.StructuralAnalysis
{
    public partial class Effort
    {
        public void Dispose() { }
        public double Fx { get; set; }
        public double Fy { get; set; }
        public double Fz { get; set; }
        public double Mx { get; set; }
        public double My { get; set; }
        public double Mz { get; set; }
        public string LoadCaseName { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d F { get; set; }
        public global::Autodesk.AdvanceSteel.Geometry.Vector3d M { get; set; }
    }

}

namespace Autodesk.AdvanceSteel.Utils
{
    public partial class Utils
    {
        public static void ForceOnFeaturesVisibility() { }
    }

}

namespace Autodesk.Revit.DB.Steel
{
    public partial class SteelGraphicsUtilities
    {
        /// <summary>
        /// Gives null for all three geometry lists and the transform, whatever object is passed.
        /// </summary>
        public static void GetGraphics(global::Autodesk.Revit.DB.Document doc, global::Autodesk.AdvanceSteel.CADAccess.FilerObject filerObj, out global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjs, out global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjsReference, out global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjsTemplate, out global::Autodesk.Revit.DB.Transform trick, object serializedData, bool arg7, bool bShowDrivenFeatures) { geomObjs = default; geomObjsReference = default; geomObjsTemplate = default; trick = default; }
        public static global::System.Collections.Generic.IDictionary<global::Autodesk.Revit.DB.GeometryObject, global::System.Collections.Generic.IList<int>> GetPlateReferencesAndExtraKeys(global::Autodesk.AdvanceSteel.Modelling.Plate plate) { return default; }
        public partial class AxesGraphicsGeneration
        {
            public AxesGraphicsGeneration(global::Autodesk.AdvanceSteel.ConstructionTypes.AtomicElement atom) { }
            public AxesGraphicsGeneration() { }
            public global::System.Collections.Generic.IDictionary<global::Autodesk.Revit.DB.GeometryObject, global::System.Collections.Generic.IList<int>> GetAxesAndExtraKeys() { return default; }
            public AxesGraphicsGeneration(global::Autodesk.AdvanceSteel.Connection.ConnectionHoleFeature holeFeat) { }
        }
        
    }

}

