/*
 * Serves the alignment external service by answering point, distance and station queries about one
 * alignment element. Each public query first marks the result NotPerformed, reads the element's
 * alignment JSON, and builds a scaled Alignment3d that the using block disposes. It then calls a
 * static helper and copies that helper's outputs into the service data. The helpers move points
 * into IWX coordinates, query the geometry, and convert the results back to Revit coordinates. A
 * station query is turned into a distance and then handled as a distance query. The label set type
 * calls delegate to AlignmentStationLabelTypes.
 */
using System;
using Gardenia.AlignmentCLR;

namespace Autodesk.Revit.DB.Infrastructure
{
    internal class AlignmentServer : IAlignmentServer, ExternalService.IExternalServer
    {
        public void GetValuesByPoint(AlignmentServiceData alignmentInfo)
        {
            // Set first, so the status stays NotPerformed if anything below throws before a result
            // is assigned.
            alignmentInfo.Status = AlignmentServiceStatus.NotPerformed;
            Element alignment = alignmentInfo.Document.GetElement(alignmentInfo.ElementId);
            string json = AlignmentSchema.GetJSON(alignment);
            // The using block disposes the Alignment3d even when the calculation fails.
            using (Gardenia.AlignmentCLR.Alignment3d hAl = RevitAlignmentData.GetScaledAlignment(json))
            {
                double dist;
                XYZ ptOnGeom;
                double station;
                XYZ tangent;
                XYZ perpendicular;

                alignmentInfo.Status = ValuesByPoint(hAl, alignmentInfo.Document, alignmentInfo.Point, out dist, out ptOnGeom, out station, out tangent, out perpendicular);

                // Outputs are copied even on failure; in that case they hold the zero values set
                // at the start of the helper.
                alignmentInfo.Distance = dist;
                alignmentInfo.PointOnGeometry = ptOnGeom;
                alignmentInfo.Station = station;
                alignmentInfo.Tangent = tangent;
                alignmentInfo.Perpendicular = perpendicular;
            }
        }

        /// <summary>
        /// This overload gives callers only distance, point and station, and discards tangent and
        /// perpendicular.
        /// </summary>
        public static AlignmentServiceStatus ValuesByPoint(Alignment3d alignment, Document doc, XYZ pt, out double dist, out XYZ ptOnGeom, out double station)
        {
            XYZ tangent;
            XYZ perpendicular;
            return ValuesByPointInternal(alignment, doc, pt, out dist, out ptOnGeom, out station, out tangent, out perpendicular);
        }

        public static AlignmentServiceStatus ValuesByPoint(Alignment3d alignment, Document doc, XYZ pt, out double dist, out XYZ ptOnGeom, out double station, out XYZ tangent, out XYZ perpendicular)
        {
            return ValuesByPointInternal(alignment, doc, pt, out dist, out ptOnGeom, out station, out tangent, out perpendicular);
        }

        /// <summary>
        /// Projects the point onto the alignment in plan, returning the distance along it, the
        /// closest point, the direction there and a perpendicular to that direction.
        /// </summary>
        private static AlignmentServiceStatus ValuesByPointInternal(Alignment3d alignment, Document doc, XYZ pt, out double dist, out XYZ ptOnGeom, out double station, out XYZ tangent, out XYZ perpendicular)
        {
            // All things into IWX coordinates
            XYZ v0 = Utilities.PointTransformedIntoIWXCoordinates(doc, pt);
            // Only X and Y are passed on, so the point's elevation plays no part in finding the
            // closest position.
            Vec2d v1 = new Vec2d() { X = v0.X, Y = v0.Y };
            Vec3d v0on = new Vec3d();
            Vec3d v0d = new Vec3d();

            // Every out value is set before the first return, so a failed query yields zeros
            // rather than partial results.
            dist = 0.0;
            station = 0.0;
            ptOnGeom = new XYZ();
            tangent = new XYZ();
            perpendicular = new XYZ();

            StatusCode statusCode;
            double dist2;
            statusCode = alignment.GetDistanceAtPoint(v1, out dist2, v0on, v0d);
            // When GetDistanceAtPoint does not succeed, the zeroed outputs are returned with
            // NotPerformed.
            if (!Utilities.Succeeded(statusCode, nameof(ValuesByPointInternal)))
                return AlignmentServiceStatus.NotPerformed;
            // The perpendicular comes from the direction vector still in IWX coordinates, and is
            // converted along with the tangent below.
            Vec3d v0simplePerp = Alignment3d.GetPerpendicular(v0d);

            // All things out of IWX coordinates (including asking for the station from Alignment3d, using the correct unit type for the document)
            dist = dist2;
            ptOnGeom = Utilities.PointTransformedIntoRevitCoordinates(doc, v0on);
            tangent = Utilities.VecTransformedIntoRevitCoordinates(doc, v0d);
            perpendicular = Utilities.VecTransformedIntoRevitCoordinates(doc, v0simplePerp);
            // The station comes from the unconverted distance, since distance along the alignment
            // needs no coordinate transform.
            station = alignment.GetStationAtDistance(dist2);
            return AlignmentServiceStatus.Succeeded;
        }

        /// <summary>
        /// Same pattern as GetValuesByPoint, but the caller supplies a distance along the alignment
        /// and the point, station and vectors are computed from it.
        /// </summary>
        public void GetValuesByDistance(AlignmentServiceData alignmentInfo)
        {
            alignmentInfo.Status = AlignmentServiceStatus.NotPerformed;
            Element alignment = alignmentInfo.Document.GetElement(alignmentInfo.ElementId);
            string json = AlignmentSchema.GetJSON(alignment);
            using (Gardenia.AlignmentCLR.Alignment3d hAl = RevitAlignmentData.GetScaledAlignment(json))
            {
                XYZ ptOnGeom;
                double station;
                XYZ tangent;
                XYZ perpendicular;

                alignmentInfo.Status = ValuesByDistance(hAl, alignmentInfo.Document, alignmentInfo.Distance, out ptOnGeom, out station, out tangent, out perpendicular);

                alignmentInfo.PointOnGeometry = ptOnGeom;
                alignmentInfo.Station = station;
                alignmentInfo.Tangent = tangent;
                alignmentInfo.Perpendicular = perpendicular;
            }
        }

        internal static AlignmentServiceStatus ValuesByDistance(Alignment3d alignment, Document doc, double dist, out XYZ ptOnGeom, out double station)
        {
            XYZ tangent;
            XYZ perpendicular;
            return ValuesByDistanceInternal(alignment, doc, dist, out ptOnGeom, out station, out tangent, out perpendicular);
        }

        internal static AlignmentServiceStatus ValuesByDistance(Alignment3d alignment, Document doc, double dist, out XYZ ptOnGeom, out double station, out XYZ tangent, out XYZ perpendicular)
        {
            return ValuesByDistanceInternal(alignment, doc, dist, out ptOnGeom, out station, out tangent, out perpendicular);
        }

        /// <summary>
        /// Unlike the point query, the input is already a distance along the alignment, so there is
        /// no conversion into IWX.
        /// </summary>
        private static AlignmentServiceStatus ValuesByDistanceInternal(Alignment3d alignment, Document doc, double dist, out XYZ ptOnGeom, out double station, out XYZ tangent, out XYZ perpendicular)
        {
            Vec3d v0on = new Vec3d();
            Vec3d v0d = new Vec3d();

            station = 0.0;
            ptOnGeom = new XYZ();
            tangent = new XYZ();
            perpendicular = new XYZ();

            StatusCode statusCode;

            statusCode = alignment.GetPointAtDistance(dist, v0on, v0d);
            // Out-of-range distances get their own status so callers can tell them apart from
            // other failures, which become NotPerformed.
            if (statusCode == StatusCode.DistanceOutOfRange)
                return AlignmentServiceStatus.DistanceOutOfRange;
            if (!Utilities.Succeeded(statusCode, nameof(ValuesByDistanceInternal)))
                return AlignmentServiceStatus.NotPerformed;
            ptOnGeom = Utilities.PointTransformedIntoRevitCoordinates(doc, v0on);
            station = alignment.GetStationAtDistance(dist);
            Vec3d v0simplePerp = Alignment3d.GetPerpendicular(v0d);
            tangent = Utilities.VecTransformedIntoRevitCoordinates(doc, v0d);
            perpendicular = Utilities.VecTransformedIntoRevitCoordinates(doc, v0simplePerp);

            return AlignmentServiceStatus.Succeeded;
        }

        /// <summary>
        /// The caller supplies a station; the distance, point and vectors come back through the
        /// station-to-distance path.
        /// </summary>
        public void GetValuesByStation(AlignmentServiceData alignmentInfo)
        {
            alignmentInfo.Status = AlignmentServiceStatus.NotPerformed;
            Element alignment = alignmentInfo.Document.GetElement(alignmentInfo.ElementId);
            string json = AlignmentSchema.GetJSON(alignment);
            using (Gardenia.AlignmentCLR.Alignment3d hAl = RevitAlignmentData.GetScaledAlignment(json))
            {
                XYZ ptOnGeom;
                double dist;
                XYZ tangent;
                XYZ perpendicular;

                alignmentInfo.Status = ValuesByStation(hAl, alignmentInfo.Document, alignmentInfo.Station, out ptOnGeom, out dist, out tangent, out perpendicular);

                alignmentInfo.PointOnGeometry = ptOnGeom;
                alignmentInfo.Distance = dist;
                alignmentInfo.Tangent = tangent;
                alignmentInfo.Perpendicular = perpendicular;
            }
        }

        internal static AlignmentServiceStatus ValuesByStation(Alignment3d alignment, Document doc, double station, out XYZ ptOnGeom, out double dist)
        {
            XYZ tangent;
            XYZ perpendicular;
            return ValuesByStationInternal(alignment, doc, station, out ptOnGeom, out dist, out tangent, out perpendicular);
        }

        internal static AlignmentServiceStatus ValuesByStation(Alignment3d alignment, Document doc, double station, out XYZ ptOnGeom, out double dist, out XYZ tangent, out XYZ perpendicular)
        {
            return ValuesByStationInternal(alignment, doc, station, out ptOnGeom, out dist, out tangent, out perpendicular);
        }

        /// <summary>
        /// Converts the station to a distance and reuses the distance query; the station output is
        /// discarded with out _ because the caller already has it.
        /// </summary>
        private static AlignmentServiceStatus ValuesByStationInternal(Alignment3d alignment, Document doc, double station, out XYZ ptOnGeom, out double dist, out XYZ tangent, out XYZ perpendicular)
        {
            ptOnGeom = new XYZ();
            tangent = new XYZ();
            perpendicular = new XYZ();
            // dist is returned to the caller even when the distance query that follows reports a
            // failure.
            dist = alignment.GetDistanceAtStation(station);
            return ValuesByDistance(alignment, doc, dist, out ptOnGeom, out _, out tangent, out perpendicular);
        }

        public void GetOrCreateDefaultLabelSetType(AlignmentServiceData alignmentInfo)
        {
            // The status stays Succeeded even when the returned id is InvalidElementId, so callers
            // need to check the id itself.
            alignmentInfo.Status = AlignmentServiceStatus.Succeeded;
            alignmentInfo.DefaultLabelSetTypeId = AlignmentStationLabelTypes.GetOrCreateDefaultLabelSetType(alignmentInfo.Document);
        }

        public void GetInSessionDefaultLabelSetTypeId(AlignmentServiceData alignmentInfo)
        {
            alignmentInfo.Status = AlignmentServiceStatus.Succeeded;
            alignmentInfo.DefaultLabelSetTypeId = AlignmentStationLabelTypes.GetInSessionDefaultAlignmentStationLabelSetsType(alignmentInfo.Document);
        }

        public void SetInSessionDefaultLabelSetTypeId(AlignmentServiceData alignmentInfo)
        {
            alignmentInfo.Status = AlignmentServiceStatus.Succeeded;
            // Only an id whose element passes AlignmentStationLabel.IsValidType is accepted;
            // otherwise the default is left as it was and the status becomes NotPerformed.
            if (!AlignmentStationLabelTypes.SetInSessionDefaultAlignmentStationLabelSetsType(alignmentInfo.Document, alignmentInfo.DefaultLabelSetTypeId))
            {
                alignmentInfo.Status = AlignmentServiceStatus.NotPerformed;
            }
        }

        public string GetDescription()
        {
            return Autodesk.Revit.DB.Infrastructure.Properties.Resources.AlignmentServerDescription;
        }

        public string GetName()
        {
            return Autodesk.Revit.DB.Infrastructure.Properties.Resources.AlignmentServerName;
        }

        public Guid GetServerId()
        {
            return AlignmentServerId.AlignmentServerGUID;
        }

        public ExternalService.ExternalServiceId GetServiceId()
        {
            // Ties this server to the built-in alignment service, which is the service
            // AlignmentsDBApplication adds it to at startup.
            return ExternalService.ExternalServices.BuiltInExternalServices.AlignmentService;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }
    }
}
