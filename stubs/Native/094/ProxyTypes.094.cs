// Stands in for the host's proxy types that part 094's files name and no part defines: proxy
// classes of native objects (based on APIObjectProxy in Proxy.094.cs, which holds the pointer) and proxy enums, numbered as the
// native enums they are copied from.
using System;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class AngularDimensionProxy : DimensionProxy
  {
    internal AngularDimensionProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class BasePointProxy : ElementProxy
  {
    internal BasePointProxy() { }
    internal BasePointProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class BlendProxy : GenericFormProxy
  {
    internal BlendProxy() { }
    internal BlendProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class BrowserOrganizationProxy : ElementProxy
  {
    internal BrowserOrganizationProxy() { }
    internal BrowserOrganizationProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ColorFillLegendProxy : ElementProxy
  {
    internal ColorFillLegendProxy() { }
    internal ColorFillLegendProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class CurveElementFilterProxy : ElementSlowFilterProxy
  {
    internal CurveElementFilterProxy() { }
    internal CurveElementFilterProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class GeomCombinationProxy : ElementProxy
  {
    internal GeomCombinationProxy() { }
    internal GeomCombinationProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ImageTypeProxy : ElementTypeProxy
  {
    internal ImageTypeProxy() { }
    internal ImageTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ImageViewProxy : ViewProxy
  {
    internal ImageViewProxy() { }
    internal ImageViewProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class InsertableObjectProxy : ElementTypeProxy
  {
    internal InsertableObjectProxy() { }
    internal InsertableObjectProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class InternalOriginProxy : ElementProxy
  {
    internal InternalOriginProxy() { }
    internal InternalOriginProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LevelAssociationDataProxy : APIObjectProxy
  {
    internal LevelAssociationDataProxy() { }
    internal LevelAssociationDataProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LevelProxy : DatumPlaneProxy
  {
    internal LevelProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class View3DProxy : ViewProxy
  {
    internal View3DProxy() { }
    internal View3DProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ViewDraftingProxy : ViewProxy
  {
    internal ViewDraftingProxy() { }
    internal ViewDraftingProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ViewPlanProxy : ViewProxy
  {
    internal ViewPlanProxy() { }
    internal ViewPlanProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ViewSheetProxy : ViewProxy
  {
    internal ViewSheetProxy() { }
    internal ViewSheetProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ArcProxy : CurveProxy
  {
    internal ArcProxy() { }
    internal ArcProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GArc* getNativeObjectAsConstGArc() => (global::GArc*) m_pNativeObject;
  }
  internal unsafe partial class BoundingBoxXYZProxy : APIObjectProxy
  {
    internal BoundingBoxXYZProxy() { }
    internal BoundingBoxXYZProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::BoundedSpace* getNativeObjectAsBoundedSpace() => (global::BoundedSpace*) m_pNativeObject;
  }
  internal unsafe partial class BoxPlacementProxy : APIObjectProxy
  {
    internal BoxPlacementProxy() { }
    internal BoxPlacementProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ConnectorElementProxy : ElementProxy
  {
    internal ConnectorElementProxy() { }
    internal ConnectorElementProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ConnectorElem* getNativeObjectAsConnectorElem() => (global::ConnectorElem*) m_pNativeObject;
  }
  internal unsafe partial class CopyPasteOptionsProxy : APIObjectProxy
  {
    internal CopyPasteOptionsProxy() { }
    internal CopyPasteOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::CopyPasteOptions* getNativeObjectAsCopyPasteOptions() => (global::CopyPasteOptions*) m_pNativeObject;
  }
  internal unsafe partial class CurveElementProxy : ElementProxy
  {
    internal CurveElementProxy() { }
    internal CurveElementProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::CurveElem* getNativeObjectAsCurveElem() => (global::CurveElem*) m_pNativeObject;
  }
  internal unsafe partial class CurveLoopProxy : APIObjectProxy
  {
    internal CurveLoopProxy() { }
    internal CurveLoopProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::CurveLoop* getNativeObjectAsCurveLoop() => (global::CurveLoop*) m_pNativeObject;
  }
  internal unsafe partial class CurveProxy : GeometryObjectProxy
  {
    internal CurveProxy() { }
    internal CurveProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GCurve* getNativeObjectAsConstGCurve() => (global::GCurve*) m_pNativeObject;
    internal global::GCurve* getNativeObjectAsGCurve() => (global::GCurve*) m_pNativeObject;
  }
  internal unsafe partial class DGNImportOptionsProxy : APIObjectProxy
  {
    internal DGNImportOptionsProxy() { }
    internal DGNImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::DGNImportOptions* getNativeObjectAsDGNImportOptions() => (global::DGNImportOptions*) m_pNativeObject;
  }
  internal unsafe partial class DWGImportOptionsProxy : APIObjectProxy
  {
    internal DWGImportOptionsProxy() { }
    internal DWGImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::DWGImportOptions* getNativeObjectAsDWGImportOptions() => (global::DWGImportOptions*) m_pNativeObject;
  }
  internal enum DimensionSegmentTextFieldProxy { PrefixField, SuffixField, AboveField, BelowField, ValueOverrideField }
  internal enum DimensionStyleTypeProxy { }
  internal unsafe partial class DimensionTypeProxy : ElementTypeProxy
  {
    internal DimensionTypeProxy() { }
    internal DimensionTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::DimensionStyle* getNativeObjectAsDimensionStyle() => (global::DimensionStyle*) m_pNativeObject;
  }
  internal unsafe partial class EdgeProxy : GeometryObjectProxy
  {
    internal EdgeProxy() { }
    internal EdgeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GEdge* getNativeObjectAsConstGEdge() => (global::GEdge*) m_pNativeObject;
  }
  internal unsafe partial class EditScopeProxy : APIObjectProxy
  {
    internal EditScopeProxy() { }
    internal EditScopeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ElementSlowFilterProxy : APIObjectProxy
  {
    internal ElementSlowFilterProxy() { }
    internal ElementSlowFilterProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ElementTypeProxy : ElementProxy
  {
    internal ElementTypeProxy() { }
    internal ElementTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal enum ExportColumnHeadersProxy { }
  internal enum ExportTextQualifierProxy { }
  internal unsafe partial class ExternalResourceReferenceProxy : APIObjectProxy
  {
    internal ExternalResourceReferenceProxy() { }
    internal ExternalResourceReferenceProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ExternalResourceReference* getNativeObjectAsExternalResourceReference() => (global::ExternalResourceReference*) m_pNativeObject;
  }
  internal unsafe partial class FolderItemInfoProxy : APIObjectProxy
  {
    internal FolderItemInfoProxy() { }
    internal FolderItemInfoProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class FormatOptionsProxy : APIObjectProxy
  {
    internal FormatOptionsProxy() { }
    internal FormatOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::FormatOptions* getNativeObjectAsFormatOptions() => (global::FormatOptions*) m_pNativeObject;
  }
  internal unsafe partial class GenericFormProxy : ElementProxy
  {
    internal GenericFormProxy() { }
    internal GenericFormProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class GeometryObjectProxy : APIObjectProxy
  {
    internal GeometryObjectProxy() { }
    internal GeometryObjectProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GNode* getNativeObjectAsGNode() => (global::GNode*) m_pNativeObject;
  }
  internal unsafe partial class ImageTypeOptionsProxy : APIObjectProxy
  {
    internal ImageTypeOptionsProxy() { }
    internal ImageTypeOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ImageTypeOptions* getNativeObjectAsImageTypeOptions() => (global::ImageTypeOptions*) m_pNativeObject;
  }
  internal unsafe partial class ImportOptions3DMProxy : APIObjectProxy
  {
    internal ImportOptions3DMProxy() { }
    internal ImportOptions3DMProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ImportOptions3DM* getNativeObjectAsImportOptions3DM() => (global::ImportOptions3DM*) m_pNativeObject;
  }
  internal enum ImportPlacementProxy { }
  internal unsafe partial class LabelTypeProxy : ElementTypeProxy
  {
    internal LabelTypeProxy() { }
    internal LabelTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LineProxy : CurveProxy
  {
    internal LineProxy() { }
    internal LineProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GLine* getNativeObjectAsConstGLine() => (global::GLine*) m_pNativeObject;
  }
  internal unsafe partial class ModelPathProxy : APIObjectProxy
  {
    internal ModelPathProxy() { }
    internal ModelPathProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class MultiReferenceAnnotationOptionsProxy : APIObjectProxy
  {
    internal MultiReferenceAnnotationOptionsProxy() { }
    internal MultiReferenceAnnotationOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::MultiReferenceAnnotationOptions* getNativeObjectAsMultiReferenceAnnotationOptions() => (global::MultiReferenceAnnotationOptions*) m_pNativeObject;
  }
  internal unsafe partial class MultiReferenceAnnotationProxy : ElementProxy
  {
    internal MultiReferenceAnnotationProxy() { }
    internal MultiReferenceAnnotationProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class MultiReferenceAnnotationTypeProxy : ElementTypeProxy
  {
    internal MultiReferenceAnnotationTypeProxy() { }
    internal MultiReferenceAnnotationTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::MultiReferenceAnnotationType* getNativeObjectAsMultiReferenceAnnotationType() => (global::MultiReferenceAnnotationType*) m_pNativeObject;
  }
  internal unsafe partial class OBJImportOptionsProxy : APIObjectProxy
  {
    internal OBJImportOptionsProxy() { }
    internal OBJImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::OBJImportOptions* getNativeObjectAsOBJImportOptions() => (global::OBJImportOptions*) m_pNativeObject;
  }
  internal enum OrdinateDimensionLineStyleProxy { }
  internal enum OrdinateOriginVisibilityProxy { }
  internal enum OrdinateTextOrientationProxy { }
  internal enum OrdinateTextPositionProxy { }
  internal enum PlanViewPlaneProxy { }
  internal unsafe partial class PlanViewRangeProxy : APIObjectProxy
  {
    internal PlanViewRangeProxy() { }
    internal PlanViewRangeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::PlanViewRange* getNativeObjectAsPlanViewRange() => (global::PlanViewRange*) m_pNativeObject;
  }
  internal unsafe partial class PlaneProxy : GeometryObjectProxy
  {
    internal PlaneProxy() { }
    internal PlaneProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::Plane* getNativeObjectAsPlane() => (global::Plane*) m_pNativeObject;
  }
  internal enum PointCloudFoundStatusProxy { }
  internal enum PointOnCurveMeasureFromProxy { }
  internal enum PointOnCurveMeasurementTypeProxy { }
  internal unsafe partial class RenderingSettingsProxy : APIObjectProxy
  {
    internal RenderingSettingsProxy() { }
    internal RenderingSettingsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GRenderSettings* getNativeObjectAsGRenderSettings() => (global::GRenderSettings*) m_pNativeObject;
  }
  internal unsafe partial class SATImportOptionsProxy : APIObjectProxy
  {
    internal SATImportOptionsProxy() { }
    internal SATImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::SATImportOptions* getNativeObjectAsSATImportOptions() => (global::SATImportOptions*) m_pNativeObject;
  }
  internal unsafe partial class SKPImportOptionsProxy : APIObjectProxy
  {
    internal SKPImportOptionsProxy() { }
    internal SKPImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::SKPImportOptions* getNativeObjectAsSKPImportOptions() => (global::SKPImportOptions*) m_pNativeObject;
  }
  internal unsafe partial class STLImportOptionsProxy : APIObjectProxy
  {
    internal STLImportOptionsProxy() { }
    internal STLImportOptionsProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::STLImportOptions* getNativeObjectAsSTLImportOptions() => (global::STLImportOptions*) m_pNativeObject;
  }
  internal enum ScheduleFieldDisplayTypeProxy { }
  internal enum ScheduleFieldMultipleValuesDisplayTypeProxy { }
  internal enum ScheduleFieldTypeProxy { }
  internal enum ScheduleFilterTypeProxy { }
  internal enum ScheduleHeadingOrientationProxy { }
  internal enum ScheduleHorizontalAlignmentProxy { }
  internal enum ScheduleSortOrderProxy { }
  internal enum SelectionFilterActionProxy { }
  internal unsafe partial class SketchBaseProxy : ElementProxy
  {
    internal SketchBaseProxy() { }
    internal SketchBaseProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class SketchPlaneProxy : ElementProxy
  {
    internal SketchPlaneProxy() { }
    internal SketchPlaneProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::SketchPlane* getNativeObjectAsSketchPlane() => (global::SketchPlane*) m_pNativeObject;
  }
  internal unsafe partial class SolidProxy : GeometryObjectProxy
  {
    internal SolidProxy() { }
    internal SolidProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::GBRep* getNativeObjectAsConstGBRep() => (global::GBRep*) m_pNativeObject;
  }
  internal unsafe partial class TableCellStyleProxy : APIObjectProxy
  {
    internal TableCellStyleProxy() { }
    internal TableCellStyleProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::TableCellStyle* getNativeObjectAsTableCellStyle() => (global::TableCellStyle*) m_pNativeObject;
  }
  internal unsafe partial class TableViewProxy : ViewProxy
  {
    internal TableViewProxy() { }
    internal TableViewProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class UVProxy : APIObjectProxy
  {
    internal UVProxy() { }
    internal UVProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class ViewOrientation3DProxy : APIObjectProxy
  {
    internal ViewOrientation3DProxy() { }
    internal ViewOrientation3DProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ViewOrientation3D* getNativeObjectAsViewOrientation3D() => (global::ViewOrientation3D*) m_pNativeObject;
  }
  internal unsafe partial class ViewportProxy : ElementProxy
  {
    internal ViewportProxy() { }
    internal ViewportProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::Viewport* getNativeObjectAsViewport() => (global::Viewport*) m_pNativeObject;
  }
  internal enum ViewportRotationProxy { }
}

namespace Autodesk.Revit.Proxy.DB.Electrical
{
  using Autodesk.Revit.Proxy.DB;

  internal unsafe partial class AreaBasedLoadBoundaryLineDataProxy : APIObjectProxy
  {
    internal AreaBasedLoadBoundaryLineDataProxy() { }
    internal AreaBasedLoadBoundaryLineDataProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
}

namespace Autodesk.Revit.Proxy.DB.Lighting
{
  using Autodesk.Revit.Proxy.DB;

  internal unsafe partial class BasicLossFactorProxy : LossFactorProxy
  {
    internal BasicLossFactorProxy() { }
    internal BasicLossFactorProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class CircleLightShapeProxy : LightShapeProxy
  {
    internal CircleLightShapeProxy() { }
    internal CircleLightShapeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class CustomInitialColorProxy : InitialColorProxy
  {
    internal CustomInitialColorProxy() { }
    internal CustomInitialColorProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class InitialIlluminanceIntensityProxy : InitialIntensityProxy
  {
    internal InitialIlluminanceIntensityProxy(void* pNativeObject, bool owned = false) : base((InitialIntensity*) pNativeObject, owned) { }
  }
  internal unsafe partial class InitialLuminousIntensityProxy : InitialIntensityProxy
  {
    internal InitialLuminousIntensityProxy(void* pNativeObject, bool owned = false) : base((InitialIntensity*) pNativeObject, owned) { }
  }
  internal unsafe partial class InitialWattageIntensityProxy : InitialIntensityProxy
  {
    internal InitialWattageIntensityProxy(void* pNativeObject, bool owned = false) : base((InitialIntensity*) pNativeObject, owned) { }
  }
  internal enum ColorPresetProxy { }
  internal unsafe partial class InitialColorProxy : APIObjectProxy
  {
    internal InitialColorProxy() { }
    internal InitialColorProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::InitialColor* getNativeObjectAsInitialColor() => (global::InitialColor*) m_pNativeObject;
  }
  internal enum LightDimmingColorProxy { }
  internal enum LightDistributionStyleProxy { }
  internal unsafe partial class LightFamilyProxy : APIObjectProxy
  {
    internal LightFamilyProxy() { }
    internal LightFamilyProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LightGroupManagerProxy : APIObjectProxy
  {
    internal LightGroupManagerProxy() { }
    internal LightGroupManagerProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LightGroupProxy : APIObjectProxy
  {
    internal LightGroupProxy() { }
    internal LightGroupProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LightShapeProxy : APIObjectProxy
  {
    internal LightShapeProxy() { }
    internal LightShapeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::LightShape* getNativeObjectAsLightShape() => (global::LightShape*) m_pNativeObject;
  }
  internal enum LightShapeStyleProxy { }
  internal unsafe partial class LightTypeProxy : APIObjectProxy
  {
    internal LightTypeProxy() { }
    internal LightTypeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
  internal unsafe partial class LineLightShapeProxy : LightShapeProxy
  {
    internal LineLightShapeProxy() { }
    internal LineLightShapeProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::LineLightShape* getNativeObjectAsLineLightShape() => (global::LineLightShape*) m_pNativeObject;
  }
  internal unsafe partial class LossFactorProxy : APIObjectProxy
  {
    internal LossFactorProxy() { }
    internal LossFactorProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::LossFactor* getNativeObjectAsLossFactor() => (global::LossFactor*) m_pNativeObject;
  }
  internal unsafe partial class PresetInitialColorProxy : InitialColorProxy
  {
    internal PresetInitialColorProxy() { }
    internal PresetInitialColorProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::PresetInitialColor* getNativeObjectAsPresetInitialColor() => (global::PresetInitialColor*) m_pNativeObject;
  }
}

namespace Autodesk.Revit.Proxy.DB.PointClouds
{
  using Autodesk.Revit.Proxy.DB;

  internal enum PointCloudColorEncodingProxy { }
  internal unsafe partial class PointCloudFilterProxy : APIObjectProxy
  {
    internal PointCloudFilterProxy() { }
    internal PointCloudFilterProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::PointCloudFilter* getNativeObjectAsPointCloudFilter() => (global::PointCloudFilter*) m_pNativeObject;
  }
}

namespace Autodesk.Revit.Proxy.DB.Structure
{
  using Autodesk.Revit.Proxy.DB;

  internal unsafe partial class AnalyticalToPhysicalAssociationManagerProxy : APIObjectProxy
  {
    internal AnalyticalToPhysicalAssociationManagerProxy() { }
    internal AnalyticalToPhysicalAssociationManagerProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
  }
}
