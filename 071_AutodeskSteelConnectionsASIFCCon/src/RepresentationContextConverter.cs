/*
 * Turns IFC2X3 representation-context objects into entity instances in the exporter's EDM file,
 * with one instance per EIN. Each ToIFCAnyHandle overload first returns any handle already cached
 * under the object's EIN. If there is none, it forwards to the overload for a more derived runtime
 * type, or else creates an instance of its own entity type, fills it and caches it. The Set
 * helpers write attributes layer by layer: the geometric helper writes its own attributes and then
 * calls the base-context helper, so a subcontext receives all three layers.
 */
using IFC2X3;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class RepresentationContextConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRepresentationContext context)
        {
            // A cache hit ends the call here, so a context referenced by many representations
            // yields one shared instance.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(context.EIN);
            if (handle != null) return handle;

            // Extension overloads bind by static type, so this runtime check sends a geometric
            // context held as the base type to the overload that creates the more specific entity.
            if (context is IfcGeometricRepresentationContext) {
                return ((IfcGeometricRepresentationContext)context).ToIFCAnyHandle();
            }

            // Only a plain context reaches this point, and only ContextIdentifier and ContextType
            // are written for it.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRepresentationContext);
            context.SetRepresentationContext(handle);
            ASExporter.RegisterToCache(context.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcGeometricRepresentationContext geoContext)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(geoContext.EIN);
            if (handle != null) return handle;

            // A subcontext passed in as a geometric context is routed on here; otherwise it would
            // be created as an IfcGeometricRepresentationContext.
            if (geoContext is IfcGeometricRepresentationSubContext) {
                return ((IfcGeometricRepresentationSubContext)geoContext).ToIFCAnyHandle();
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeometricRepresentationContext);
            geoContext.SetGeometricRepresentationContext(handle);
            ASExporter.RegisterToCache(geoContext.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcGeometricRepresentationSubContext geoSubContext)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(geoSubContext.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeometricRepresentationSubContext);

            // The parent is converted first and reuses its cached handle when present; if the
            // parent yields no handle, ParentContext is left unset.
            if (geoSubContext.ParentContext != null) {
                IFCAnyHandle parentContext = geoSubContext.ParentContext.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(parentContext)) {
                    IFCAnyHandleUtil.SetAttribute(handle, "ParentContext", parentContext);
                }
            }
            if (geoSubContext.TargetScale != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "TargetScale", geoSubContext.TargetScale.Value);
            }
            if (geoSubContext.TargetView != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "TargetView", geoSubContext.TargetView.ToIFCEnumeration());
            }
            if (geoSubContext.UserDefinedTargetView != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedTargetView", geoSubContext.UserDefinedTargetView.Value);
            }

            // The shared geometric helper writes the attributes the subcontext inherits
            // (dimension, precision, world coordinate system, true north, identifier, type) and
            // also caches the handle.
            geoSubContext.SetGeometricRepresentationContext(handle);
            ASExporter.RegisterToCache(geoSubContext.EIN, handle);
            return handle;
        }

        public static void SetRepresentationContext(this IfcRepresentationContext context, IFCAnyHandle handle)
        {
            // Each optional attribute is written only when present, so absent values stay unset on
            // the instance.
            if (context.ContextIdentifier != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "ContextIdentifier", context.ContextIdentifier.Value);
            }
            if (context.ContextType != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "ContextType", context.ContextType.Value);
            }
        }

        public static void SetGeometricRepresentationContext(this IfcGeometricRepresentationContext geoContext, IFCAnyHandle handle)
        {
            if (geoContext.CoordinateSpaceDimension != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "CoordinateSpaceDimension", geoContext.CoordinateSpaceDimension.Value);
            }
            if (geoContext.Precision != null) {
                IFCAnyHandleUtil.SetAttribute(handle, "Precision", geoContext.Precision.Value);
            }
            // Unlike TrueNorth, WorldCoordinateSystem is converted without a null check, so every
            // geometric context reaching here must have one. The attribute is still skipped if the
            // conversion yields no handle.
            IFCAnyHandle placementHandle = geoContext.WorldCoordinateSystem.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(placementHandle)) {
                IFCAnyHandleUtil.SetAttribute(handle, "WorldCoordinateSystem", placementHandle);
            }
            if (geoContext.TrueNorth != null) {
                IFCAnyHandle trueNorth = geoContext.TrueNorth.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(trueNorth)) {
                    IFCAnyHandleUtil.SetAttribute(handle, "TrueNorth", trueNorth);
                }
            }
            ASExporter.RegisterToCache(geoContext.EIN, handle);
            geoContext.SetRepresentationContext(handle);
        }
    }
}
