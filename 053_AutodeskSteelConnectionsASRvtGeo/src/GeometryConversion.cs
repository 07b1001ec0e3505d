/*
 * Converts geometry and units between Advance Steel (millimetres; Point3d, Vector3d, Matrix3d,
 * Polyline3d) and Revit (feet; XYZ, Transform, CurveLoop, CurveArray). Point and vector
 * conversions copy coordinates unchanged, and unit scaling is a separate call, so positions are
 * chained as ToXYZ().ScaleToFeet() while direction vectors are not scaled. A polyline becomes a
 * Revit curve loop by first dropping segments shorter than SHORT_CURVE_TOL, then turning each
 * remaining segment into a Line or a three-point Arc. A single-vertex polyline becomes a circle
 * made of two half arcs. The reverse path turns a CurveArray into a Polyline3d, keeping arcs as
 * vertex info and tessellating other curve types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB;
using DBG = System.Diagnostics.Debug;
using MCG = Autodesk.AdvanceSteel.Geometry;

namespace Autodesk.SteelConnections.ASRvtGeomConversions
{
    /// <summary>
    /// Conversions between Advance Steel geometry and Revit Geometry
    /// </summary>
    public static class GeometryConversion
    {
        #region Constants

        /// <summary>
        /// Revit uses foot instead of mm as native unit.
        /// </summary>
        public const double FEET_2_MM_FACTOR = 304.8;
        public const double INCH_2_MM_FACTOR = 25.4;
        public const double FEET_2_METERS_FACTOR = 0.3048;
        /// <summary>
        /// Reciprocal of FEET_2_MM_FACTOR: 1 / 304.8 ≈ 0.0032808, so 304.8 mm scales to 1.0 ft.
        /// </summary>
        public const double MM_2_FEET_FACTOR = 0.0032808398950131;
        /// <summary>
        /// Degrees per radian (180 / π); ToDegrees multiplies by it and ToRadians divides by it.
        /// </summary>
        public const double RTODCONVERSION = 57.29577951308;
        /// <summary>
        /// Compared against lengths that have already been scaled to feet; in millimetres it is
        /// 0.00256 × 304.8 ≈ 0.78 mm.
        /// </summary>
        public const double SHORT_CURVE_TOL = 0.0025602645572916664;
        /// <summary>
        /// 0.0005233832795 feet is ~0.16 mm
        /// In reality, Revit seems to have a precission somewhere no higher than 1 feet / (3000 * 12 * 1000) = 0.00000002777777777777778.
        /// </summary>
        public const double VERTEX_EPS = 0.0005233832795;
        /// <summary>
        /// Equals 0.3048³, so it turns a volume in cubic feet into cubic metres.
        /// </summary>
        public const double FEET_CUBED_2_METERS_CUBED = 0.0283168467117;
        /// <summary>
        /// This and CUBIC_FEET_2_CUBIC_MM are reciprocals, with 304.8³ ≈ 2.83e7 cubic millimetres
        /// per cubic foot.
        /// </summary>
        public const double CUBIC_MM_2_CUBIC_FEET = 3.5314667e-08;
        public const double CUBIC_FEET_2_CUBIC_MM = 2.8316846592e+07;

        #endregion Constants

        #region Unit conversion

        /// <summary>
        /// Converts to Autodesk.Revit.DB.Transform.
        /// </summary>
        public static Transform ToTransform(this Matrix3d matrix)
        {
            // A null matrix yields the identity transform instead of failing.
            Transform t = Transform.Identity;
            if (matrix != null)
            {
                matrix.GetCoordSystem(out Point3d origin, out Vector3d basisX, out Vector3d basisY, out Vector3d basisZ);
                // Only the origin is scaled from mm to feet; the basis vectors are directions, so
                // they are copied unscaled.
                t.Origin = origin.ToXYZ().ScaleToFeet();
                t.BasisX = basisX.ToXYZ();
                t.BasisY = basisY.ToXYZ();
                t.BasisZ = basisZ.ToXYZ();
            }
            return t;
        }

        /// <summary>
        /// Converts to Matrix3d.
        /// </summary>
        public static Matrix3d ToMatrix3d(this Transform trf)
        {
            Matrix3d matrix = new Matrix3d();
            // Inverse of ToTransform: the origin goes from feet to mm, while the basis vectors are
            // copied unchanged.
            matrix.SetCoordSystem(trf.Origin.ToPoint().ScaleToMM(), trf.BasisX.ToVector(), trf.BasisY.ToVector(), trf.BasisZ.ToVector());
            return matrix;
        }

        #endregion Unit conversion

        #region Length Unit Conversion

        public static XYZ ScaleToFeet(this XYZ value)
        {
            // Scales each component from mm to feet, so (304.8, 0, 0) becomes (1, 0, 0).
            return new XYZ(value.X * MM_2_FEET_FACTOR, value.Y * MM_2_FEET_FACTOR, value.Z * MM_2_FEET_FACTOR);
        }

        public static Point3d ScaleToFeet(this Point3d point)
        {
            return new Point3d(point.x * MM_2_FEET_FACTOR, point.y * MM_2_FEET_FACTOR, point.z * MM_2_FEET_FACTOR);
        }

        public static double ScaleToFeet(this double value)
        {
            return value * MM_2_FEET_FACTOR;
        }

        /// <summary>
        /// Builds a new polyline whose vertices, arc centres and arc radii are in feet. It returns
        /// null when the polyline or its vertex array is missing.
        /// </summary>
        public static Autodesk.AdvanceSteel.Geometry.Polyline3d ScaleToFeet(this Autodesk.AdvanceSteel.Geometry.Polyline3d poly)
        {
            if (null == poly)
            {
                return null;
            }
            if (null == poly.Vertices)
            {
                return null;
            }

            // Like ScaleToMM, the new polyline keeps the source's closed flag.
            Autodesk.AdvanceSteel.Geometry.Polyline3d polyline = new Autodesk.AdvanceSteel.Geometry.Polyline3d(poly.IsClosed);

            // Convert all points.
            for (int i = 0; i < poly.Vertices.Length; i++)
            {
                // VertexInformation is read at the same index as Vertices, so it must have an
                // entry for every vertex.
                Autodesk.AdvanceSteel.Geometry.VertexInfo vi = poly.VertexInformation[i];
                // Non-arc vertex info is passed through unchanged, and the arc normal is a
                // direction, so it is not scaled.
                if (vi != null && vi.Type == VertexInfo.VertexInfoType.Arc)
                {
                    // The arc center and radius are converted along with the vertices.
                    vi = new VertexInfo(vi.Radius.ScaleToFeet(), vi.Center.ScaleToFeet(), vi.Normal);
                }
                polyline.Append(poly.Vertices[i].ScaleToFeet(), vi, false);
            }
            polyline.Reinitialize(1);
            // If the rebuilt polyline is not valid, the unscaled input is returned, so the caller
            // gets the original millimetre values back.
            if (polyline.IsValid)
            {
                return polyline;
            }
            else
            {
                return poly;
            }
        }

        #endregion Length Unit Conversion

        #region Area Unit Conversion

        /// <summary>
        /// Converts feet to meters.
        /// </summary>
        public static double ScaleToMeters(this double value)
        {
            // Feet to metres, for example 10 ft becomes 3.048 m.
            return value * FEET_2_METERS_FACTOR;
        }

        /// <summary>
        /// Converts cubed feet to cubed meters.
        /// </summary>
        public static double ScaleToMetersCubed(this double value)
        {
            return value * FEET_CUBED_2_METERS_CUBED;
        }

        /// <summary>
        /// Converts to mm * feet + mm to match mm * mm.
        /// </summary>
        public static double ScaleToFeetsSquared(this double value)
        {
            // Applies the mm-to-feet factor twice, so square millimetres become square feet:
            // 92,903.04 mm² (304.8²) becomes 1.0.
            return value.ScaleToFeet() * MM_2_FEET_FACTOR;
        }

        /// <summary>
        /// Converts cubed mm to cubed feet.
        /// </summary>
        public static double ScaleToCubicFeet(this double value)
        {
            // Cubic millimetres to cubic feet, for example 28,316,846.6 mm³ becomes about 1.0.
            return value * CUBIC_MM_2_CUBIC_FEET;
        }

        /// <summary>
        /// Converts cubed feet to cubed mm.
        /// </summary>
        public static double ScaleToCubicMM(this double value)
        {
            return value * CUBIC_FEET_2_CUBIC_MM;
        }

        #endregion Area Unit Conversion

        #region Scale values towards mm.

        public static Point3d ScaleToMM(this Point3d point)
        {
            // Each coordinate is multiplied by 304.8, so a point at 1 ft becomes 304.8 mm.
            return new Point3d(point.x * FEET_2_MM_FACTOR, point.y * FEET_2_MM_FACTOR, point.z * FEET_2_MM_FACTOR);
        }

        /// <summary>
        /// Converts Revit XYZ feet to AS3D mm.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static XYZ ScaleToMM(this XYZ point)
        {
            return new XYZ(point.X * FEET_2_MM_FACTOR, point.Y * FEET_2_MM_FACTOR, point.Z * FEET_2_MM_FACTOR);
        }

        /// <summary>
        /// Converts Revit Feet to AS3D mm.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static Autodesk.AdvanceSteel.Geometry.Polyline3d ScaleToMM(this Autodesk.AdvanceSteel.Geometry.Polyline3d poly)
        {
            if (null == poly)
            {
                return null;
            }
            if (null == poly.Vertices)
            {
                return null;
            }

            // Mirrors the feet version: a new polyline with the same closed flag, filled with
            // converted vertices and arc data.
            Autodesk.AdvanceSteel.Geometry.Polyline3d polyline = new Autodesk.AdvanceSteel.Geometry.Polyline3d(poly.IsClosed);

            // Convert all points.
            for (int i = 0; i < poly.Vertices.Length; i++)
            {
                Autodesk.AdvanceSteel.Geometry.VertexInfo vi = poly.VertexInformation[i];
                if (vi != null && vi.Type == VertexInfo.VertexInfoType.Arc)
                {
                    // The radius and centre change units, but the normal is a direction and keeps
                    // its value.
                    vi = new VertexInfo(vi.Radius.ScaleToMM(), vi.Center.ScaleToMM(), vi.Normal);
                }
                polyline.Append(poly.Vertices[i].ScaleToMM(), vi, false);
            }
            polyline.Reinitialize(1);
            // When the rebuilt polyline is invalid, the input in feet is returned unchanged.
            if (polyline.IsValid)
            {
                return polyline;
            }
            else
            {
                return poly;
            }
        }
        /// <summary>
        /// Converts Revit feet to mm.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ScaleToMM(this double value)
        {
            return value * FEET_2_MM_FACTOR;
        }

        #endregion

        #region Point & Vector Conversion

        /// <summary>
        /// These four conversions copy the coordinates as they are; callers must scale between mm
        /// and feet separately.
        /// </summary>
        public static Vector3d ToVector(this XYZ vector)
        {
            return new Vector3d(vector.X, vector.Y, vector.Z);
        }

        public static Point3d ToPoint(this XYZ point)
        {
            return new Point3d(point.X, point.Y, point.Z);
        }

        public static XYZ ToXYZ(this Vector3d vector)
        {
            return new XYZ(vector.x, vector.y, vector.z);
        }

        public static XYZ ToXYZ(this Point3d point)
        {
            return new XYZ(point.x, point.y, point.z);
        }

        #endregion Point & Vector Conversion

        #region Curve Conversion

        /// <summary>
        /// Turns an Advance Steel polyline in mm into a Revit curve loop in feet. It returns null
        /// for null input, a failed clean-up, missing vertex data, or any exception while building
        /// the loop.
        /// </summary>
        public static Autodesk.Revit.DB.CurveLoop ToCurveLoop(this Autodesk.AdvanceSteel.Geometry.Polyline3d polyline)
        {
            if (null == polyline)
            {
                return null;
            }

            Autodesk.Revit.DB.CurveLoop curveLoop = new Autodesk.Revit.DB.CurveLoop();
            try
            {
                // The ref call can replace the polyline with a rebuilt copy, so the vertices read
                // below come from the cleaned polyline.
                bool success = ReinitializePolyline(ref polyline);
                if (!success)
                {
                    return null;
                }

                Point3d[] vertices = polyline.Vertices;
                VertexInfo[] vertexInfo = polyline.VertexInformation;
                if (vertices == null || vertexInfo == null)
                {
                    return null;
                }
                int verticesLength = vertices.Length;

                // A single vertex is treated as a full circle, using the centre and radius of its
                // vertex info and the polyline normal. CreateCircleLoopFrom does the feet
                // conversion itself, so the mm values are passed unchanged.
                if (verticesLength == 1)
                {
                    VertexInfo vInfo = vertexInfo[0];
                    var circleLoop = CreateCircleLoopFrom(vInfo.Center, polyline.Normal, vInfo.Radius);
                    if (circleLoop != null)
                    {
                        foreach (Autodesk.Revit.DB.Curve curve in circleLoop)
                        {
                            curveLoop.Append(curve);
                        }
                    }
                }
                else
                {
                    // A closed polyline has a segment from its last vertex back to its first, so
                    // it has as many segments as vertices; an open one has one fewer. With 4
                    // closed vertices, segment 3 ends at index (3+1)%4 = 0.
                    int loops = verticesLength;
                    if (!polyline.IsClosed)
                    {
                        loops--;
                    }

                    for (int i = 0; i < loops; i++)
                    {
                        Autodesk.Revit.DB.Curve curve = null;

                        Point3d vert1 = vertices[i];
                        Point3d vert2 = vertices[(i + 1) % verticesLength];

                        // Arc info stored on vertex i describes the segment from vertex i to
                        // vertex i+1.
                        VertexInfo vertexInformation = vertexInfo[i];
                        if (vertexInformation != null && vertexInformation.Type == VertexInfo.VertexInfoType.Arc)
                        {
                            Point3d center = vertexInformation.Center;
                            Vector3d normal = vertexInformation.Normal;

                            Vector3d vect1 = vert1.Subtract(center);
                            Vector3d vect2 = vert2.Subtract(center);

                            // Signed angle from the start radius to the end radius about the arc
                            // normal. Rotating the start radius by half of it gives the arc
                            // midpoint: for a quarter arc of π/2, the midpoint lies at π/4.
                            double angle = vect1.GetAngleTo(vect2, normal);

                            vect1 = vect1.RotateBy(angle / 2, normal);

                            XYZ arcMid = (center + vect1).ToXYZ().ScaleToFeet();
                            XYZ arcStart = vert1.ToXYZ().ScaleToFeet();
                            XYZ arcEnd = vert2.ToXYZ().ScaleToFeet();

                            // The three-point Arc.Create needs the midpoint to choose which side
                            // of the chord the arc bulges to.
                            curve = Autodesk.Revit.DB.Arc.Create(arcStart, arcEnd, arcMid);
                        }
                        else
                        {
                            XYZ arcStart = vert1.ToXYZ().ScaleToFeet();
                            XYZ arcEnd = vert2.ToXYZ().ScaleToFeet();

                            curve = Autodesk.Revit.DB.Line.CreateBound(arcStart, arcEnd);
                        }

                        if (curve != null)
                            curveLoop.Append(curve);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception thrown while creating or appending curves discards the partial
                // loop.
                curveLoop = null;
            }

            return curveLoop;
        }

        /// <summary>
        /// Removes lines and arcs shorter than SHORT_CURVE_TOL from the polyline and rebuilds it.
        /// Returns false when the polyline is missing or the rebuilt polyline is not valid.
        /// </summary>
        /// <param name="polyline">Polyline to clean; replaced by the rebuilt polyline when segments were removed.</param>
        private static bool ReinitializePolyline(ref Polyline3d polyline)
        {
            // Cleans the polyline before it is converted to curves. It returns true when nothing
            // needed removing, and also when an exception was caught.
            if (polyline == null)
            {
                return false;
            }
            bool success = true;
            try
            {
                Point3d[] origPts = polyline.Vertices;
                VertexInfo[] vertexInfo = polyline.VertexInformation;
                if (origPts == null || vertexInfo == null)
                {
                    return false;
                }
                int verticesLength = origPts.Length;

                // Polylines with one vertex or none have no segments to check.
                if (verticesLength > 1)
                {
                    int loops = verticesLength;
                    if (!polyline.IsClosed)
                    {
                        loops--;
                    }

                    List<Point3d> removedPts = new List<Point3d>();
                    List<VertexInfo> removedVertexInfo = new List<VertexInfo>();

                    // Check for all line lengths
                    for (int i = 0, ptSkipped = 0; i < loops && ptSkipped + 1 != verticesLength; i++)
                    {
                        Point3d pt1 = origPts[i];
                        Point3d pt2 = origPts[(i + ptSkipped + 1) % verticesLength];

                        VertexInfo vInfo = vertexInfo[i];

                        // The arc test applies only when no vertex has been skipped; after a skip,
                        // the span is measured as a straight chord.
                        if (vInfo != null && vInfo.Type == VertexInfo.VertexInfoType.Arc && ptSkipped == 0)
                        {
                            Vector3d vect1 = pt1.Subtract(vInfo.Center);
                            Vector3d vect2 = pt2.Subtract(vInfo.Center);

                            double angle = vect1.GetAngleTo(vect2, vInfo.Normal);
                            vect1 = vect1.RotateBy(angle / 2, vInfo.Normal);

                            // Arc length is the radius in feet times the angle in radians. A 100
                            // mm radius over 0.005 rad gives 0.328 × 0.005 ≈ 0.00164 ft, which is
                            // below the tolerance, so the segment is removed.
                            double arcLength = vInfo.Radius.ScaleToFeet() * angle;

                            if (arcLength < SHORT_CURVE_TOL)
                            {
                                removedPts.Add(pt2);
                                // Records the vertex info of the removed end vertex, so both lists
                                // shrink together.
                                removedVertexInfo.Add(vertexInfo[(i + 1) % verticesLength]);

                                vertexInfo[i] = new VertexInfo();   // setting this line to have no curved arcs that will break the polyline
                                // Decrementing i makes the loop test the same start vertex again
                                // against the vertex after the removed one.
                                i--;
                                ptSkipped++;    // After removing a line, we need to make sure we skip another line to make all connected lines are valid
                            }
                        }
                        else
                        {
                            double lineLength = pt1.DistanceTo(pt2).ScaleToFeet();

                            if (lineLength < SHORT_CURVE_TOL)
                            {
                                removedPts.Add(pt2);
                                // The index includes ptSkipped, so it points at the vertex
                                // actually used as pt2.
                                removedVertexInfo.Add(vertexInfo[(i + ptSkipped + 1) % verticesLength]);

                                i--;
                                ptSkipped++;    // After removing a line, we need to make sure we skip another line to make all connected lines are valid
                            }
                            else
                            {
                                ptSkipped = 0;
                            }
                        }
                    }
                    if (removedPts.Count > 0)
                    {
                        # region Reinitialize the polyline
                        // Copies of the original arrays are edited; List.Remove deletes the first
                        // matching entry for each recorded point and vertex info.
                        List<Point3d> cleansedPts = new List<Point3d>(origPts);
                        List<VertexInfo> cleansedVertexInfo = new List<VertexInfo>(vertexInfo);

                        for (int i = 0; i < removedPts.Count; i++)
                        {
                            cleansedPts.Remove(removedPts[i]);
                            cleansedVertexInfo.Remove(removedVertexInfo[i]);
                        }

                        bool isClosed = polyline.IsClosed;
                        // The rebuilt polyline replaces the caller's reference, and its validity
                        // becomes the result.
                        polyline = new Polyline3d(cleansedPts.ToArray(), cleansedVertexInfo.ToArray(), isClosed, true);
                        success = polyline.IsValid;
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only written to debug output; success keeps its earlier value.
                DBG.WriteLine(ex.ToString());
            }

            return success;
        }

        /// <summary>
        /// Converts Revit curves in feet into one Advance Steel polyline in mm. It returns null for
        /// a null or empty array or on any exception.
        /// </summary>
        public static Autodesk.AdvanceSteel.Geometry.Polyline3d ToPolyline(this Autodesk.Revit.DB.CurveArray curves, bool isClosed = false)
        {
            if (null == curves)
            {
                return null;
            }
            if (0 == curves.Size)
            {
                return null;
            }

            try
            {
                Autodesk.AdvanceSteel.Geometry.Polyline3d polyline = new Autodesk.AdvanceSteel.Geometry.Polyline3d(isClosed);

                for (int i = 0; i < curves.Size; i++)
                {
                    Autodesk.Revit.DB.Curve curve = curves[i];
                    // Each curve contributes only its start point; the next curve's start point
                    // supplies the end of the segment.
                    if (curve is Autodesk.Revit.DB.Line)
                    {
                        Point3d pt = (curve as Autodesk.Revit.DB.Line).GetEndPoint(0).ToPoint();
                        polyline.Append(pt.ScaleToMM());
                    }
                    else if (curve is Autodesk.Revit.DB.Arc)
                    {
                        Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;

                        // The arc data is attached to the arc's start vertex, matching how
                        // ToCurveLoop reads vertex i for segment i to i+1. The radius and centre
                        // are scaled to mm, and the normal is not.
                        VertexInfo vertexInfo = new VertexInfo(arc.Radius.ScaleToMM(), arc.Center.ToPoint().ScaleToMM(), arc.Normal.ToVector());

                        // An unbound arc (a full circle) has no end points, so the point at centre
                        // + XDirection × radius, computed in feet, is used as its vertex.
                        if (!curve.IsBound)
                        {
                            Point3d pt = arc.Center.Add(arc.XDirection * arc.Radius).ToPoint();
                            polyline.Append(pt.ScaleToMM(), vertexInfo, false);
                        }
                        else
                        {
                            Point3d pt = arc.GetEndPoint(0).ToPoint();
                            polyline.Append(pt.ScaleToMM(), vertexInfo, false);
                        }
                    }
                    else
                    {
                        // unsupported type of the curve, let's tesselate it
                        var lpoints = curve.Tessellate().ToList();
                        // Tessellated points are XYZ values in feet; each is scaled to mm and
                        // appended as a plain straight-segment vertex.
                        lpoints.ForEach(point =>
                        {
                            polyline.Append((point).ScaleToMM().ToPoint());
                        });
                    }
                }

                // Called once after all the points are appended, so the polyline is rebuilt from
                // the complete vertex list.
                polyline.Reinitialize();
                return polyline;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Autodesk.Revit.DB.CurveArray ToCurveArray(this Autodesk.Revit.DB.CurveLoop curveLoop)
        {
            if (null == curveLoop)
            {
                return null;
            }

            Autodesk.Revit.DB.CurveArray curveArray = new Autodesk.Revit.DB.CurveArray();
            foreach (Autodesk.Revit.DB.Curve curve in curveLoop)
            {
                // The same curve objects are appended in loop order.
                curveArray.Append(curve);
            }

            return curveArray;
        }

        #endregion Curve Conversion

        #region Matrix & Vector Operations

        /// <summary>
        /// Indicate whether this vector is parallel to the specified one, in either direction.
        /// </summary>
        /// <param name="thisVect"></param>
        /// <param name="vec"></param>
        /// <param name="tol">Tolerance of angle between vectors</param>
        /// <returns></returns>
        public static bool IsParallelTo(this Autodesk.Revit.DB.XYZ thisVect, Autodesk.Revit.DB.XYZ vec, double tol = 1e-4)
        {
            // Zero-length vectors have no direction, so they are never reported as parallel.
            if (thisVect.IsZeroLength() || vec.IsZeroLength())
            {
                return false;
            }
            XYZ v1 = thisVect.Normalize();
            XYZ v2 = vec.Normalize();

            double dot = v1.DotProduct(v2);
            // Flipping v1 when it points the opposite way lets antiparallel vectors match. For
            // example, (1,0,0) and (-2,0,0) give a dot product of -1, and v1 becomes (-1,0,0),
            // which equals the normalized v2.
            if (dot < 0)
                v1 *= -1;

            // The tolerance applies to the normalized vectors, so vector length plays no part.
            return v1.IsAlmostEqualTo(v2, tol);
        }

        /// <summary>Indicate whether this vector is co-directional with the specified one</summary>
        /// <param name="vec">Vector to test against</param>
        /// <param name="tol">Tolerance to use, for method XYZ.IsAlmostEqualTo (default: 1e-4)</param>
        /// <returns>true if co-directional, false otherwise</returns>
        public static bool IsCodirectionalTo(this XYZ thisVect, XYZ vec, double tol = 1e-4)
        {
            if (thisVect.IsZeroLength() || vec.IsZeroLength())
            {
                return false;
            }

            XYZ v1 = thisVect.Normalize();
            XYZ v2 = vec.Normalize();

            // Unlike IsParallelTo, there is no flip, so opposite directions return false.
            return v1.IsAlmostEqualTo(v2, tol);
        }

        public static XYZ RotateBy(this XYZ thisVect, XYZ axis, double angle)
        {
            // Builds an Advance Steel rotation about the axis and applies it through TransformBy,
            // round-tripping through Vector3d.
            var matrix = Matrix3d.GetRotation(angle, axis.ToVector());

            return thisVect.TransformBy(matrix);
        }

        public static XYZ TransformBy(this XYZ thisVect, Matrix3d matrix)
        {
            return thisVect.ToVector().TransformBy(matrix).ToXYZ();
        }

        public static double GetAngleWithReference(this Autodesk.Revit.DB.XYZ thisVect, Autodesk.Revit.DB.XYZ vec, Autodesk.Revit.DB.XYZ refVec)
        {
            // refVec × (v × refVec) is the part of v perpendicular to refVec, so both vectors are
            // projected onto the plane normal to refVec before their angle is measured.
            XYZ this_proj = refVec.CrossProduct(thisVect.CrossProduct(refVec)).Normalize();
            XYZ vec_proj = refVec.CrossProduct(vec.CrossProduct(refVec)).Normalize();

            // AngleTo gives an unsigned angle from 0 to π.
            double angle = this_proj.AngleTo(vec_proj);
            XYZ cross = this_proj.CrossProduct(vec_proj);
            // When the turn runs clockwise about refVec, the angle is replaced by 2π minus it,
            // giving a range of 0 to 2π. With refVec Z, this X and vec -Y: AngleTo is π/2, the
            // cross product is -Z, so the result is 3π/2. A zero cross product (parallel or
            // opposite projections) keeps the angle.
            if (!cross.IsZeroLength() && !(cross.DotProduct(refVec) > 0))
            {
                angle = 2 * Math.PI - angle;
            }

            return angle;
        }

        #endregion Matrix & Vector Operations

        public static double ToDegrees(this double dfValue)
        {
            // For example, π becomes 180.
            return dfValue * RTODCONVERSION;
        }

        public static double ToRadians(this double dfValue)
        {
            return dfValue / RTODCONVERSION;
        }

        /// <summary>
        /// Returns null for a null plane. The origin is scaled from mm to feet, and the normal is
        /// copied unscaled.
        /// </summary>
        public static Autodesk.Revit.DB.Plane ToRevitPlane(this MCG.Plane asPlane)
        {
            Autodesk.Revit.DB.Plane rvtPlane = null;
            if (null != asPlane)
            {
                rvtPlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(asPlane.Normal.ToXYZ(), asPlane.Origin.ScaleToFeet().ToXYZ());
            }

            return rvtPlane;
        }

        /// <summary>
        /// Takes a centre and radius in mm and returns a closed circle in feet, built as two half
        /// arcs in the plane perpendicular to vecZ. It returns null if either arc is null.
        /// </summary>
        public static CurveArray CreateCircleLoopFrom(Point3d axisStart, Vector3d vecZ, double radius)
        {
            CurveArray retArr = null;

            // GetPerpVector supplies an X axis perpendicular to vecZ, and Z × X gives the Y axis,
            // so the two arcs lie in the plane normal to vecZ.
            Vector3d vecX = vecZ.GetPerpVector();
            Vector3d vecY = vecZ.CrossProduct(vecX);

            XYZ basisX = vecX.ToXYZ();
            XYZ basisY = vecY.ToXYZ();

            XYZ origin = axisStart.ScaleToFeet().ToXYZ();

            // The arcs span 0 to π and π to 2π, so together they meet end to end and close the
            // circle.
            Autodesk.Revit.DB.Arc arc1 = Autodesk.Revit.DB.Arc.Create(origin, radius.ScaleToFeet(), 0, Math.PI, basisX, basisY);
            Autodesk.Revit.DB.Arc arc2 = Autodesk.Revit.DB.Arc.Create(origin, radius.ScaleToFeet(), Math.PI, 2 * Math.PI, basisX, basisY);

            if (arc1 != null && arc2 != null)
            {
                retArr = new CurveArray();
                retArr.Append(arc1);
                retArr.Append(arc2);
            }
            return retArr;
        }
    }
}
