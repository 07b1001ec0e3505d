/*
 * Converts IFC2X3 connection geometry objects into entity instances in ASExporter.EDMFile through
 * ToIFCAnyHandle extension overloads. Every overload first looks up the object's EIN in the
 * exporter cache and returns the stored handle if there is one, so an object reached from several
 * places maps to a single instance. The IfcConnectionGeometry overload dispatches on runtime type
 * to the specific overloads. The point overload in turn forwards eccentricities to their own
 * overload, and both point paths share SetConnectionPointGeometry. The type-specific overloads
 * convert child objects first and register the parent under its EIN only after its attributes are
 * written.
 */
using IFC2X3;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using EbInstanceModel;
using Autodesk.Revit.DB.IFC;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class ConnectionGeometryConverter
    {
        /// <summary>
        /// Dispatches on runtime type to the four subtype overloads; each of them repeats the cache
        /// lookup before building anything.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionGeometry geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            if (geom is IfcConnectionPointGeometry)
                return ((IfcConnectionPointGeometry)geom).ToIFCAnyHandle();

            if (geom is IfcConnectionCurveGeometry)
                return ((IfcConnectionCurveGeometry)geom).ToIFCAnyHandle();

            if (geom is IfcConnectionSurfaceGeometry)
                return ((IfcConnectionSurfaceGeometry)geom).ToIFCAnyHandle();

            if (geom is IfcConnectionPortGeometry)
                return ((IfcConnectionPortGeometry)geom).ToIFCAnyHandle();

            // Reached only when geom is none of the four handled subtypes; the instance created
            // here gets no attributes.
            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcConnectionGeometry);
            
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionPointGeometry geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            // IfcConnectionPointEccentricity derives from point geometry, as the call to
            // SetConnectionPointGeometry below shows. Without this check it would be exported as a
            // plain IfcConnectionPointGeometry and lose its eccentricity attributes.
            if (geom is IfcConnectionPointEccentricity)
                return ((IfcConnectionPointEccentricity)geom).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcConnectionPointGeometry);

            SetConnectionPointGeometry(geom, handle);

            ASExporter.RegisterToCache(geom.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Writes the three optional offsets, each only when present and each passed through
        /// ToScaledLength, then the two points it shares with plain point geometry.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionPointEccentricity geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcConnectionPointEccentricity);

            if (geom.EccentricityInX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "EccentricityInX", geom.EccentricityInX.Value.ToScaledLength());

            if (geom.EccentricityInY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "EccentricityInY", geom.EccentricityInY.Value.ToScaledLength());

            if (geom.EccentricityInZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "EccentricityInZ", geom.EccentricityInZ.Value.ToScaledLength());

            // The inherited point attributes go through the same helper as plain point geometry,
            // so both entity types fill them the same way.
            SetConnectionPointGeometry(geom, handle);

            ASExporter.RegisterToCache(geom.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts both curves before registering the new instance; each curve attribute is set
        /// only when its conversion returns a non-null handle.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionCurveGeometry geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcConnectionCurveGeometry);

            IFCAnyHandle geomCurveReleating = geom.CurveOnRelatingElement.ToIFCAnyHandle();
            if (geomCurveReleating != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CurveOnRelatingElement", geomCurveReleating);

            IFCAnyHandle geomCurveRelated = geom.CurveOnRelatedElement.ToIFCAnyHandle();
            if (geomCurveRelated != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CurveOnRelatedElement", geomCurveRelated);

            ASExporter.RegisterToCache(geom.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Follows the curve overload's pattern, but a surface handle is also skipped when
        /// IsNullOrHasNoValue reports it has no value, not only when it is null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionSurfaceGeometry geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcConnectionSurfaceGeometry);

            IFCAnyHandle geomSurfaceReleating = geom.SurfaceOnRelatingElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(geomSurfaceReleating))
                IFCAnyHandleUtil.SetAttribute(handle, "SurfaceOnRelatingElement", geomSurfaceReleating);

            IFCAnyHandle geomSurfaceRelated = geom.SurfaceOnRelatedElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(geomSurfaceRelated))
                IFCAnyHandleUtil.SetAttribute(handle, "SurfaceOnRelatedElement", geomSurfaceRelated);

            ASExporter.RegisterToCache(geom.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Writes the two location handles and the optional profile. ProfileOfPort is checked for
        /// null before conversion, and each child handle is written only when IsNullOrHasNoValue is
        /// false.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectionPortGeometry geom)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(geom.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcConnectionPortGeometry);

            IFCAnyHandle locationReleating = geom.LocationAtRelatingElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(locationReleating))
                IFCAnyHandleUtil.SetAttribute(handle, "LocationAtRelatingElement", locationReleating);

            IFCAnyHandle locationRelated = geom.LocationAtRelatedElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(locationRelated))
                IFCAnyHandleUtil.SetAttribute(handle, "LocationAtRelatedElement", locationRelated);

            if (geom.ProfileOfPort != null)
            {
                IFCAnyHandle portHandle = geom.ProfileOfPort.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(portHandle))
                    IFCAnyHandleUtil.SetAttribute(handle, "ProfileOfPort", portHandle);                
            }

            ASExporter.RegisterToCache(geom.EIN, handle);
            return handle;
        }


        /// <summary>
        /// Writes the relating and related points onto a handle that already exists. It does no
        /// cache lookup or registration, so callers must create the instance before calling it and
        /// register it afterwards.
        /// </summary>
        static void SetConnectionPointGeometry(this IfcConnectionPointGeometry geom, IFCAnyHandle handle)
        {
            IFCAnyHandle pointReleating = geom.PointOnRelatingElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pointReleating))
                IFCAnyHandleUtil.SetAttribute(handle, "PointOnRelatingElement", pointReleating);

            IFCAnyHandle pointRelated = geom.PointOnRelatedElement.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pointRelated))
                IFCAnyHandleUtil.SetAttribute(handle, "PointOnRelatedElement", pointRelated);
        }
    }
}
