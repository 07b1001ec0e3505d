// Stands in for the host CAD program's API members that the steel connections part (028) calls:
// steel element services, structural connection handlers and types, family instances and symbols,
// updater data, failures, events, filters and geometry objects. Where the host only executes, plain.
namespace Autodesk.Revit.ApplicationServices
{
    partial class Application
    {
        public static void PostInHouseDbgInfo(string arg0, string arg1, string arg2, int arg3, string strFile) { }
        public static void PostInHouseDbgInfo(string arg0, string user, string date) { }
    }

    partial class ControlledApplication
    {
        /// <summary>
        /// None of these three events is ever raised in this stub, while the host raises them
        /// before a document is created or opened, or before a linked resource is opened.
        /// </summary>
        public event global::System.EventHandler<global::Autodesk.Revit.DB.Events.DocumentCreatingEventArgs> DocumentCreating;
        public event global::System.EventHandler<global::Autodesk.Revit.DB.Events.DocumentOpeningEventArgs> DocumentOpening;
        public event global::System.EventHandler<global::Autodesk.Revit.DB.Events.LinkedResourceOpeningEventArgs> LinkedResourceOpening;
    }

}

namespace Autodesk.Revit.Creation
{
    partial class ItemFactoryBase
    {
        /// <summary>
        /// Both overloads return null without adding anything, unlike the host, which places a new
        /// family instance and returns it.
        /// </summary>
        public global::Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(global::Autodesk.Revit.DB.XYZ rvtStartPoint, global::Autodesk.Revit.DB.FamilySymbol symbol, global::Autodesk.Revit.DB.Level level, global::Autodesk.Revit.DB.Structure.StructuralType column) { return default; }
        public global::Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(global::Autodesk.Revit.DB.Curve curve, global::Autodesk.Revit.DB.FamilySymbol symbol, global::Autodesk.Revit.DB.Level level, global::Autodesk.Revit.DB.Structure.StructuralType beam) { return default; }
    }

}

namespace Autodesk.Revit.DB
{
    partial class FamilyItemFactory
    {
        public global::Autodesk.Revit.DB.Dimension NewAlignment(global::Autodesk.Revit.DB.View view, object reference1, object reference2) { return default; }
    }

    partial class Arc
    {
        public static global::Autodesk.Revit.DB.Arc Create(global::Autodesk.Revit.DB.Plane plane, double radius, double arg2, double pI) { return default; }
    }

    partial class BoundingBoxXYZ
    {
    }

    static partial class BuiltInFailures
    {
        static partial class StructuralCustomConnectionFailures
        {
            public static global::Autodesk.Revit.DB.FailureDefinitionId StructuralCustomConnectionComponentsRelationship { get; set; }
        }
        
        static partial class SteelElementFailures
        {
            public static global::Autodesk.Revit.DB.FailureDefinitionId SteelElementTaskNotFinished { get; set; }
        }
        
    }

    partial class Category
    {
        /// <summary>
        /// Returns null for every input; the host returns the document's category for the built-in
        /// value.
        /// </summary>
        public static global::Autodesk.Revit.DB.Category GetCategory(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.BuiltInCategory rvtBuiltInCat) { return default; }
        public bool HasMaterialQuantities { get; set; }
    }

    partial class Curve
    {
        /// <summary>
        /// Returns null; the host returns a reversed copy of the curve.
        /// </summary>
        public global::Autodesk.Revit.DB.Curve CreateReversed() { return default; }
        public object FamilyCategory { get; set; }
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.Revit.DB.ElementId> GetFamilySymbolIds() { return default; }
    }

    partial class CurveLoop
    {
        /// <summary>
        /// Returns null; the host returns the plane of a planar loop.
        /// </summary>
        public global::Autodesk.Revit.DB.Plane GetPlane() { return default; }
    }

    partial class Dimension
    {
        public bool CanBeLocked() { return default; }
        public bool IsLocked { get; set; }
    }

    partial class Document
    {
        public bool IsLinked { get; set; }
        public bool IsWorkshared { get; set; }
        public global::Autodesk.Revit.Creation.ItemFactoryBase Create { get; set; }
        /// <summary>
        /// Does nothing, while the host regenerates the model so that changes show in geometry and
        /// parameters.
        /// </summary>
        public void Regenerate() { }
        public global::Autodesk.Revit.DB.Subelement GetSubelement(global::Autodesk.Revit.DB.ElementId revid, int nSubelementID) { return default; }
        /// <summary>
        /// Writes nothing; the host saves the document to the path.
        /// </summary>
        public void SaveAs(string filePath, object options) { }
    }

    partial class Element
    {
        public void AddToElement(object arg0, bool arg1) { }
        public global::Autodesk.Revit.DB.GeometryObject GetGeometryObjectFromReference(global::Autodesk.Revit.DB.Reference arg0) { return default; }
        public global::Autodesk.Revit.DB.ElementId GroupId { get; set; }
        public global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.Subelement> GetSubelements() { return default; }
        public bool IsConcreteObject() { return default; }
        public static global::Autodesk.Revit.DB.Element Create(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.Steel.GeomObjectType subElemType) { return default; }
        public bool OverrideTypeParams { get; set; }
        public static global::Autodesk.Revit.DB.Element Create(global::Autodesk.Revit.DB.Document doc, string description, global::System.Guid typeId, string description3, global::Autodesk.Revit.DB.ElementId arg4) { return default; }
        public static global::Autodesk.Revit.DB.Element Create(global::Autodesk.Revit.DB.Document doc, string description, global::System.Guid typeId, string description3, global::Autodesk.Revit.DB.ElementId arg4, global::System.Collections.Generic.List<global::Autodesk.Revit.DB.Structure.ConnectionInputPointInfo> inputPointsListAPI) { return default; }
    }

    partial class ElementId
    {
        public ElementId() { }
    }

    public partial class ElementTransformUtils
    {
        /// <summary>
        /// Does nothing; the host mirrors the listed elements about the plane.
        /// </summary>
        public static void MirrorElements(global::Autodesk.Revit.DB.Document doc, global::System.Collections.Generic.List<global::Autodesk.Revit.DB.ElementId> arg1, global::Autodesk.Revit.DB.Plane plane, bool arg3) { }
    }

    public partial class Ellipse
    {
    }

    public partial class Extrusion
    {
    }

    partial class Face
    {
        /// <summary>
        /// Returns null; the host returns the face's bounding box in its UV parameters.
        /// </summary>
        public global::Autodesk.Revit.DB.BoundingBoxUV GetBoundingBox() { return default; }
    }

    partial class FaceArray
    {
        /// <summary>
        /// A settable flag that reads false until set; the host's read-only property is true
        /// exactly when the array holds no faces.
        /// </summary>
        public bool IsEmpty { get; set; }
    }

    public partial class FailureDefinition
    {
        public static void CreateFailureDefinition(global::Autodesk.Revit.DB.FailureDefinitionId invalidConnectionInputWarning, object warning, string rvtExtWarning_InvalidInput) { }
    }

    public partial class FailureHandlingOptions
    {
    }

    partial class FailureMessage
    {
    }

    public partial class FailuresAccessor
    {
        /// <summary>
        /// Always false here, while the host reports true as long as the accessor can be used.
        /// </summary>
        public bool IsActive() { return default; }
    }

    public partial class Family
    {
        public global::Autodesk.Revit.DB.Category FamilyCategory { get; set; }
        public global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionShape StructuralSectionShape { get; set; }
    }

    partial class FamilyInstance
    {
        /// <summary>
        /// Returns null; the host returns the family's geometry without the instance's
        /// modifications.
        /// </summary>
        public global::Autodesk.Revit.DB.GeometryElement GetOriginalGeometry(global::Autodesk.Revit.DB.Options options) { return default; }
        /// <summary>
        /// Returns null as a plain object; the host returns the instance's full Transform.
        /// </summary>
        public object GetTotalTransform() { return default; }
        public global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.ElementId> GetDependentElements(global::Autodesk.Revit.DB.ElementClassFilter arg0) { return default; }
        public global::Autodesk.Revit.DB.Structure.StructuralMaterialType StructuralMaterialType { get; set; }
        public bool CanFlipFacing { get; set; }
        /// <summary>
        /// Does nothing; the host flips the instance's facing and reports whether it did.
        /// </summary>
        public void flipFacing() { }
        public bool IsSlantedColumn { get; set; }
    }

    partial class FamilyManager
    {
        public void AddParameter(string arg0, object general, object integer, bool arg3) { }
    }

    public partial class FamilySymbol : global::Autodesk.Revit.DB.ElementType
    {
        public bool CanHaveStructuralSection() { return default; }
    }

    partial class FilteredElementCollector
    {
        public FilteredElementCollector() { }
    }

    public partial class Floor
    {
    }

    public partial class FloorType
    {
    }

    partial class GeometryElement
    {
        public global::Autodesk.Revit.DB.GeometryElement GetTransformed(object arg0) { return default; }
    }

    public partial class GeometryInstance
    {
        /// <summary>
        /// Returns null; the host returns the instance's geometry in model coordinates.
        /// </summary>
        public global::Autodesk.Revit.DB.GeometryElement GetInstanceGeometry() { return default; }
    }

    public static partial class GroupTypeId
    {
        public static ForgeTypeId General => new ForgeTypeId("group:general");
    }

    public partial class HostObjectUtils
    {
        /// <summary>
        /// Both return null; the host returns references to the host object's side or bottom faces.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.Reference> GetSideFaces(object arg0, object exterior) { return default; }
        public static global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.Reference> GetBottomFaces(global::Autodesk.Revit.DB.Floor arg0) { return default; }
    }

    partial class IntegerParameterValue
    {
        public global::Autodesk.Revit.DB.ParameterValue Copy() { return default; }
    }

    partial class Level
    {
    }

    partial class LocationPoint
    {
        public double Rotation { get; set; }
        public void Rotate(global::Autodesk.Revit.DB.Line axis, object arg1) { }
    }

    public partial class Material : global::Autodesk.Revit.DB.Element
    {
        public global::Autodesk.Revit.DB.ElementId StructuralAssetId { get; set; }
    }

    static partial class ModelPathUtils
    {
        public static string HashDocumentPathName(global::Autodesk.Revit.DB.Document doc) { return default; }
    }

    public partial class Opening : global::Autodesk.Revit.DB.Element
    {
        public global::Autodesk.Revit.DB.CurveArray BoundaryCurves { get; set; }
    }

    public partial class Options
    {
        public object DetailLevel { get; set; }
    }

    partial class Outline
    {
    }

    partial class Parameter
    {
        public T0 GetParameterValue<T0>() { return default; }
        public void SetParameterValue(int arg0) { }
        public void SetParameterValue(object profileMaterial) { }
        public void SetParameterValue(double arg0) { }
        public void SetParameterValue(global::Autodesk.Revit.DB.ElementId id) { }
        public void SetParameterValue(global::System.Action arg0) { }
    }

    partial class ParameterValue
    {
        public global::Autodesk.Revit.DB.ParameterValue Copy() { return default; }
        public void Dispose() { }
    }

    partial class PlanarFace
    {
        public global::Autodesk.Revit.DB.BoundingBoxUV GetBoundingBox() { return default; }
        public object Reference { get; set; }
    }

    public partial class PropertySetElement : global::Autodesk.Revit.DB.Element
    {
        public global::Autodesk.Revit.DB.StructuralAsset GetStructuralAsset() { return default; }
    }

    public partial class ReferencePlane
    {
        public object Name { get; set; }
        public object GetReference() { return default; }
    }

    public partial class RevitLinkInstance
    {
    }

    public partial class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }

    public partial class SharedParameterElement : global::Autodesk.Revit.DB.Element
    {
    }

    public enum ShellLayerType
    {
        Exterior
    }

    public partial class Sketch
    {
        public global::Autodesk.Revit.DB.SketchPlane SketchPlane { get; set; }
        public global::Autodesk.Revit.DB.CurveArrArray Profile { get; set; }
    }

    partial class Solid
    {
        public global::Autodesk.Revit.DB.BoundingBoxXYZ GetBoundingBox() { return default; }
    }

    static partial class SpecTypeId
    {
    }

    public enum SteelElementRegenChangeType
    {
        kDesignBehavior,
        kPhysicalDescription,
        kGeometry,
        kInitial,
        kGraphics,
        Location,
        Shape,
        Signature
    }

    public partial class StructuralAsset
    {
        public global::Autodesk.Revit.DB.StructuralAssetClass StructuralAssetClass { get; set; }
        public double MinimumTensileStrength { get; set; }
        public double MinimumYieldStress { get; set; }
        public global::Autodesk.Revit.DB.YoungModulus YoungModulus { get; set; }
        public double Density { get; set; }
        public double ConcreteCompression { get; set; }
    }

    public partial class Subelement
    {
        public global::Autodesk.Revit.DB.ParameterValue GetParameterValue(global::Autodesk.Revit.DB.ElementId key) { return default; }
        public void SetParameterValue(global::Autodesk.Revit.DB.ElementId key, global::Autodesk.Revit.DB.ParameterValue value) { }
        public global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.ElementId> GetAllParameters() { return default; }
        public global::Autodesk.Revit.DB.ParameterValue GetParameterValue(object param) { return default; }
    }

    public partial class Symbol
    {
    }

    public partial class TessellatedFace
    {
        /// <summary>
        /// The loops and id are ignored in all three constructors; the host keeps them as the
        /// face's boundary.
        /// </summary>
        public TessellatedFace(global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.XYZ>> listOfLoop, global::Autodesk.Revit.DB.ElementId id) { }
        public TessellatedFace() { }
        public TessellatedFace(global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.XYZ> listOfLoop, global::Autodesk.Revit.DB.ElementId id) { }
    }

    public partial class TessellatedShapeBuilder
    {
        public void OpenConnectedFaceSet(bool arg0) { }
        public void AddFace(global::Autodesk.Revit.DB.TessellatedFace tFace) { }
        public void CloseConnectedFaceSet() { }
        /// <summary>
        /// Build does nothing and GetBuildResult returns null, so no geometry comes out, unlike the
        /// host, which builds shapes from the faces added between opening and closing a face set.
        /// </summary>
        public void Build() { }
        public global::Autodesk.Revit.DB.TessellatedShapeBuilderResult GetBuildResult() { return default; }
    }

    public partial class TessellatedShapeBuilderResult
    {
        public global::System.Collections.Generic.IEnumerable<global::Autodesk.Revit.DB.GeometryObject> GetGeometricalObjects() { return default; }
    }

    partial class Transaction
    {
        /// <summary>
        /// Ignores the options; the host applies them to the transaction's failure handling.
        /// </summary>
        public void SetFailureHandlingOptions(object options) { }
    }

    partial class Transform
    {
        public void Dispose() { }
        /// <summary>
        /// Reads 0 unless set; the host computes the determinant from the transform's basis and
        /// makes it read-only.
        /// </summary>
        public double Determinant { get; set; }
    }

    static partial class UnitFormatUtils
    {
        /// <summary>
        /// Format returns null and TryParse always fails with 0, while the host formats and parses
        /// values in the given units.
        /// </summary>
        public static string Format(object units, global::Autodesk.Revit.DB.ForgeTypeId length, double len, bool arg3) { return default; }
        public static bool TryParse(object arg0, global::Autodesk.Revit.DB.ForgeTypeId length, string value, out double len) { len = default; return default; }
    }

    static partial class UnitTypeId
    {
        /// <summary>
        /// These three read null unless set; the host gives fixed unit identifiers.
        /// </summary>
        public static global::Autodesk.Revit.DB.ForgeTypeId NewtonsPerSquareMillimeter { get; set; }
        public static global::Autodesk.Revit.DB.ForgeTypeId KilogramsPerCubicMeter { get; set; }
        public static global::Autodesk.Revit.DB.ForgeTypeId Kilograms { get; set; }
    }

    partial class UV
    {
    }

    partial class View
    {
        public bool IsValidObject { get; set; }
    }

    public partial class Wall
    {
    }

    public partial class WallFoundation : global::Autodesk.Revit.DB.Element
    {
    }

    public partial class WorkerProgressNotifier
    {
        public static bool IsCalculationCancelled() { return default; }
        public static void MarkProgress() { }
    }

    public partial class WorksharingUtils
    {
    }

    public partial class YoungModulus
    {
        public double X { get; set; }
    }

}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs
    {
    }

    partial class DocumentClosingEventArgs
    {
        public int DocumentId { get; set; }
    }

    public partial class DocumentCreatedEventArgs
    {
    }

    public partial class DocumentCreatingEventArgs
    {
    }

    partial class DocumentOpenedEventArgs
    {
        public global::Autodesk.Revit.DB.Events.RevitAPIEventStatus Status { get; set; }
    }

    public partial class DocumentOpeningEventArgs
    {
    }

    public partial class DocumentSavingAsEventArgs
    {
    }

    public partial class DocumentSavingEventArgs
    {
    }

    public partial class DocumentSynchronizedWithCentralEventArgs
    {
    }

    public partial class DocumentSynchronizingWithCentralEventArgs
    {
    }

    public partial class LinkedResourceOpenedEventArgs
    {
        public global::Autodesk.Revit.DB.Events.RevitAPIEventStatus Status { get; set; }
    }

    public partial class LinkedResourceOpeningEventArgs
    {
    }

    public enum RevitAPIEventStatus
    {
        Succeeded
    }

}

namespace Autodesk.Revit.DB.ExternalService
{
    partial class ExternalServices
    {
        static partial class BuiltInExternalServices
        {
            public static global::Autodesk.Revit.DB.ExternalService.ExternalServiceId FramingProfileService { get; set; }
        }
        
    }

}

namespace Autodesk.Revit.DB.Steel
{
    public partial class ASDefaultsProvider
    {
        public virtual string GetDefaultString(string key) { return default; }
        public virtual string GetDefaultString(int defaultClass, string defaultName) { return default; }
        public virtual double getDesignBearingStrength(string sConcreteClass, out double dEc) { dEc = default; return default; }
    }

    public partial class ConnectionUserParameterGroupIDs
    {
        public static int Column { get; set; }
        public static int Beam { get; set; }
    }

    public partial class ExtRevitDwgHost
    {
        public static void StartExtRealDwg() { }
        public static void StopExtRealDWG() { }
    }

    public partial class FramingProfileServiceData
    {
        public global::Autodesk.Revit.DB.Document Document { get; set; }
        public global::Autodesk.Revit.DB.ElementId FramingElementId { get; set; }
        public int ErrorCode { get; set; }
    }

    public enum GeomObjectType
    {
        kInvalid,
        kCutFeature,
        kBeamContourNotch,
        kBeamMultiContourNotch,
        kPlateMultiContourNotch,
        kPlateFabrication,
        kPlatePattern,
        kPlateAnchorPattern,
        kBeamShearStudPattern,
        kJointFabrication,
        kBeamShortening,
        kPlateCornerCut,
        kBeamCoping,
        kPlateWeld,
        UnknownSteel,
        Plate,
        Beam,
        AnchorPattern,
        BoltPattern,
        Connector,
        WeldPattern,
        Hole,
        ShortenBeam,
        NotchBeam,
        MultiContourNotchBeam,
        ShortenPlate,
        FilletPlate,
        NotchPlate,
        MultiContourNotchPlate,
        ConnPhysicalRule,
        CustomConnection,
        kConHole,
        kScrewPattern,
        kAnchorRodPattern,
        kStructuralConnector,
        kPlate,
        kBaseWeld,
        kConnectionFeature,
        kConnectCuts,
        kBaseAssembly,
        kAssemblyMember,
        kConnBasePoint,
        kCustomFitting,
        kProxy,
        kProxyMember,
        kConnWeldMark,
        kConnWeldText,
        kConnDrillpoints,
        kProfile,
        kShortening,
        kCope,
        kPlateNotchAlongContour,
        kMultiContourNotch,
        kPlateFeatContour,
        kConWeldLine,
        kVertFillet,
        kNotch,
        kBeamFabrication
    }

    public partial interface ICriteria<T>
    {
    }

    public partial class IdMappingEventArgs
    {
        public int UidMapping { get; set; }
    }

    public partial interface IFramingProfileServer
    {
    }

    public partial interface ISingleSelectCriteria<T>
    {
    }

    public partial interface ISteelElement
    {
    }

    public partial interface ISteelModelCallback
    {
    }

    public partial interface ISteelModelLibrary
    {
    }

    public partial class SCAssert
    {
        public static void Assert(bool arg0, string arg1) { }
    }

    partial class SteelConnectionUtil
    {
        public static global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.Reference> GetInputMemberInfos(global::Autodesk.Revit.DB.Structure.StructuralConnectionHandler rvtSCH) { return default; }
        public static bool IsIdleBlocked(global::Autodesk.Revit.DB.Document doc) { return default; }
    }

    public partial class SteelElementGeometryData
    {
        public void SetGraphics(global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjs, global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjsReference, global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.GeometryObject> geomObjsTemplate, global::Autodesk.Revit.DB.Transform trick) { }
    }

    public partial class SteelElementGeometryHistoryData
    {
    }

    partial class SteelElementProperties
    {
        public static void GetCurrWarnings(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId id, out global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.FailureDefinitionId> existingFailureIds) { existingFailureIds = default; }
        public static global::System.Collections.Generic.IList<global::Autodesk.Revit.DB.ElementId> GetAllRevitMaterialsIds(global::Autodesk.Revit.DB.Document sourceDoc) { return default; }
        public void SetChanged(global::Autodesk.Revit.DB.SteelElementRegenChangeType kDesignBehavior) { }
        public static bool PostWarning(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId elemId, global::Autodesk.Revit.DB.FailureDefinitionId failId) { return default; }
        public static void FlushWarnings(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId elemId, bool arg2) { }
        public static global::System.Collections.Generic.ICollection<global::Autodesk.Revit.DB.ElementId> FlushWarnings(global::Autodesk.Revit.DB.Document doc, bool arg1) { return default; }
        public static void ClearWarnings(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId elemId) { }
        public static int CountOfAsyncWarnings(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId elemId) { return default; }
        public static void RemoveWarning(global::Autodesk.Revit.DB.Document rvtDoc, global::Autodesk.Revit.DB.ElementId key, global::Autodesk.Revit.DB.FailureDefinitionId failId) { }
        public static string GetExternalMaterial(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId rvtMaterialId) { return default; }
        public static void RegisterMaterial(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId rvtMaterialId, string uniqueId) { }
        public static global::Autodesk.Revit.DB.ElementId GetRevitMaterialId(global::Autodesk.Revit.DB.Document targetDoc, string matId) { return default; }
        public void UpdateExternalUniqueIdsAfterPaste(global::System.Collections.Generic.Dictionary<global::System.Guid, global::System.Guid> copy2TargetMap) { }
        public static global::System.Guid GetFabricationUniqueID(global::Autodesk.Revit.DB.Document rvtDoc, global::Autodesk.Revit.DB.Reference memberInfo) { return default; }
        public static global::Autodesk.Revit.DB.Reference GetReference(global::Autodesk.Revit.DB.Document doc, global::System.Guid childUid) { return default; }
        public static object GetRevitBuiltInCategory(global::Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ElementId mainElemRvtId, int subElemId) { return default; }
        public static global::Autodesk.Revit.DB.ElementId GetRevitMaterialId(global::Autodesk.Revit.DB.Document doc, object material) { return default; }
    }

    public enum SteelModelFlavour
    {
        Stf,
        Stc,
        kPrimary,
        Synchronous
    }

    public partial class SteelModelInfo
    {
        public static global::Autodesk.Revit.DB.Steel.SteelModelInfo Instance(global::Autodesk.Revit.DB.Document doc) { return default; }
        public bool GetExtModelDataHash(global::Autodesk.Revit.DB.Steel.SteelModelFlavour flavour, ref global::System.Guid expectedFileDataHash) { return default; }
        public int GetExtModelDataSize(global::Autodesk.Revit.DB.Steel.SteelModelFlavour flavour) { return default; }
        public bool GetExtModelData(global::Autodesk.Revit.DB.Steel.SteelModelFlavour flavour, object buffer, object bufferSize) { return default; }
        public string ExtModelId { get; set; }
        public int GetExtModelChangesIncrementsCount() { return default; }
        public int GetExtModelChangesIncrementSize(int nInc) { return default; }
        public bool GetExtModelChangesIncrement(int nInc, object buffer, object bufferSize) { return default; }
        public int GetExtModelLocalChangesIncrementSize() { return default; }
        public bool GetExtModelLocalChangesIncrement(object buffer, object rvtLocalChangesIncSize) { return default; }
        public void Reset(global::Autodesk.Revit.DB.Document rvtDoc) { }
        public void SetExtModelData(global::Autodesk.Revit.DB.Steel.SteelModelFlavour flavour, object buffer, object bufferSize, global::System.Guid codeHash) { }
        public void SetExtModelLocalChangesIncrement(global::System.Guid id, object buffer, object bufferSize) { }
        public void ResetLocalIncrementalChanges() { }
    }

    partial class SteelModelManager
    {
        public void RequestGraphicalUpdateForSteelElements(global::Autodesk.Revit.DB.Document activeDoc, global::System.Collections.Generic.HashSet<global::Autodesk.Revit.DB.ElementId> eidsToRedraw, global::System.Collections.Generic.HashSet<global::Autodesk.Revit.DB.ElementId> arg2) { }
        public void ClearSubElementsCacheForExternalEntities(global::Autodesk.Revit.DB.Document doc, global::System.Collections.Generic.IList<global::System.Guid> gUids) { }
        public void RequestGraphicalUpdateForSteelElements(object document, global::System.Collections.Generic.HashSet<global::Autodesk.Revit.DB.ElementId> arg1, global::System.Collections.Generic.HashSet<global::Autodesk.Revit.DB.ElementId> linkViaHostIds) { }
        public void CancelTask(global::Autodesk.Revit.DB.Document rvtDoc, global::System.Guid id) { }
        public void EnqueueTask(global::Autodesk.Revit.DB.Document rvtDoc, global::System.Guid id, string description, string additionalInfo) { }
        public void ClearSubElementsCacheForExternalEntities(global::Autodesk.Revit.DB.Document document, global::System.Collections.Generic.List<global::System.Guid> arg1) { }
        public void CreateSteelElementsUndoItem(global::Autodesk.Revit.DB.Document doc, global::System.Guid id) { }
        public bool IsAnySteelTaskSecondaryData(global::Autodesk.Revit.DB.Document doc) { return default; }
        public void ConnectionUpdateRequested(global::Autodesk.Revit.DB.Document doc, string arg1, string arg2) { }
        public void ExecuteTask(global::Autodesk.Revit.DB.Document doc, global::System.Guid id) { }
        public void DelayedTaskExecuted(global::Autodesk.Revit.DB.Document doc, int nTaskResult, string strTaskInfo) { }
        public void RequestCacheTransform(global::Autodesk.Revit.DB.Document rvtDoc, global::System.Guid uid, global::Autodesk.Revit.DB.Transform cacheTrf) { }
        public void ClearUndoStack(global::Autodesk.Revit.DB.Document doc) { }
        public bool IsAwaitModeEnforced() { return default; }
        public void RebuildSteelSubelementsGraphicsCache(global::Autodesk.Revit.DB.Document docSource, global::System.Collections.Generic.Dictionary<global::Autodesk.Revit.DB.ElementId, global::System.Guid> ret) { }
        public void ClearRedoStack(global::Autodesk.Revit.DB.Document doc) { }
        public void StartSteelGeometryGenerationHistory() { }
        public void SetHistory(global::System.IntPtr buffer, int bufferSize) { }
        public int GetHistoryBufferSize() { return default; }
        public int GetHistory(global::System.IntPtr buffer, int bufferSize) { return default; }
        public void ReferenceAndAddGeometryObjectToHistory(global::Autodesk.Revit.DB.GeometryObject key, global::System.Collections.Generic.IList<int> value) { }
        public void EndSteelGeometryGenerationHistory() { }
    }

    public partial class StructuralConnectionsProviderData
    {
        public global::Autodesk.Revit.DB.ElementId ConnectionId { get; set; }
        public global::Autodesk.Revit.DB.Document Document { get; set; }
        public void AddConnectionTypeGuid(global::System.Guid typeId) { }
    }

    public partial class StructuralConnectionTypeInfoData
    {
        public global::System.Guid ConnectionTypeGuid { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public object Order { get; set; }
        public void SetPreviewImage(global::System.Windows.Media.Imaging.BitmapImage img) { }
        public void SetDetailedPreviewImage(global::System.Windows.Media.Imaging.BitmapImage img) { }
        public bool CodeChecking { get; set; }
        public string ConnectionGroup { get; set; }
        public void SetInputPointsInfo(object infoList) { }
        public global::Autodesk.Revit.DB.ElementId CategoryId { get; set; }
        public bool HasCoarseRepr { get; set; }
        public bool HasMediumRepr { get; set; }
    }

}

namespace Autodesk.Revit.DB.Structure
{
    public partial class AnalyticalToPhysicalAssociationManager
    {
        /// <summary>
        /// Returns null, so callers get no manager; the host returns the document's
        /// analytical-to-physical association manager.
        /// </summary>
        public static global::Autodesk.Revit.DB.Structure.AnalyticalToPhysicalAssociationManager GetAnalyticalToPhysicalAssociationManager(global::Autodesk.Revit.DB.Document doc) { return default; }
        /// <summary>
        /// Returns null; the host returns the id of the associated element.
        /// </summary>
        public global::Autodesk.Revit.DB.ElementId GetAssociatedElementId(global::Autodesk.Revit.DB.ElementId physicalElemId) { return default; }
    }

    public partial class ConnectionInputPoint
    {
        public global::Autodesk.Revit.DB.Structure.Id Id { get; set; }
        public global::Autodesk.Revit.DB.XYZ Point { get; set; }
        public ConnectionInputPoint(global::Autodesk.Revit.DB.XYZ arg0, global::System.Guid arg1) { }
        public ConnectionInputPoint() { }
        public void Dispose() { }
    }

    public partial class ConnectionInputPointInfo
    {
        public ConnectionInputPointInfo(string pointSelectionText, int inputMemberIndex, string restrictionType) { }
        public ConnectionInputPointInfo() { }
    }

    public partial class Id
    {
        public byte[] ToByteArray() { return default; }
        public double IntegerValue { get; set; }
    }

    public enum StructuralConnectionCodeCheckingStatus
    {
        NotChecked,
        Failed,
        Passed,
        NoStatus,
        CriticalRedlight,
        Redlight
    }

    partial class StructuralConnectionHandler
    {
        public global::Autodesk.Revit.DB.XYZ GetOrigin() { return default; }
        public bool IsDetailed() { return default; }
        public bool IsCustom() { return default; }
        public int GetInputPoints() { return default; }
        public static global::Autodesk.Revit.DB.Structure.StructuralConnectionHandler CreateGenericConnection(global::Autodesk.Revit.DB.Document doc, global::System.Collections.Generic.List<global::Autodesk.Revit.DB.ElementId> elemIds) { return default; }
        public int SingleElementEndIndex { get; set; }
        public bool GetFailed() { return default; }
    }

    partial class StructuralConnectionHandlerType
    {
        public int GetDetailedParametersBufferSize() { return default; }
        public bool GetCustomConnectionTemplateUniqueId(ref global::System.Guid uidAS) { return default; }
        public bool GetCustomConnectionTemplateDataHash(ref global::System.Guid templDataHash) { return default; }
        public int GetCustomConnectionTemplateDataSize() { return default; }
        public void GetCustomConnectionTemplateData(global::System.IntPtr buffer, int bufferSize) { }
        public int GetRangesOfApplicabilityBufferSize() { return default; }
        public void GetRangesOfApplicabilityBuffer(global::System.IntPtr buffer, int bufferSize) { }
        public void SetRangesOfApplicabilityBuffer(global::System.IntPtr buffer, int bufferSize) { }
        public bool IsDetailed() { return default; }
        public bool IsCustom() { return default; }
        public void GetDetailedParameters(global::System.IntPtr buffer, int bufferSize) { }
        public void SetDetailedParameters(global::System.IntPtr buffer1, int retSize, bool arg2) { }
    }

    public enum StructuralMaterialType
    {
        Concrete,
        PrecastConcrete,
        Wood,
        Aluminum,
        Steel,
        Generic,
        Other,
        Undefined
    }


}

namespace Autodesk.Revit.DB.Structure.StructuralSections
{
    public partial class StructuralElementDefinitionData
    {
        public global::Autodesk.Revit.DB.Curve Curve { get; set; }
        public global::Autodesk.Revit.DB.XYZ Normal { get; set; }
        public global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection Section { get; set; }
    }

    public partial class StructuralSectionUtils
    {
        /// <summary>
        /// Both overloads give null as the out value; the host fills it with the element's
        /// definition data.
        /// </summary>
        public static void GetStructuralElementDefinitionData(global::Autodesk.Revit.DB.Document rvtDoc, global::Autodesk.Revit.DB.ElementId id, out object propertiesInfo) { propertiesInfo = default; }
        public static void GetStructuralElementDefinitionData(global::Autodesk.Revit.DB.Document rvtDoc, global::Autodesk.Revit.DB.ElementId id, out global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralElementDefinitionData propertiesInfo) { propertiesInfo = default; }
    }

}

