/*
 * Answers ATF queries about NURBS, offset, planar, revolved and ruled surfaces and about shells.
 * Each function writes its results through caller-supplied pointers and returns an ATF status
 * code. Functions that need geometry get the Revit surface behind the ATF pointer with GetHandle,
 * cast it with as to the expected Revit type, and pass points or vectors to PointToAtf for output.
 * When that cast yields null, most of them report CANNOT_OBTAIN_DATA, and the plane and revolved
 * cases post a debug warning first. Several queries write fixed answers without reading the
 * surface. Orientation is reconciled with Revit in three places: plane normals, signed offset
 * distances, and the UV transform's determinant.
 */
using Autodesk.Revit.DB;
using ATFRevitProducer;

internal partial class Module1
{
    /// <summary>
    /// Writes a knot tolerance of zero and reports success without reading the surface.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetNurbsKnotTolerance(
        ATFPNurbsSurfaceImpl* _this, double* knotTol)
    {
        *knotTol = 0;
        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Reports the NURBS surface as open in both U and V, whatever its data.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetNurbsIsClosed(
        ATFPNurbsSurfaceImpl* _this, bool* isClosedU, bool* isClosedV)
    {
        *isClosedU = false;
        *isClosedV = false;
        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Reports the NURBS surface as non-periodic in both directions without reading it.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetNurbsIsPeriodic(
        ATFPNurbsSurfaceImpl* _this, bool* isPeriodicU, bool* isPeriodicV)
    {
        *isPeriodicU = false;
        *isPeriodicV = false;
        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    // Returns the underlying Revit OffsetSurface.
    unsafe internal static OffsetSurface GetRevitOffsetSurface(
        ATFPOffsetSurfaceImpl* _this)
    {
        // The as cast yields null rather than throwing when the handle is not an OffsetSurface.
        return GetHandle((ATFPSurface*)_this) as OffsetSurface;
    }

    unsafe internal static ATF.DataReturnCodeEnum GetOffsetSurfaceDistance(
        ATFPOffsetSurfaceImpl* _this, double* offDist)
    {
        OffsetSurface offsetSurface = null;
        offsetSurface = GetRevitOffsetSurface(_this);

        // Orientation relative to the basis surface sets the sign. A Revit offset distance of 2.5
        // on a surface whose orientation is reversed from its basis is reported as -2.5. With
        // matching orientation it stays 2.5.
        double signed = offsetSurface.IsOrientationSameAsBasisSurface() ? 1.0f :
            -1.0f;

        *offDist = signed * offsetSurface.GetOffsetDistance();

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    // Returns the underlying Revit Plane.
    unsafe internal static Plane GetRevitPlane(ATFPPlaneImpl* _this)
    {
        return GetHandle((ATFPSurface*)_this) as Plane;
    }

    unsafe internal static ATF.DataReturnCodeEnum GetPlaneCenter(ATFPPlaneImpl* _this,
        double* x, double* y, double* z)
    {
        Autodesk.Revit.DB.Plane plane = null;
        plane = GetRevitPlane(_this);
        // A null result means the handle was missing or was not a Plane. The outputs stay
        // unwritten and CANNOT_OBTAIN_DATA is returned after a debug warning.
        if (null == plane)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPPlaneImpl::Center: failed to get Revit Plane.",
                "Team Protractors", "May 2019", 40,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPPlane.cpp");
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        // The plane's origin is reported as its center. PointToAtf writes the three components and
        // supplies the return code.
        return PointToAtf(plane.Origin, x, y, z);
    }

    unsafe internal static ATF.DataReturnCodeEnum GetPlaneNormal(ATFPPlaneImpl* _this,
        double* i, double* j, double* k)
    {
        XYZ n = null;
        Autodesk.Revit.DB.Plane plane = null;
        plane = GetRevitPlane(_this);
        if (null == plane)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPPlaneImpl::Normal: failed to get Revit Plane.",
                "Team Protractors", "May 2019", 48,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPPlane.cpp");
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        n = plane.Normal;
        // The normal is negated when the plane's orientation differs from its parametric
        // orientation. For example, a Normal of (0,0,1) on such a plane is reported as (0,0,-1).
        if (false == plane.OrientationMatchesParametricOrientation)
        {
            n = -n;
        }

        return PointToAtf(n, i, j, k);
    }

    unsafe internal static ATF.DataReturnCodeEnum GetPlaneUAxis(ATFPPlaneImpl* _this,
        double* i, double* j, double* k)
    {
        Autodesk.Revit.DB.Plane plane = null;
        plane = GetRevitPlane(_this);
        if (null == plane)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPPlaneImpl::UAxis: failed to get Revit Plane.",
                "Team Protractors", "May 2019", 75,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPPlane.cpp");
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        // The U axis is the plane's XVec, passed through unchanged even when the normal above is
        // flipped.
        return PointToAtf(plane.XVec, i, j, k);
    }

    // Returns the underlying Revit RevolvedSurface.
    unsafe internal static RevolvedSurface GetRevitRevolvedSurface(
        ATFPRevolvedSurfaceImpl* _this)
    {
        return GetHandle((ATFPSurface*)_this) as RevolvedSurface;
    }

    unsafe internal static ATF.DataReturnCodeEnum GetRevolvedCenter(
        ATFPRevolvedSurfaceImpl* _this, double* x, double* y, double* z)
    {
        RevolvedSurface revolvedSurf = null;
        revolvedSurf = GetRevitRevolvedSurface(_this);
        if (null == revolvedSurf)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPRevolvedSurfaceImpl::Center: failed"
                + " to get Revit RevolvedSurface.", "Team Protractors", "May 2019", 120,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPRevolvedSurface.cpp");
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        // The revolved surface's origin is reported as its center, in the same x, y, z layout used
        // for plane centers.
        return PointToAtf(revolvedSurf.Origin, x, y, z);
    }

    unsafe internal static ATF.DataReturnCodeEnum GetRevolvedAxis(
        ATFPRevolvedSurfaceImpl* _this, double* i, double* j, double* k)
    {
        RevolvedSurface revolvedSurf = null;
        revolvedSurf = GetRevitRevolvedSurface(_this);
        if (null == revolvedSurf)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPRevolvedSurfaceImpl::CenterAxis: failed"
                + " to get Revit RevolvedSurface.", "Team Protractors", "May 2019", 129,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPRevolvedSurface.cpp");
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        // The axis is written as a direction in i, j, k, the same component layout used for plane
        // normals.
        return PointToAtf(revolvedSurf.Axis, i, j, k);
    }

    /// <summary>
    /// Fixed answer: revolved surfaces are reported open in both U and V without inspecting the
    /// surface.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetRevolvedIsClosed(
        ATFPRevolvedSurfaceImpl* _this, bool* isClosedU, bool* isClosedV)
    {
        *isClosedU = false;
        *isClosedV = false;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Fixed answer: revolved surfaces are reported non-periodic in both directions.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetRevolvedIsPeriodic(
        ATFPRevolvedSurfaceImpl* _this, bool* isPeriodicU, bool* isPeriodicV)
    {
        *isPeriodicU = false;
        *isPeriodicV = false;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Ruled surfaces get the same fixed answers as revolved ones: open here, and non-periodic in
    /// the next function.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetRuledIsClosed(
        ATFPRuledSurfaceImpl* _this, bool* isClosedU, bool* isClosedV)
    {
        *isClosedU = false;
        *isClosedV = false;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    unsafe internal static ATF.DataReturnCodeEnum GetRuledIsPeriodic(
        ATFPRuledSurfaceImpl* _this, bool* isPeriodicU, bool* isPeriodicV)
    {
        *isPeriodicU = false;
        *isPeriodicV = false;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Reports at most one profile of a ruled surface that is a point. pointForBoundary is set to 1
    /// for the first profile, 2 for the second, or 0 for neither. x, y and z are written only in
    /// the first two cases.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetRuledBoundaryPoint(
        ATFPRuledSurfaceImpl* _this, int* pointForBoundary, double* x, double* y, double* z)
    {
        RuledSurface ruledSurf = null;
        ruledSurf = GetHandle((ATFPSurface*)_this) as RuledSurface;
        if (null == ruledSurf)
        {
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        bool hasFirstProfilePoint = (bool)ruledSurf.HasFirstProfilePoint();
        bool hasSecondProfilePoint = (bool)ruledSurf.HasSecondProfilePoint();
        // If both profiles are points, the call fails with CANNOT_OBTAIN_DATA and leaves every
        // output unwritten, because one pointForBoundary code cannot name both.
        if (hasFirstProfilePoint && hasSecondProfilePoint)
        {
            return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
        }

        if (hasFirstProfilePoint)
        {
            if (PointToAtf(ruledSurf.GetFirstProfilePoint(), x, y, z)
                != ATF.DataReturnCodeEnum.RETURN_SUCCESS)
            {
                // pointForBoundary is set only after the point was written successfully, so a
                // failed copy leaves it untouched.
                return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
            }

            *pointForBoundary = 1;

            return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
        }

        if (hasSecondProfilePoint)
        {
            if (PointToAtf(ruledSurf.GetSecondProfilePoint(), x, y, z)
                != ATF.DataReturnCodeEnum.RETURN_SUCCESS)
            {
                // The second-profile branch has the same ordering: the code 2 is written only
                // after PointToAtf succeeds.
                return ATF.DataReturnCodeEnum.CANNOT_OBTAIN_DATA;
            }

            *pointForBoundary = 2;

            return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
        }

        *pointForBoundary = 0;

        // When neither profile is a point, only pointForBoundary is written, as 0, and x, y, z
        // keep their prior values.
        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Reports every ruled surface as non-singular without reading it.
    /// </summary>
    unsafe internal static bool IsRuledSingular(ATFPRuledSurfaceImpl* _this)
    {
        return false;
    }

    /// <summary>
    /// Reports zero wires for every shell.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetShellWireCount(ATFPShell* _this,
        int* numWires)
    {
        *numWires = 0;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    unsafe internal static ATF.DataReturnCodeEnum GetShellWire(ATFPShell* _this,
        int index, ATF.IWireData** pData)
    {
        *pData = null;

        // The output is cleared to null before NOT_IMPLEMENTED is returned, so a caller that
        // ignores the code still sees no wire.
        return ATF.DataReturnCodeEnum.NOT_IMPLEMENTED;
    }

    /// <summary>
    /// Writes false for any index without checking it against the wire count.
    /// </summary>
    unsafe internal static ATF.DataReturnCodeEnum GetShellWireReversed(
        ATFPShell* _this, int index, bool* reversed)
    {
        *reversed = false;

        return ATF.DataReturnCodeEnum.RETURN_SUCCESS;
    }

    /// <summary>
    /// Decides whether the ATF surface's parametric orientation agrees with Revit's, using the UV
    /// transform from GetUVTransform. It returns false when the transform is missing or singular,
    /// and otherwise passes the result to the two-argument overload.
    /// </summary>
    unsafe internal static bool ComputeOrientationMatchesRevit(ATFPSurface* _this)
    {
        Transform2D uvTransform = null;
        uvTransform = GetUVTransform(_this);
        if (null == uvTransform)
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPSurface::computeAndSetATFSurfOrientMatchesRevitSurfOrient:"
                + " null uv-transform.", "Team Protractors", "May 2019", 109,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPSurface.cpp");
            return false;
        }

        double determinant = uvTransform.Determinant;
        // A near-zero determinant means the transform collapses the UV plane, so its sign carries
        // no orientation. In that case false is returned with a warning.
        if (MathComparisonUtils.IsAlmostZero(determinant))
        {
            Autodesk.Revit.ApplicationServices.Application.
                PostInHouseDbgWarn("ATFPSurface::computeAndSetATFSurfOrientMatchesRevitSurfOrient:"
                + " singular uv-transform.", "Team Protractors", "May 2019", 117,
                "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPSurface.cpp");
            return false;
        }

        // A positive determinant preserves handedness. The identity transform gives 1 and matches,
        // while swapping u and v gives -1 and reverses orientation.
        bool orientationMatches = determinant > 0.0;
        return ComputeOrientationMatchesRevit(_this, orientationMatches);
    }
}
