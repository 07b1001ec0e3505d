/*
 * Computes a beam's physical axis from its reference line. The constructor builds start and end
 * frames from the beam's end points, normal and mirror flag. It composes each frame with a
 * profile-to-local matrix that applies the Y/Z offsets, the reference axis shift and an axis
 * permutation. It then maps a point through each frame to get the physical end points. PhysCSMid
 * later builds a frame at their midpoint, so it relies on the constructor having set both points.
 */
using Autodesk.SteelConnectionsDB.FamilyProfile;

namespace Autodesk.SteelConnectionsDB.AutoConnection;

using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Profiles;

internal class BeamHelper
{
    private BeamData _data;
    private ProfileType _profType;
    private Point3d _startPoint;
    private Point3d _endPoint;
    // Physical coordinate system functions

    internal BeamHelper(ProfileType profType, BeamData beamData)
    {
        _data = beamData;
        _profType = profType;

        // get RefLine 2 local
        Matrix3d mRef2Loc = GetMatProf2Local();

        // get unitary vectors
        Vector3d vx = _data.StartPoint.Subtract(_data.EndPoint).Normalize();
        Vector3d vzRef = _data.Normal.Normalize();
        Vector3d vy = vzRef.CrossProduct(vx);
        if (_data.IsMirrored)
        {
            vy *= -1.0;
        }

        // get startpoint coordinate system (RefAxis to WCS)
        Matrix3d matRefPts2WCSStart = new Matrix3d();
        matRefPts2WCSStart.SetCoordSystem(_data.StartPoint, vx, vy, vzRef);
        matRefPts2WCSStart *= mRef2Loc;

        // get endpoint coordinate system (RefAxis to WCS)
        Matrix3d matRefPts2WCSEnd = new Matrix3d();
        matRefPts2WCSEnd.SetCoordSystem(_data.EndPoint, vx, vy, vzRef);
        matRefPts2WCSEnd *= mRef2Loc;

        // build physical coordinate system
        _startPoint = new Point3d();
        _endPoint = new Point3d();

        // Both points go through frames with the same axes, so the physical segment stays parallel
        // to the reference line.
        _startPoint.TransformBy(matRefPts2WCSStart);
        _endPoint.TransformBy(matRefPts2WCSEnd);
    }

    internal Point3d PhysStartPoint => _startPoint;
    internal Point3d PhysEndPoint => _endPoint;

    internal Matrix3d PhysCSMid => GetMatProf2WCSMidCS() * GetMatSysAsXY2Sys().GetInverse(); // Prof to MidCS

    private Matrix3d GetMatProf2Local()
    {
        return GetMatSysAsXY2Sys() * GetMatSys2Phys2d();
    }

    private Matrix3d GetMatSys2Phys2d()
    {
        // Mirroring negates only the Y offset, matching the flipped vy, so offsets (30, 10) become
        // (-30, 10).
        Vector3d v = new Vector3d(_data.OffsetOnY, _data.OffsetOnZ, 0.0); // offset vector
        if (_data.IsMirrored)
        {
            v.x *= -1.0;
        }

        return (Matrix3d.GetTranslation(v) * GetMatRef2Rod() * GetMatPhys2Ref());
    }

    /// transformation from section coordinate system to phys. Origin
    private Matrix3d GetMatPhys2Ref()
    {
        _profType.GetRefOffset((ProfileType.eRefAxis)_data.RefAxis, out Vector3d vRef);

        // Shifts by the negated reference offset within the section plane and drops its z, so an
        // offset of (50, -100) gives a translation of (-50, 100).
        return Matrix3d.GetTranslation(new Vector3d(-vRef.x, -vRef.y, 0.0));
    }

    /// transformation from section coordinate system to physical
    private Matrix3d GetMatRef2Rod()
    {
        return Matrix3d.GetRotation(0.0, Vector3d.kZAxis);
    }

    /// Y axis to X axis
    private Matrix3d GetMatSysAsXY2Sys()
    {
        var mSysAsXY2Sys = new Matrix3d();
        var m = mSysAsXY2Sys.Values;
        // The diagonal is cleared and 1s are set at (0,2), (1,0) and (2,1), making the rotation
        // part a cyclic axis swap that takes (x, y, z) to (z, x, y) when the other entries are
        // zero. A section point (x, y, 0) thus lands at (0, x, y), so the section plane becomes YZ
        // and the beam axis runs along X.
        m[0][2] = 1;
        m[0][0] = 0;
        m[1][0] = 1;
        m[1][1] = 0;
        m[2][1] = 1;
        m[2][2] = 0;
        mSysAsXY2Sys.Values = m;
        return mSysAsXY2Sys;
    }

    /// section coordinate system 2 WCS
    private Matrix3d GetMatProf2WCSMidCS()
    {
        return GetSysCSMid() * GetMatProf2Local();
    }

    /// transformation from physical model coordinate system to WCS
    private Matrix3d GetSysCSMid()
    {
        Vector3d vx = (_startPoint - _endPoint).Normalize();
        Vector3d vy = new Vector3d();
        Vector3d vz = _data.Normal;
        // A near-zero axis, which happens when the physical points coincide, falls back to the
        // world axes.
        if (-1e-8 < vx.GetLength() && vx.GetLength() < 1e-8)
        {
            vx = Vector3d.kXAxis;
            vy = Vector3d.kYAxis;
            vz = Vector3d.kZAxis;
        }
        else
        {
            vy = vz.CrossProduct(vx).Normalize();
        }

        // vz is rebuilt from the unit vectors vx and vy, so the frame stays orthogonal even when
        // Normal is not perpendicular to the axis.
        vz = vx.CrossProduct(vy);
        if (_data.IsMirrored)
        {
            // The flip happens after vz is fixed, so mirroring reverses only vy and leaves the Z
            // axis as computed.
            vy *= -1.0;
        }

        Matrix3d mSys = new Matrix3d();
        mSys.SetCoordSystem(_startPoint + (_endPoint - _startPoint) / 2.0, vx, vy, vz);
        return mSys;
    }
}
