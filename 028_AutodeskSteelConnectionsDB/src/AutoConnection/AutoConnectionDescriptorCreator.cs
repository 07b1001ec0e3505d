/*
 * Turns a structural object's data into an auto-connection descriptor that records its weld object
 * type, model role, a line or outline, and zones, which are boxes around parts of the object.
 * Create picks one of four builders from ObjectType. Steel beams get start, end and body zones.
 * Concrete beams and continuous footings get one body zone around their axis. Isolated footings
 * and slabs, walls and plates get an outline polyline plus one planar body zone. Each box is the
 * object's extent grown by a margin that is also stored as the zone's Limits.
 */
using System;
using Autodesk.SteelConnectionsDB.FamilyProfile;

namespace Autodesk.SteelConnectionsDB.AutoConnection;

using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.CADAccess;

using Document = Autodesk.Revit.DB.Document;

internal class AutoConnectionDescriptorCreator
{
    internal static AutoConnectionDescriptor Create(Document doc, ObjectData data)
    {
        // Either input being null gives null, and an ObjectType with no case below also leaves
        // creator null.
        if (doc == null || data == null) return null;
        AutoConnectionDescriptor creator = null;
        switch (data.ObjectType)
        {
            case ObjectData.StructuralObjectType.Beam:
                // Each cast assumes the runtime type of data matches its ObjectType; a mismatch
                // throws InvalidCastException.
                creator = CreateBeamDescriptor(doc, (BeamData)data);
                break;
            case ObjectData.StructuralObjectType.ConcreteBeam:
            // Continuous footings share the concrete beam path, so they get a body zone along
            // their line and no end zones.
            case ObjectData.StructuralObjectType.FootingContinuous:
                creator = CreateConcreteDescriptor(doc, (BeamData)data);
                break;
            case ObjectData.StructuralObjectType.FootingIsolated:
                creator = CreateFootingDescriptor((FootingIsolatedData)data);
                break;
            case ObjectData.StructuralObjectType.Slab:
            case ObjectData.StructuralObjectType.Wall:
            case ObjectData.StructuralObjectType.Plate:
                creator = CreatePlanarObjectDescriptor((PlanarObjectData)data);
                break;
        }

        return creator;
    }

    private static AutoConnectionDescriptor CreateBeamDescriptor(Document doc, BeamData data)
    {
        BeamAutoConnectionDescriptor creator = new BeamAutoConnectionDescriptor();

        // Runs on the caller's data before any profile or point is read from it.
        data.RemoveCutBacks();

        ProfileType ptype = data.ProfType;
        // Without a profile type the descriptor is returned with no zones, line, section or object
        // type set.
        if (ptype != null)
        {
            ptype.GetGeomExtents(out Point3d minExt, out Point3d maxExt);
            Point3d vMid = minExt + (minExt - maxExt) * 0.5;
            Vector3d v = maxExt - vMid;
            // The angle to the X axis is folded into 0..π/2 below, so 2π/3 becomes π/3 and a
            // direction and its opposite give the same value.
            double angle = Vector3d.kXAxis.GetAngleTo(v);
            if ((Math.PI / 2.0) < angle)
            {
                angle = Math.PI - angle;
            }

            ptype.GetSectionClass(out string strSectionName, out string strSectionClass);
            // The profile's largest distance from its center is used both as each zone's Limits
            // and as the amount each box is inflated by.
            double nLimits = ptype.GetGeometricalData(ProfileType.eCommonData.kMaxDistanceFromCenter);
            BeamHelper bh = new BeamHelper(ptype, data);

            // The start and end zones are boxes around a single physical end point grown by
            // nLimits, while the body box spans both points.
            var startExtents = new Extents();
            startExtents.Extend(bh.PhysStartPoint);
            startExtents.Inflate(nLimits);
            var startZone = new ConnectionZoneNode(creator)
            {
                Limits = nLimits,
                Key = ConnectionZone.ZoneId.kNodeStart,
                GeomExtents = startExtents
            };

            var endextents = new Extents();
            endextents.Extend(bh.PhysEndPoint);
            endextents.Inflate(nLimits);
            var endZone = new ConnectionZoneNode(creator)
            {
                Limits = nLimits,
                Key = ConnectionZone.ZoneId.kNodeEnd,
                GeomExtents = endextents
            };

            var bodyExtents = new Extents();
            bodyExtents.Extend(bh.PhysStartPoint);
            bodyExtents.Extend(bh.PhysEndPoint);
            bodyExtents.Inflate(nLimits);
            var bodyZone = new ConnectionZoneVolume(creator)
            {
                Limits = nLimits,
                Key = ConnectionZone.ZoneId.kBody,
                GeomExtents = bodyExtents
            };

            creator.ObjectType = FilerObject.eObjectType.kBeamWeldObject;
            // Only the column flag is tested, so every steel beam that is not a column gets the
            // Rafter role.
            creator.ModelRole = data.IsColumn ? "Column" : "Rafter";
            creator.SectionName = data.FullSectionName;
            creator.SectionClass = strSectionClass;
            creator.DSTVType = ptype.GetDSTVValues().DSTVType;
            creator.AngleForWebTest = angle;
            creator.CS = bh.PhysCSMid;
            // The line and the zones use BeamHelper's physical points, which include the beam's
            // offsets and reference axis shift rather than its raw reference line.
            creator.SetLine(new LineSeg3d(bh.PhysStartPoint, bh.PhysEndPoint));
            creator.SetAllZones(startZone, endZone, bodyZone);
        }
        return creator;
    }

    private static AutoConnectionDescriptor CreateConcreteDescriptor(Document doc, BeamData data)
    {
        ConcreteBeamAutoConnectionDescriptor creator = new ConcreteBeamAutoConnectionDescriptor();
        data.RemoveCutBacks();

        ProfileType ptype = data.ProfType;
        if (ptype != null)
        {
            // Concrete beams get only a body zone and no node zones at their ends.
            double nLimits = ptype.GetGeometricalData(ProfileType.eCommonData.kMaxDistanceFromCenter);
            BeamHelper bh = new BeamHelper(ptype, data);

            var extents = new Extents();
            extents.Extend(bh.PhysStartPoint);
            extents.Extend(bh.PhysEndPoint);
            extents.Inflate(nLimits);
            var bodyZone = new ConnectionZoneVolume(creator)
            {
                Limits = nLimits,
                Key = ConnectionZone.ZoneId.kBody,
                GeomExtents = extents
            };

            creator.ObjectType = FilerObject.eObjectType.kConcreteBeamWeldObject;
            creator.ModelRole = "Foundation";
            creator.CS = bh.PhysCSMid;
            creator.SetLine(new LineSeg3d(bh.PhysStartPoint, bh.PhysEndPoint));
            creator.SetBodyZone(bodyZone);
        }
        return creator;
    }

    private static AutoConnectionDescriptor CreateFootingDescriptor(FootingIsolatedData data)
    {
        AutoConnectionDescriptor creator = new SurfaceElemAutoConnectionDescriptor();
        // The margin grows with height, so a footing 500 high gives 100 + 4 × 500 = 2100.
        var limits = 100.0 + 4.0 * data.Height;

        var foundationExtents = new Extents();
        // These are the eight corners of a Length by Width box running from z 0 to Height, centred
        // on the local origin in plan.
        foundationExtents.Extend(new Point3d(-data.Length / 2.0, data.Width / 2.0, 0));
        foundationExtents.Extend(new Point3d(data.Length / 2.0, data.Width / 2.0, 0));
        foundationExtents.Extend(new Point3d(data.Length / 2.0, -data.Width / 2.0, 0));
        foundationExtents.Extend(new Point3d(-data.Length / 2.0, -data.Width / 2.0, 0));
        foundationExtents.Extend(new Point3d(-data.Length / 2.0, data.Width / 2.0, data.Height));
        foundationExtents.Extend(new Point3d(data.Length / 2.0, data.Width / 2.0, data.Height));
        foundationExtents.Extend(new Point3d(data.Length / 2.0, -data.Width / 2.0, data.Height));
        foundationExtents.Extend(new Point3d(-data.Length / 2.0, -data.Width / 2.0, data.Height));
        var m = new Matrix3d();
        // Only a translation by Origin is applied, so the box and the outline keep the world axis
        // directions.
        m.SetToTranslation(data.Origin - Point3d.kOrigin);
        foundationExtents.TransformBy(m);

        var poly = new Polyline3d();
        // The outline is the footing's rectangle at half its height, moved by the same matrix as
        // the box.
        poly.Append(new Point3d(-data.Length / 2.0, data.Width / 2.0, data.Height / 2.0));
        poly.Append(new Point3d(data.Length / 2.0, data.Width / 2.0, data.Height / 2.0));
        poly.Append(new Point3d(data.Length / 2.0, -data.Width / 2.0, data.Height / 2.0));
        poly.Append(new Point3d(-data.Length / 2.0, -data.Width / 2.0, data.Height / 2.0));
        poly.Reinitialize();
        poly.TransformBy(m);

        creator.ObjectType = Autodesk.AdvanceSteel.CADAccess.FilerObject.eObjectType.kIsolatedFootingWeldObject;
        creator.ModelRole = "Foundation";

        ((SurfaceElemAutoConnectionDescriptor)creator).SetPolyline(poly);

        // Inflating after the polyline is built means the margin widens the zone box only and not
        // the outline.
        foundationExtents.Inflate(limits);
        var body = new ConnectionZoneVolume(creator)
        {
            Limits = limits,
            Key = ConnectionZone.ZoneId.kPlanarBody,
            GeomExtents = foundationExtents
        };

        ((SurfaceElemAutoConnectionDescriptor)creator).SetBodyZone(body);
        return creator;
    }

    private static AutoConnectionDescriptor CreatePlanarObjectDescriptor(PlanarObjectData data)
    {
        AutoConnectionDescriptor creator = new SurfaceElemAutoConnectionDescriptor();
        data.Contour.GetExtents(out Point3d min, out Point3d max);
        // A plate 20 thick gives a margin of 100 + 4 × 20 = 180.
        var limits = 100.0 + 4.0 * data.Thickness;

        var extents = new Extents();
        extents.Extend(min);
        extents.Extend(max);
        // The zone box is the contour's bounding corners grown by the margin on top of them.
        extents.Inflate(limits);

        if (data.ObjectType == FamilyProfile.ObjectData.StructuralObjectType.Plate)
        {
            creator.ObjectType = FilerObject.eObjectType.kPlateWeldObject;
            creator.ModelRole = "Plate";
        }
        else
        {
            // Through Create, a non-Plate object here is a Slab or a Wall, and anything that is
            // not a Slab gets the wall type.
            creator.ObjectType = data.ObjectType ==
                                 FamilyProfile.ObjectData.StructuralObjectType.Slab
                ? FilerObject.eObjectType.kConcreteSlabWeldObject
                : FilerObject.eObjectType.kConcreteWallWeldObject;
            creator.ModelRole = "Foundation";
        }

        ((SurfaceElemAutoConnectionDescriptor)creator).SetPolyline(new Polyline3d(data.Contour));
        var body = new ConnectionZoneVolume(creator)
        {
            Limits = limits,
            Key = ConnectionZone.ZoneId.kPlanarBody,
            GeomExtents = extents
        };
        ((SurfaceElemAutoConnectionDescriptor)creator).SetBodyZone(body);
        return creator;
    }
}
