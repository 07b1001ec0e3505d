/*
 * Extension methods that copy attribute values from IFC2X3 model objects onto an already created
 * IFC handle, one method per entity type. Each value is converted to a handle by the matching
 * converter and written by attribute name only when the result is not null and has a value. Other
 * attributes are skipped, leaving the target unchanged. Lengths are scaled through
 * Utils.ToScaledLength before they are written. Each method then passes the same handle to the
 * setter for the inherited attributes.
 */
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        /// <summary>
        /// Fills the six optional attributes of a structural connection relation in a fixed order.
        /// Any attribute that is null on the source, or that converts to an empty handle, is left
        /// unset.
        /// </summary>
        private static void SetRelConnectsStructuralMember(this IFC2X3.IfcRelConnectsStructuralMember rel, IFCAnyHandle handle)
        {
            if (rel.RelatingStructuralMember != null)
            {
                var handleRelatingStructuralMember = ToIFCAnyHandle(rel.RelatingStructuralMember);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleRelatingStructuralMember))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingStructuralMember", handleRelatingStructuralMember);
                }
            }
            if (rel.RelatedStructuralConnection != null)
            {
                var handleRelatedStructuralConnection = ToIFCAnyHandle(rel.RelatedStructuralConnection);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleRelatedStructuralConnection))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedStructuralConnection", handleRelatedStructuralConnection);
                }
            }
            if (rel.AppliedCondition != null)
            {
                var handleAppliedCondition = BoundaryConditionConverter.ToIFCAnyHandle(rel.AppliedCondition);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleAppliedCondition))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "AppliedCondition", handleAppliedCondition);
                }
            }
            if (rel.AdditionalConditions != null)
            {
                var handleAdditionalConditions = StructuralConnectionConditionConverter.ToIFCAnyHandle(rel.AdditionalConditions);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleAdditionalConditions))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "AdditionalConditions", handleAdditionalConditions);
                }
            }
            // The nullable length is scaled and written directly, with no handle check, because it
            // is a plain value rather than a referenced entity.
            if (rel.SupportedLength != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "SupportedLength", Utils.ToScaledLength(rel.SupportedLength.Value));
            }
            if (rel.ConditionCoordinateSystem != null)
            {
                var handleConditionCoordinatesystem = RepresentationItemConverter.ToIFCAnyHandle(rel.ConditionCoordinateSystem);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleConditionCoordinatesystem))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "ConditionCoordinateSystem", handleConditionCoordinatesystem);
                }
            }
            // Inherited root attributes are written after the relation's own attributes, on the
            // same handle.
            SetRoot(rel, handle, null);
        }
        private static void SetEdgeFeature(this IFC2X3.IfcEdgeFeature feature, IFCAnyHandle handle)
        {
            if (feature.FeatureLength != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FeatureLength", Utils.ToScaledLength(feature.FeatureLength.Value));
            }
            SetElement(feature, handle, null);
        }
        private static void SetActor(this IFC2X3.IfcActor actor, IFCAnyHandle handle)
        {
            // Only the converted handle is checked here, and TheActor is set only when that handle
            // has a value.
            IFCAnyHandle handleTheActor = SelectConverter.ToIFCAnyHandle(actor.TheActor);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handleTheActor))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TheActor", handleTheActor);
            }
            SetObject(actor, handle, null);
        }
    }
}
