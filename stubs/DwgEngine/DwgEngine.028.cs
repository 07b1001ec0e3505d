// Stands in for the DWG engine's .NET API that the steel engine runs on and that part 028 calls:
// databases, transactions, object ids, graphics interface, colours. Where the engine only executes, plain.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Application
    {
    }

}

namespace Autodesk.AutoCAD.Colors
{
    public partial class EntityColorCollection
    {
    }

    public partial class TransparencyCollection
    {
    }

}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTable
    {
        /// <summary>
        /// Every method and indexer of these classes does nothing and returns its type's default,
        /// and every property only keeps what is set. Code that reads or changes a drawing through
        /// them gets null, zero or false where the engine's API would act. This indexer returns
        /// null for any key and drops what is set.
        /// </summary>
        public object this[object modelSpace] { get { return default; } set { } }
    }

    public partial class BlockTableRecord
    {
        /// <summary>
        /// Null unless set; in the engine this member gives the model space's name as a string, not
        /// a settable object.
        /// </summary>
        public static object ModelSpace { get; set; }
        public object ObjectId { get; set; }
    }

    public partial class Context
    {
        public virtual global::Autodesk.AutoCAD.DatabaseServices.Database Database { get; set; }
        public virtual bool IsBoundaryClipping { get; set; }
        public virtual bool IsPlotGeneration { get; set; }
        public virtual bool IsPostScriptOut { get; set; }
    }

    public partial class Database : global::System.IDisposable
    {
        /// <summary>
        /// Clones, copies, inserts and saves nothing in this stub; the Wblock overloads return null
        /// where the engine returns a new database.
        /// </summary>
        public void WblockCloneObjects(global::Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection acadIds, object objectId, global::Autodesk.AutoCAD.DatabaseServices.IdMapping mapping, object replace, bool arg4) { }
        public global::Autodesk.AutoCAD.DatabaseServices.ObjectId GetObjectId(bool arg0, object hand, int arg2) { return default; }
        public global::Autodesk.AutoCAD.DatabaseServices.Database Wblock() { return default; }
        public void Dispose() { }
        public void SaveAs(string target, object current) { }
        public global::Autodesk.AutoCAD.DatabaseServices.Database Wblock(global::Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection idColWblock, object origin) { return default; }
        public void Insert(global::Autodesk.AutoCAD.Geometry.Matrix3d identity, global::Autodesk.AutoCAD.DatabaseServices.Database copyDb, bool arg2) { }
        public global::Autodesk.AutoCAD.DatabaseServices.TransactionManager TransactionManager { get; set; }
        public object BlockTableId { get; set; }
        public void DeepCloneObjects(global::Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection cloneObjects, global::Autodesk.AutoCAD.DatabaseServices.ObjectId modelSpace, global::Autodesk.AutoCAD.DatabaseServices.IdMapping pIdMapping, bool arg3) { }
    }

    public partial class DeviationType
    {
    }

    public partial class DuplicateRecordCloning
    {
        /// <summary>
        /// Null unless set; in the engine DuplicateRecordCloning is an enum and Replace is one of
        /// its values.
        /// </summary>
        public static object Replace { get; set; }
    }

    public partial class DwgVersion
    {
        /// <summary>
        /// Null unless set; in the engine DwgVersion is an enum and Current is one of its values.
        /// </summary>
        public static object Current { get; set; }
    }

    public partial class EntityColor
    {
    }

    public partial class Extents3d
    {
    }

    public partial class Fill
    {
    }

    public enum FillType
    {
        FillOff
    }

    public partial class Handle
    {
        /// <summary>
        /// The value is not kept, and Handle is a class here, where the engine's Handle is a struct
        /// that keeps it.
        /// </summary>
        public Handle(long rep) { }
        public Handle() { }
    }

    public partial class HostApplicationServices
    {
        /// <summary>
        /// Null unless set, where the engine gives the current drawing's database, so code that
        /// reaches TransactionManager through it throws NullReferenceException here.
        /// </summary>
        public static global::Autodesk.AutoCAD.DatabaseServices.Database WorkingDatabase { get; set; }
    }

    public enum LineWeight
    {
        /// <summary>
        /// ByLayer is 0 here; in the engine's LineWeight enum it is -1, so a cast to or from an
        /// integer differs.
        /// </summary>
        ByLayer
    }

    public partial class Mapper
    {
    }

    public partial class ObjectId
    {
        /// <summary>
        /// ObjectId is a class here, so its default is null, where the engine's ObjectId is a
        /// struct whose default is ObjectId.Null; the argument is ignored.
        /// </summary>
        public ObjectId(object arg0) { }
        public ObjectId() { }
        public bool IsValid { get; set; }
        public global::Autodesk.AutoCAD.DatabaseServices.Database Database { get; set; }
        public object OldIdPtr { get; set; }
    }

    public partial class ObjectIdCollection
    {
        /// <summary>
        /// Add keeps nothing, so Count stays 0 unless set, and GetEnumerator returns null, so a
        /// foreach over the collection throws NullReferenceException.
        /// </summary>
        public void Add(global::Autodesk.AutoCAD.DatabaseServices.ObjectId id) { }
        public global::System.Collections.IEnumerator GetEnumerator() { return default; }
        public int Count { get; set; }
    }

    public enum OpenMode
    {
        ForRead
    }

    public partial class PlotStyleDescriptor
    {
    }

    public partial class Polyline
    {
    }

    public partial class RegenType
    {
        public global::Autodesk.AutoCAD.DatabaseServices.RegenType RenderCommand { get; set; }
    }

    public partial class SubEntityTraits
    {
        public virtual short Color { get; set; }
        public virtual int DrawFlags { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.Fill Fill { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.FillType FillType { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.ObjectId Layer { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.ObjectId LineType { get; set; }
        public virtual double LineTypeScale { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.LineWeight LineWeight { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.Mapper Mapper { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.ObjectId Material { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.PlotStyleDescriptor PlotStyleDescriptor { get; set; }
        public virtual bool Sectionable { get; set; }
        public virtual bool SelectionOnlyGeometry { get; set; }
        public virtual global::Autodesk.AutoCAD.GraphicsInterface.ShadowFlags ShadowFlags { get; set; }
        public virtual double Thickness { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.Transparency Transparency { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.EntityColor TrueColor { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.ObjectId VisualStyle { get; set; }
        public virtual void SetSelectionMarker(global::System.IntPtr markerId) { }
    }

    public partial class SymbolUtilityServices
    {
        public static global::Autodesk.AutoCAD.DatabaseServices.ObjectId GetBlockModelSpaceId(object db) { return default; }
    }

    public partial class Transaction : global::System.IDisposable
    {
        public void Dispose() { }
        /// <summary>
        /// Returns null whatever the id, where the engine opens the object; Commit and Dispose do
        /// nothing.
        /// </summary>
        public object GetObject(object blockTableId, object forRead) { return default; }
        public void Commit() { }
    }

    public partial class TransactionManager
    {
        /// <summary>
        /// Returns null where the engine starts a transaction, so any call on the result throws
        /// NullReferenceException.
        /// </summary>
        public global::Autodesk.AutoCAD.DatabaseServices.Transaction StartTransaction() { return default; }
    }

    public partial class Transparency
    {
    }

}

namespace Autodesk.AutoCAD.Geometry
{
    public partial class Curve2dCollection
    {
    }

    public partial class IntPtrCollection
    {
    }

    public partial class UInt32Collection
    {
    }

    public partial class Vector3dCollection
    {
    }

}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public partial class ArcType
    {
    }

    public partial class ClipBoundary
    {
    }

    public partial class Drawable
    {
        public bool WorldDraw(global::Autodesk.AutoCAD.GraphicsInterface.WorldDraw wd) { return default; }
    }

    public partial class EdgeData
    {
    }

    public partial class FaceData
    {
    }

    public partial class GdiDrawObject
    {
    }

    public partial class Geometry
    {
        public void PushModelTransform(global::Autodesk.AutoCAD.Geometry.Matrix3d m) { }
    }

    public partial class ImageBGRA32
    {
    }

    public partial class LinetypeCollection
    {
    }

    public partial class OrientationBehavior
    {
    }

    public partial class Points
    {
        public int Count { get; set; }
        public global::Autodesk.AutoCAD.Geometry.Point3d this[int arg0] { get { return default; } set { } }
    }

    public partial class Polyline
    {
        public global::Autodesk.AutoCAD.GraphicsInterface.Points Points { get; set; }
    }

    public partial class PolylineCollection
    {
    }

    public partial class PositionBehavior
    {
    }

    public partial class ScaleBehavior
    {
    }

    public enum ShadowFlags
    {
        CastsAndReceivesShadows,
        IgnoreShadows
    }

    public partial class TextStyle
    {
    }

    public partial class TransparencyMode
    {
    }

    public partial class VertexData
    {
    }

    public partial class WorldDraw
    {
        public virtual global::Autodesk.AutoCAD.DatabaseServices.Context Context { get; set; }
        public virtual global::Autodesk.AutoCAD.GraphicsInterface.WorldGeometry Geometry { get; set; }
        public virtual bool IsDragging { get; set; }
        public virtual int NumberOfIsolines { get; set; }
        public virtual global::Autodesk.AutoCAD.GraphicsInterface.Geometry RawGeometry { get; set; }
        public virtual bool RegenAbort { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.RegenType RegenType { get; set; }
        public virtual global::Autodesk.AutoCAD.DatabaseServices.SubEntityTraits SubEntityTraits { get; set; }
        public virtual double Deviation(global::Autodesk.AutoCAD.DatabaseServices.DeviationType deviationType, global::Autodesk.AutoCAD.Geometry.Point3d pointOnCurve) { return default; }
    }

    public partial class WorldGeometry : global::Autodesk.AutoCAD.GraphicsInterface.Geometry
    {
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d ModelToWorldTransform { get; set; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d WorldToModelTransform { get; set; }
        public virtual bool Circle(global::Autodesk.AutoCAD.Geometry.Point3d center, double radius, global::Autodesk.AutoCAD.Geometry.Vector3d normal) { return default; }
        public virtual bool Circle(global::Autodesk.AutoCAD.Geometry.Point3d firstPoint, global::Autodesk.AutoCAD.Geometry.Point3d secondPoint, global::Autodesk.AutoCAD.Geometry.Point3d thirdPoint) { return default; }
        public virtual bool CircularArc(global::Autodesk.AutoCAD.Geometry.Point3d start, global::Autodesk.AutoCAD.Geometry.Point3d point, global::Autodesk.AutoCAD.Geometry.Point3d endingPoint, global::Autodesk.AutoCAD.GraphicsInterface.ArcType arcType) { return default; }
        public virtual bool CircularArc(global::Autodesk.AutoCAD.Geometry.Point3d center, double radius, global::Autodesk.AutoCAD.Geometry.Vector3d normal, global::Autodesk.AutoCAD.Geometry.Vector3d startVector, double sweepAngle, global::Autodesk.AutoCAD.GraphicsInterface.ArcType arcType) { return default; }
        public virtual bool Draw(global::Autodesk.AutoCAD.GraphicsInterface.Drawable value) { return default; }
        public virtual bool Edge(global::Autodesk.AutoCAD.Geometry.Curve2dCollection e) { return default; }
        public virtual bool EllipticalArc(global::Autodesk.AutoCAD.Geometry.Point3d center, global::Autodesk.AutoCAD.Geometry.Vector3d normal, double majorAxisLength, double minorAxisLength, double startDegreeInRads, double endDegreeInRads, double tiltDegreeInRads, global::Autodesk.AutoCAD.GraphicsInterface.ArcType arcType) { return default; }
        public virtual bool Image(global::Autodesk.AutoCAD.GraphicsInterface.ImageBGRA32 imageSource, global::Autodesk.AutoCAD.Geometry.Point3d position, global::Autodesk.AutoCAD.Geometry.Vector3d u, global::Autodesk.AutoCAD.Geometry.Vector3d v) { return default; }
        public virtual bool Image(global::Autodesk.AutoCAD.GraphicsInterface.ImageBGRA32 imageSource, global::Autodesk.AutoCAD.Geometry.Point3d position, global::Autodesk.AutoCAD.Geometry.Vector3d u, global::Autodesk.AutoCAD.Geometry.Vector3d v, global::Autodesk.AutoCAD.GraphicsInterface.TransparencyMode transparencyMode) { return default; }
        public virtual bool Mesh(int rows, int columns, global::Autodesk.AutoCAD.Geometry.Point3dCollection points, global::Autodesk.AutoCAD.GraphicsInterface.EdgeData edgeData, global::Autodesk.AutoCAD.GraphicsInterface.FaceData faceData, global::Autodesk.AutoCAD.GraphicsInterface.VertexData vertexData, bool bAutoGenerateNormals) { return default; }
        public virtual bool OwnerDraw(global::Autodesk.AutoCAD.GraphicsInterface.GdiDrawObject gdiDrawObject, global::Autodesk.AutoCAD.Geometry.Point3d position, global::Autodesk.AutoCAD.Geometry.Vector3d u, global::Autodesk.AutoCAD.Geometry.Vector3d v) { return default; }
        public virtual bool Polygon(global::Autodesk.AutoCAD.Geometry.Point3dCollection points) { return default; }
        public virtual bool Polyline(global::Autodesk.AutoCAD.GraphicsInterface.Polyline polylineObj) { return default; }
        public virtual bool Polyline(global::Autodesk.AutoCAD.Geometry.Point3dCollection points, global::Autodesk.AutoCAD.Geometry.Vector3d normal, global::System.IntPtr subEntityMarker) { return default; }
        public virtual bool Polyline(global::Autodesk.AutoCAD.DatabaseServices.Polyline value, int fromIndex, int segments) { return default; }
        public virtual bool Polypoint(global::Autodesk.AutoCAD.Geometry.Point3dCollection points, global::Autodesk.AutoCAD.Geometry.Vector3dCollection normals, global::Autodesk.AutoCAD.Geometry.IntPtrCollection subentityMarkers) { return default; }
        public virtual bool PolyPolygon(global::Autodesk.AutoCAD.Geometry.UInt32Collection numPolygonPositions, global::Autodesk.AutoCAD.Geometry.Point3dCollection polygonPositions, global::Autodesk.AutoCAD.Geometry.UInt32Collection numPolygonPoints, global::Autodesk.AutoCAD.Geometry.Point3dCollection polygonPoints, global::Autodesk.AutoCAD.Colors.EntityColorCollection outlineColors, global::Autodesk.AutoCAD.GraphicsInterface.LinetypeCollection outlineTypes, global::Autodesk.AutoCAD.Colors.EntityColorCollection fillColors, global::Autodesk.AutoCAD.Colors.TransparencyCollection fillOpacities) { return default; }
        public virtual bool PolyPolyline(global::Autodesk.AutoCAD.GraphicsInterface.PolylineCollection polylineCollection) { return default; }
        public virtual void PopClipBoundary() { }
        public virtual bool PopModelTransform() { return default; }
        public virtual bool PushClipBoundary(global::Autodesk.AutoCAD.GraphicsInterface.ClipBoundary boundary) { return default; }
        public virtual bool PushModelTransform(global::Autodesk.AutoCAD.Geometry.Vector3d normal) { return default; }
        public virtual bool PushModelTransform(global::Autodesk.AutoCAD.Geometry.Matrix3d matrix) { return default; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d PushOrientationTransform(global::Autodesk.AutoCAD.GraphicsInterface.OrientationBehavior behavior) { return default; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d PushPositionTransform(global::Autodesk.AutoCAD.GraphicsInterface.PositionBehavior behavior, global::Autodesk.AutoCAD.Geometry.Point3d offset) { return default; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d PushPositionTransform(global::Autodesk.AutoCAD.GraphicsInterface.PositionBehavior behavior, global::Autodesk.AutoCAD.Geometry.Point2d offset) { return default; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d PushScaleTransform(global::Autodesk.AutoCAD.GraphicsInterface.ScaleBehavior behavior, global::Autodesk.AutoCAD.Geometry.Point3d extents) { return default; }
        public virtual global::Autodesk.AutoCAD.Geometry.Matrix3d PushScaleTransform(global::Autodesk.AutoCAD.GraphicsInterface.ScaleBehavior behavior, global::Autodesk.AutoCAD.Geometry.Point2d extents) { return default; }
        public virtual bool Ray(global::Autodesk.AutoCAD.Geometry.Point3d point1, global::Autodesk.AutoCAD.Geometry.Point3d point2) { return default; }
        public virtual bool RowOfDots(int count, global::Autodesk.AutoCAD.Geometry.Point3d start, global::Autodesk.AutoCAD.Geometry.Vector3d step) { return default; }
        public virtual void SetExtents(global::Autodesk.AutoCAD.DatabaseServices.Extents3d extents) { }
        public virtual bool Shell(global::Autodesk.AutoCAD.Geometry.Point3dCollection points, global::Autodesk.AutoCAD.Geometry.IntegerCollection faces, global::Autodesk.AutoCAD.GraphicsInterface.EdgeData edgeData, global::Autodesk.AutoCAD.GraphicsInterface.FaceData faceData, global::Autodesk.AutoCAD.GraphicsInterface.VertexData vertexData, bool bAutoGenerateNormals) { return default; }
        public virtual void StartAttributesSegment() { }
        public virtual bool Text(global::Autodesk.AutoCAD.Geometry.Point3d position, global::Autodesk.AutoCAD.Geometry.Vector3d normal, global::Autodesk.AutoCAD.Geometry.Vector3d direction, string message, bool raw, global::Autodesk.AutoCAD.GraphicsInterface.TextStyle textStyle) { return default; }
        public virtual bool Text(global::Autodesk.AutoCAD.Geometry.Point3d position, global::Autodesk.AutoCAD.Geometry.Vector3d normal, global::Autodesk.AutoCAD.Geometry.Vector3d direction, double height, double width, double oblique, string message) { return default; }
        public virtual bool WorldLine(global::Autodesk.AutoCAD.Geometry.Point3d startPoint, global::Autodesk.AutoCAD.Geometry.Point3d endPoint) { return default; }
        public virtual bool Xline(global::Autodesk.AutoCAD.Geometry.Point3d point1, global::Autodesk.AutoCAD.Geometry.Point3d point2) { return default; }
    }

}

