// Stands in for the native types of the host that part 094 holds only through pointers: empty
// structs in the global namespace, as 094's code names them (a native enum type X is X.Enum).

internal struct ADocument { }
/// <summary>
/// Each type here is an empty struct, so it has no fields and sizeof gives 1. The native type of
/// the same name holds data, so only a pointer to one of these types matches the native side, not
/// its layout or size.
/// </summary>
internal struct AColor { }
internal struct AnalyticalToPhysicalAssociationManager { }
internal struct AngularDim { }
internal struct AreaBasedLoadBoundaryLineDataAccessor { }
internal struct BasePoint { }
internal struct BasicLossFactor { }
internal struct BlendElem { }
internal struct BoundaryValidation { }
internal struct BoundedSpace { }
internal struct BrowserOrganization { }
internal struct CircleLightShape { }
internal struct ColorFillLegend { }
internal struct ColorPreset { internal struct Enum { } }
internal struct ConnectorElem { }
internal struct ControlledConstDocAccess { }
internal struct CoordinateSystemDisplayElem { }
internal struct CopyPasteOptions { }
internal struct CurveByPointsUtils { }
internal struct CurveElem { }
internal struct CurveElementFilter { }
internal struct CurveLoop { }
internal struct CustomInitialColor { }
internal struct DBView { }
internal struct DBView3d { }
internal struct DBViewAnonDrafting { }
internal struct DBViewDrafting { }
internal struct DBViewPlan { }
internal struct DBViewRendering { }
internal struct DBViewSchedule { }
internal struct DBViewSection { }
internal struct DGNImportOptions { }
internal struct DWGImportOptions { }
internal struct DatumPlane { }
internal struct Dimension { }
internal struct DimensionEqualityLabelFormatting { }
internal struct DimensionStyle { }
internal struct DimensionStyleType { internal struct Enum { } }
internal struct ESEntity { }
internal struct Element { }
internal struct ElementId { }
internal struct ElementIntersectsElementFilter { }
internal struct ElementIntersectsFilter { }
internal struct ElementIntersectsSolidFilter { }
internal struct ElementType { }
internal struct ExportColumnHeaders { internal struct Enum { } }
internal struct ExportTextQualifier { internal struct Enum { } }
internal struct ExternalResourceReference { }
internal struct ExtrusionElem { }
internal struct FaceSplitter { }
internal struct FamilyGeomCombination { }
internal struct FilledRegion { }
internal struct FilledRegionAttributes { }
internal struct FolderItemInfo { }
internal struct FormatOptions { }
internal struct GArc { }
internal struct GBRep { }
internal struct GCurve { }
internal struct GEdge { }
internal struct GLine { }
internal struct GNode { }
internal struct GRenderSettings { }
internal struct GenSweep { }
internal struct GeoLocation { }
internal struct GeoSite { }
internal struct Grid { }
internal struct GridAttributes { }
internal struct GridChain { }
internal struct HVACLoadBuildingTypeElem { }
internal struct HVACLoadSpaceTypeElem { }
internal struct HVACLoadTypeElem { }
internal struct HemisphericalLightDistribution { }
internal struct ImageInstance { }
internal struct ImagePlacementOptions { }
internal struct ImageSymbol { }
internal struct ImageTypeOptions { }
internal struct ImportInstance { }
internal struct ImportOptions3DM { }
internal struct ImportPlacement { internal struct Enum { } }
internal struct IndependentTag { }
internal struct InitialColor { }
internal struct InitialFluxIntensity { }
internal struct InitialIlluminanceIntensity { }
internal struct InitialIntensity { }
internal struct InitialLuminousIntensity { }
internal struct InitialWattageIntensity { }
internal struct InsertableObj { }
internal struct Instance { }
internal struct Leader { }
internal struct Level { }
internal struct LevelAssociationCell { }
internal struct LevelAttributes { }
internal struct LightDimmingColor { internal struct Enum { } }
internal struct LightDistribution { }
internal struct LightDistributionStyle { internal struct Enum { } }
internal struct LightFamily { }
internal struct LightGroup { }
internal struct LightGroupManager { }
internal struct LightGroupProxy { }
internal struct LightShape { }
internal struct LightShapeStyle { internal struct Enum { } }
internal struct LightType { }
internal struct LineAndTextAttrSymbol { }
internal struct LineLightShape { }
internal struct LinkLoadResult { }
internal struct LossFactor { }
internal struct MapleBlock { }
internal struct MultiReferenceAnnotation { }
internal struct MultiReferenceAnnotationOptions { }
internal struct MultiReferenceAnnotationType { }
internal struct NativeBlock044 { }
internal struct NativeBlock045 { }
internal struct NativeBlock046 { }
internal struct NativeBlock048 { }
internal struct NativeBlock049 { }
internal struct NativeBlock054 { }
internal struct NativeBlock056 { }
internal struct NativeBlock087 { }
internal struct NativeBlock119 { }
internal struct NativeHandleA { }
internal struct NativeHandleB { }
internal struct NativeHandleC { }
internal struct NativeHandleD { }
internal struct NativeHandleE { }
internal struct NativeHandleSlot { }
internal struct NativeIdSlot { }
internal struct NativeInitialIntensityWeakPtr { }
internal struct NativeLeaderWeakPtr { }
internal struct NativeLightDistributionWeakPtr { }
internal struct NativePointerSlot { }
internal struct NativeRefSlot { }
internal struct NativeScheduleSchemaWeakPtr { }
internal struct NativeSizeSlot { }
internal struct NativeValueSlot { }
internal struct NativeViewB { }
internal struct NativeViewD { }
internal struct NativeViewF { }
internal struct NativeWeakPointer { }
internal struct OBJImportOptions { }
internal struct OrdinateDimLineStyle { internal struct Enum { } }
internal struct OrdinateDimSetting { }
internal struct OrdinateOriginVisibility { internal struct Enum { } }
internal struct OrdinateTextOrientation { internal struct Enum { } }
internal struct OrdinateTextPosition { internal struct Enum { } }
internal struct Path3d { }
internal struct PhotometricWebLightDistribution { }
internal struct Pick { }
internal struct PlanViewPlane { internal struct Enum { } }
internal struct PlanViewRange { }
internal struct Plane { }
internal struct PointCloudColorEncoding { internal struct Enum { } }
internal struct PointCloudFilter { }
internal struct PointCloudFoundStatus { internal struct Enum { } }
internal struct PointCloudInstance { }
internal struct PointCloudType { }
internal struct PointLightShape { }
internal struct PointLocationOnCurve { }
internal struct PointOnCurveMeasureFrom { internal struct Enum { } }
internal struct PointOnCurveMeasurementType { internal struct Enum { } }
internal struct PresetInitialColor { }
internal struct ProjectInfo { }
internal struct ProjectPosition { }
internal struct RectangleLightShape { }
internal struct RefPlane { }
internal struct ReferencePoint { }
internal struct RevisionCloud { }
internal struct RevolutionElem { }
internal struct RvtLinkInstance { }
internal struct SATImportOptions { }
internal struct SKPImportOptions { }
internal struct STLImportOptions { }
internal struct SchedulableField { }
internal struct ScheduleField { }
internal struct ScheduleFieldDisplayType { internal struct Enum { } }
internal struct ScheduleFieldId { }
internal struct ScheduleFieldMultipleValuesDisplayType { internal struct Enum { } }
internal struct ScheduleFieldType { internal struct Enum { } }
internal struct ScheduleFilter { }
internal struct ScheduleFilterType { internal struct Enum { } }
internal struct ScheduleHeadingOrientation { internal struct Enum { } }
internal struct ScheduleHeightsOnSheet { }
internal struct ScheduleHorizontalAlignment { internal struct Enum { } }
internal struct ScheduleInstance { }
internal struct ScheduleSchema { }
internal struct ScheduleSortGroupField { }
internal struct ScheduleSortOrder { internal struct Enum { } }
internal struct SelectionFilterAction { internal struct Enum { } }
internal struct SketchPlane { }
internal struct SpatialElementCalculationLocation { }
internal struct SpatialElementCalculationPoint { }
internal struct SpatialElementFromToCalculationPoints { }
internal struct SphericalLightDistribution { }
internal struct SpotElevation { }
internal struct SpotElevationStyle { }
internal struct SpotLightDistribution { }
internal struct SweepElem { }
internal struct SweptBlendElem { }
internal struct TableCellStyle { }
internal struct Text3dAttrSymbol { }
internal struct Text3dElem { }
internal struct Trf { }
internal struct ValidateCurveLoopsOptions { }
internal struct ViewOrientation3D { }
internal struct ViewScheduleExportOptions { }
internal struct Viewport { }
internal struct ViewportRotation { internal struct Enum { } }

/// <summary>
/// Empty here, unlike the Windows CRITICAL_SECTION structure, which holds debug info, a lock count,
/// a recursion count, the owning thread, a semaphore and a spin count (40 bytes on 64-bit Windows).
/// No lock state can be read or kept through this type.
/// </summary>
internal struct _RTL_CRITICAL_SECTION { }
internal struct bml { }
internal struct bqg { }

namespace std
{
  internal struct NativeBridgeBase { }
  internal struct NativeBridgeCore { }
  internal struct NativeBufferA { }
  internal struct NativeBufferB { }
  internal struct NativeBufferC { }
  internal struct NativeReleasableHandle { }
  internal struct NativeRsValue { }
  internal struct NativeViewA { }
  internal struct NativeViewC { }
  internal struct NativeViewE { }
}

namespace Native
{
  internal struct NativeContextA { }
  internal struct NativeContextB { }
  internal struct NativeContextC { }
}

namespace BridgeInterop
{
  internal struct IExternalDataManagerServerBridgeCreatorConstructor { }
}
