/*
 * Converts object placements into IFC entity handles in the export file. A per-EIN handle cache is
 * shared with the exporter, so each source placement is written once and repeat requests reuse the
 * same handle. The base-type entry sends grid and local placements to their own overloads, and any
 * other placement becomes a bare IfcObjectPlacement. Grid placements copy their location and
 * reference direction through OtherConverters. Local placements call the base-type entry again for
 * the placement they are relative to, so each parent in a chain is converted and cached before the
 * child registers its own handle.
 */
using IFC2X3;
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// Provides extension methods to convert ObjectPlacement object to IFC handles.
    /// </summary>
    public static class ObjectPlacementConverter
    {
        /// <summary>
        /// Converts the ObjectPlacement to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object ObjectPlacement must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcObjectPlacement placement)
        {
            var handle = ASExporter.GetHandleFromCache(placement.EIN);

            if (handle != null)
                return handle;

            // Subtypes are checked before anything is created, so grid and local placements are
            // built and cached by their own overloads rather than as a plain IfcObjectPlacement.
            if (placement is IfcGridPlacement)
                return ToIFCAnyHandle(placement as IfcGridPlacement);

            if (placement is IfcLocalPlacement)
                return ToIFCAnyHandle(placement as IfcLocalPlacement);


            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcObjectPlacement); // create the entity we are going to map
            // No attributes are set for this fallback entity, but caching it still makes later
            // requests for the same EIN return this one handle.
            ASExporter.RegisterToCache(placement.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcGridPlacement placement)
        {
            var handle = ASExporter.GetHandleFromCache(placement.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcGridPlacement); // create the entity we are going to map
            // Each optional part is written only when the source value is present and its
            // converted handle holds a value, so a missing location leaves the attribute unset.
            if (placement.PlacementLocation != null)
            {
                var tmp = Converters.OtherConverters.ToIFCAnyHandle(placement.PlacementLocation);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmp))
                    IFCAnyHandleUtil.SetAttribute(handle, "PlacementLocation", tmp);
            }
            if (placement.PlacementRefDirection != null)
            {
                var tmp = Converters.OtherConverters.ToIFCAnyHandle(placement.PlacementRefDirection);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmp))
                    IFCAnyHandleUtil.SetAttribute(handle, "PlacementRefDirection", tmp);
            }

            ASExporter.RegisterToCache(placement.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcLocalPlacement placement)
        {
            var handle = ASExporter.GetHandleFromCache(placement.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcLocalPlacement); // create the entity we are going to map

            // This goes through the base-type entry, so the parent may be a grid, local or plain
            // placement.
            if (placement.PlacementRelTo != null)
            {
                var tmp = Converters.ObjectPlacementConverter.ToIFCAnyHandle(placement.PlacementRelTo);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmp))
                    IFCAnyHandleUtil.SetAttribute(handle, "PlacementRelTo", tmp);
            }
            // Unlike PlacementRelTo, this has no null check first; the attribute is set only when
            // the returned handle holds a value.
            var tmpHandle = SelectConverter.ToIFCAnyHandle(placement.RelativePlacement);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                IFCAnyHandleUtil.SetAttribute(handle, "RelativePlacement", tmpHandle);

            ASExporter.RegisterToCache(placement.EIN, handle);
            return handle;
        }
    }
}
