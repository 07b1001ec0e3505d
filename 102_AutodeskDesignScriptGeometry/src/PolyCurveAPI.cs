using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Represents a curve which is pieced together by joining smaller curves end
    /// to end.
    /// </summary>
    public partial class PolyCurve : Curve
    {
        #region PUBLIC METHODS

        #region Constructors

        /// <summary>
        /// Join a list of Curves into a single poly-curve.
        /// </summary>
        /// <param name="curves">A list of curves to connect.</param>
        /// <param name="joinTolerance">Tolerance used to check for joins.</param>
        /// <net_only />
        /// <returns>A new PolyCurve if the given curves were connected into a
        /// single PolyCurve, or null otherwise.</returns>
        [Obsolete("This method will be removed in Dynamo 3.0, use " + 
            " PolyCurve.ByJoinedCurves(Curve[] curves, double joinTolerance, bool trimCurves, double trimLength) instead")]
        [IsVisibleInDynamoLibrary(false)]
        public static PolyCurve ByJoinedCurves(IEnumerable<Curve> curves, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double joinTolerance = 1e-3)
        {
            // The join tolerance is checked in document units, then scaled to host units.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(joinTolerance);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // A tolerance of 1e-3 with a scale factor of 10 reaches the host as 1e-4.
            joinTolerance /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByJoinedCurves(Curve.Unwrap(curves), joinTolerance));
        }

        /// <summary>
        /// Join a list of Curves into a single poly-curve.
        /// </summary>
        /// <param name="curves">A list of curves to connect.</param>
        /// <param name="joinTolerance">Maximum allowed distance between the end and start Points of curves to be joined. Default value is a millimeter.</param>
        /// <param name="trimCurves">Optional boolean - if true, trims curves before joining them.</param>
        /// <param name="trimLength">Optional double value that specifies trim length if the curves are to be trimmed.</param>
        /// <net_only />
        /// <search>snap</search>
        /// <returns>A new PolyCurve if the given curves were connected into a
        /// single PolyCurve, or null otherwise.</returns>
        public static PolyCurve ByJoinedCurves(IEnumerable<Curve> curves, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double joinTolerance = 1e-3, bool trimCurves = false, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double trimLength = 0.0)
        {
            // Both lengths are checked first; trimCurves is a flag and is passed through as given.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(joinTolerance);
            argsOfTypeDouble.Add(trimLength);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // trimLength is scaled even when trimCurves is false, so a zero default stays zero.
            joinTolerance /= DesignScriptEntity.scaleFactor;
            trimLength /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByJoinedCurves(Curve.Unwrap(curves), joinTolerance, trimCurves, trimLength));
        }

        /// <summary>
        /// Join a list of Curves into as many chains of PolyCurves as is possible
        /// within the given join tolerance.
        /// </summary>
        /// <param name="curves">A list of curves to connect.</param>
        /// <param name="joinTolerance">Tolerance used to check for joins.</param>
        /// <net_only />
        /// <returns>A list of joined PolyCurves.</returns>
        [Obsolete("This method will be removed in Dynamo 3.0, use " +
            " PolyCurve.ByGroupedCurves(Curve[] curves, double joinTolerance, bool trimCurves, double trimLength) instead")]
        [IsVisibleInDynamoLibrary(false)]
        [AllowRankReduction]
        public static PolyCurve[] ByGroupedCurves(IEnumerable<Curve> curves, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double joinTolerance = 1e-3)
        {
            // Same tolerance handling as ByJoinedCurves; only the host call differs, returning
            // several chains.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(joinTolerance);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            joinTolerance /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByGroupedCurves(Curve.Unwrap(curves), joinTolerance));
        }

        /// <summary>
        /// Join a list of Curves into as many chains of PolyCurves as is possible
        /// within the given join tolerance.
        /// </summary>
        /// <param name="curves">A list of curves to connect.</param>
        /// <param name="joinTolerance">Maximum allowed distance between the end and start Points of curves to be joined. Default value is a millimeter.</param>
        /// <param name="trimCurves">Optional boolean - if true, trims curves before joining them.</param>
        /// <param name="trimLength">Optional double value that specifies trim length if the curves are to be trimmed.</param>
        /// <net_only />
        /// <search>snap</search>
        /// <returns>A list of joined PolyCurves.</returns>
        [AllowRankReduction]
        public static PolyCurve[] ByGroupedCurves(IEnumerable<Curve> curves, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double joinTolerance = 1e-3, bool trimCurves = false, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double trimLength = 0.0)
        {
            // Both lengths are checked before either is divided by the scale factor.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(joinTolerance);
            argsOfTypeDouble.Add(trimLength);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // The tolerance and trim length are scaled by the same factor so they stay in
            // proportion.
            joinTolerance /= DesignScriptEntity.scaleFactor;
            trimLength /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByGroupedCurves(Curve.Unwrap(curves), joinTolerance, trimCurves, trimLength));
        }

        /// <summary>
        /// Create a new PolyCurve object by connecting the specified points
        /// with straight lines
        /// </summary>
        /// <param name="points">The points to connect</param>
        /// <param name="connectLastToFirst">Whether to add a closing segment
        /// implicitly using first and last element of the list.</param>
        /// <returns>The newly created PolyCurve object</returns>
        public static PolyCurve ByPoints(IEnumerable<Point> points, bool connectLastToFirst = false)
        {
            // No lengths are given here, so there is no extent check or scaling; the points
            // already hold host coordinates.
            return Wrap(HostFactory.Factory.PolyCurveByPoints(Point.Unwrap(points), connectLastToFirst));
        }

        /// <summary>
        /// Create a new PolyCurve object by thickening a given curve
        /// in the direction of the specified normal
        /// </summary>
        /// <param name="curve">The curve along which the thickening should happen</param>
        /// <param name="thickness">The thickness to thicken with</param>
        /// <param name="nor">The normal of the direction to thicken along</param>
        /// <net_only />
        /// <returns>The newly created PolyCurve object</returns>
        [Obsolete("This method will be removed in Dynamo 3.0, use " +
            " PolyCurve.ByThickeningCurveNormal(Curve curve, double thickness, Vector normal) instead")]
        [IsVisibleInDynamoLibrary(false)]
        public static PolyCurve ByThickeningCurve(Curve curve, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double thickness, Vector nor)
        {
            // Thickness is a length, so it is checked and scaled before reaching the host.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(thickness);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // A thickness of 20 with a scale factor of 10 reaches the host as 2.
            thickness /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByThickeningCurve(Curve.Unwrap(curve), thickness, Vector.Unwrap(nor)));
        }

        /// <summary>
        /// Create a new PolyCurve object by thickening a given curve
        /// in the direction of the specified normal
        /// </summary>
        /// <param name="curve">The curve along which the thickening should happen</param>
        /// <param name="thickness">The thickness to thicken with</param>
        /// <param name="normal">The normal of the direction to thicken along</param>
        /// <returns>The newly created PolyCurve object</returns>
        public static PolyCurve ByThickeningCurveNormal(Curve curve, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double thickness, [DefaultArgument("null")]Vector normal)
        {
            // The thickness is checked and scaled before reaching the host; normal defaults
            // to null and is unwrapped as given.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(thickness);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            thickness /= DesignScriptEntity.scaleFactor;

            return Wrap(HostFactory.Factory.PolyCurveByThickeningCurveNormal(Curve.Unwrap(curve), thickness, Vector.Unwrap(normal)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the list of Points that specify this PolyCurve. Note that a sequence
        /// of connected lines is represented by a polygon, which is how the resulting
        /// list of points will be arranged.
        /// </summary>
        public Point[] Points
        {
            // Coordinates come back from the host and are read through Point, which applies the
            // scale factor.
            get { return Point.Wrap(PolyCurveEntity.Points); }
        }

        /// <summary>
        /// Get the number of curves that make up this PolyCurve.
        /// </summary>
        public int NumberOfCurves
        {
            get { return PolyCurveEntity.NumberOfCurves; }
        }

        #endregion

        /// <summary>
        /// Get the list of curves that make up this PoyCurve.
        /// </summary>
        public Curve[] Curves()
        {
            // Each returned segment is wrapped on its own, keeping its order within the host's
            // array.
            return Curve.Wrap(PolyCurveEntity.Curves());
        }

        /// <summary>
        /// Returns a curve at a specified index
        /// </summary>
        /// <param name="index">the index of a curve</param>
        /// <param name="endOrStart">Return the portion of the curve to the curve's end (when true), otherwise to its start (when false)</param>
        /// <returns>Return a curve at a specificed index</returns>
        public Curve CurveAtIndex(int index = 0, bool endOrStart = false)
        {
            // The index and endOrStart flag pass straight to the host with no range check here.
            return Curve.Wrap(PolyCurveEntity.CurveAtIndex(index, endOrStart));
        }

        /// <summary>
        /// This method provides a base plane for the polycurve
        /// </summary>
        public Plane BasePlane()
        {
            // The plane is wrapped without any length scaling.
            return Plane.Wrap(PolyCurveEntity.BasePlane());
        }

        /// <summary>
        /// Extends the polycurve directly with an elliptical arc. The input
        /// parameters' rank will dictate the returned result. If length is scalar 
        /// the function returns a scalar value, otherwise a list will be return. 
        /// If length is a polyline an AggregationRankException will be thrown.
        /// </summary>
        /// <param name="length">The overshoot length of the arc extension</param>
        /// <param name="radius1">The first radius of the arc</param>
        /// <param name="radius2">The second radius of the arc</param>
        /// <param name="endEllipseParameter">Last ellipse parameter that defines the elliptical arc.
        /// This is in radians, from 0 to 2*pi.</param>
        /// <param name="endOrStart">Whether to extend from the end(True) or start(False) of the polycurve</param>
        /// <returns>Geometry with ellipse extension</returns>
        public PolyCurve ExtendWithEllipse(
            [Scaling(Scaling.ScalingDimensionEnum.Linear)]double length, 
            [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius1, 
            [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius2, 
            double endEllipseParameter, bool endOrStart)
        {
            // The three lengths are checked; endEllipseParameter is an angle in radians and is
            // neither checked nor scaled.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(length);
            argsOfTypeDouble.Add(radius1);
            argsOfTypeDouble.Add(radius2);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // All three lengths are divided by the same factor, so radius1 and radius2 keep their
            // ratio.
            length /= DesignScriptEntity.scaleFactor;
            radius1 /= DesignScriptEntity.scaleFactor;
            radius2 /= DesignScriptEntity.scaleFactor;

            return Wrap(PolyCurveEntity.ExtendWithEllipse(length, radius1, radius2, endEllipseParameter, endOrStart));
        }

        /// <summary>
        /// Extends the polycurve directly with an arc. The input parameters' rank 
        /// will dictate the returned result. If length is scalar the function 
        /// returns a scalar value, otherwise a list will be return. If 
        /// length is a polyline an AggregationRankException will be thrown.
        /// </summary>
        /// <param name="length">The overshoot length of the arc extension</param>
        /// <param name="radius">The radius of the arc</param>
        /// <param name="endOrStart">Whether to extend from the end(True) or start(False) of the polycurve</param>
        /// <returns>Geometry with arc extension</returns>
        public PolyCurve ExtendWithArc([Scaling(Scaling.ScalingDimensionEnum.Linear)]double length, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius, bool endOrStart)
        {
            // Length and radius are both checked in document units before either is scaled.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(length);
            argsOfTypeDouble.Add(radius);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // A length of 100 and a radius of 30 with a scale factor of 10 reach the host as 10
            // and 3.
            length /= DesignScriptEntity.scaleFactor;
            radius /= DesignScriptEntity.scaleFactor;

            return Wrap(PolyCurveEntity.ExtendWithArc(length, radius, endOrStart));
        }

        /// <summary>
        /// Closes a "C-shape" PolyCurve with a line. This does not create a closed curve, 
        /// it merely extends the ends of the open polycurve's (or the C shape's) entities to 
        /// be coincident. The overshoots are trimmed.
        /// </summary>
        /// <returns>Closed geometry</returns>
        public PolyCurve CloseWithLine()
        {
            // No lengths are involved, so the call passes straight to the host.
            return Wrap(PolyCurveEntity.CloseWithLine());
        }

        /// <summary>
        /// Closes a "C-shape" PolyCurve with a line and a two tangent arcs. The arcs have the 
        /// specified radius.
        /// </summary>
        /// <param name="radiusAtStart">The radius of the arc at the start point</param>
        /// <param name="radiusAtEnd">The radius of the arc at the end point</param>
        /// <returns>Closed geometry</returns>
        public PolyCurve CloseWithLineAndTangentArcs([Scaling(Scaling.ScalingDimensionEnum.Linear)]double radiusAtStart = 1.0, [Scaling(Scaling.ScalingDimensionEnum.Linear)]double radiusAtEnd = 1.0)
        {
            // Both radii default to 1 in document units and are checked before scaling.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(radiusAtStart);
            argsOfTypeDouble.Add(radiusAtEnd);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // The two radii are scaled separately, so each end keeps its own size.
            radiusAtStart /= DesignScriptEntity.scaleFactor;
            radiusAtEnd /= DesignScriptEntity.scaleFactor;

            return Wrap(PolyCurveEntity.CloseWithLineAndTangentArcs(radiusAtStart, radiusAtEnd));
        }

        /// <summary>
        /// Offsets the polycurve at all points by the given signedDistance. Where the original poly-curve contained 
        /// line segments, the respective new segments are created by offsetting the original segment with the given 
        /// offset distance in a direction perpendicular to the original segment. Where original poly-curve contained 
        /// arcs, the new arc is created such that it is concentric to the original arc, its radius is increased or 
        /// decreased by the given offset distance. Direction of offset for arcs is determined by consistency with 
        /// line-line offset convention. A value of 0.0 returns a copy. Positive and negative values offset it in 
        /// opposite directions. 
        /// Offsetting along circular arcs: When offsettingan arc segment at its respective joints with other segments, 
        /// if the resultant offset segments need to be extended, circular arcs can be used the extend the offset arc, 
        /// or straight lines. The extendCircular flag allows you to specify if the offset arc must be extended using 
        /// straight lines or circular arcs. If this flag is false and the offset-extension of an arc requires straight lines 
        /// to be used, the function returns null. At such joints, if this flag is true, and the offset requires extension 
        /// of the neighboring segment that has a direction different from the offset direction, circular arcs are used to 
        /// accomplish the extension. In such cases, the resultant offset candidate will have a polycurve reflex at that joint. 
        /// To get rid of that, you can use the Bisector function to get the plane that bisects the two segments at the joint. 
        /// A loft path can then be constructed with it. However, you should decide how much offset or overshoot of the 
        /// base path you need to get a good enough loft path.
        /// </summary>
        /// <param name="signedDistance">The amount by which to offset. A value of 0 returns
        /// a Copy. Positive and negative values offset in opposite directions.</param>
        /// <param name="extendCircular">If true, arcs are extended with circular arcs.
        /// If false, arcs are extended with straight lines. If 
        /// this option is false, and an offset segment needs to be extended a null is returned.</param>
        /// <net_only />
        /// <returns>Offsetted geometry.</returns>
        [IsVisibleInDynamoLibrary(false)]
        [Obsolete("This method is deprecated. Use PolyCurve.OffsetMany instead.")]
        [IsObsolete("This method is deprecated. Use PolyCurve.OffsetMany instead.")]
        public Curve Offset([Scaling(Scaling.ScalingDimensionEnum.Linear)]double signedDistance, bool extendCircular)
        {
            // The signed distance is checked with its sign kept; dividing by the scale factor
            // leaves the sign as it is.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(signedDistance);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // A distance of -5 with a scale factor of 10 reaches the host as -0.5, offsetting the
            // same way.
            signedDistance /= DesignScriptEntity.scaleFactor;

            return Curve.Wrap(PolyCurveEntity.Offset(signedDistance, extendCircular));
        }

        /// <summary>
        /// Offsets the polycurve at all points by the given signedDistance. Where the original poly-curve contained 
        /// line segments, the respective new segments are created by offsetting the original segment with the given 
        /// offset distance in a direction perpendicular to the original segment. Where original poly-curve contained 
        /// arcs, the new arc is created such that it is concentric to the original arc, its radius is increased or 
        /// decreased by the given offset distance. Direction of offset for arcs is determined by consistency with 
        /// line-line offset convention. A value of 0.0 returns a copy. Positive and negative values offset it in 
        /// opposite directions. 
        /// Offsetting along circular arcs: When offsettingan arc segment at its respective joints with other segments, 
        /// if the resultant offset segments need to be extended, circular arcs can be used the extend the offset arc, 
        /// or straight lines. The extendCircular flag allows you to specify if the offset arc must be extended using 
        /// straight lines or circular arcs. If this flag is false and the offset-extension of an arc requires straight lines 
        /// to be used, the function returns null. At such joints, if this flag is true, and the offset requires extension 
        /// of the neighboring segment that has a direction different from the offset direction, circular arcs are used to 
        /// accomplish the extension. In such cases, the resultant offset candidate will have a polycurve reflex at that joint. 
        /// To get rid of that, you can use the Bisector function to get the plane that bisects the two segments at the joint. 
        /// A loft path can then be constructed with it. However, you should decide how much offset or overshoot of the 
        /// base path you need to get a good enough loft path.
        /// </summary>
        /// <param name="signedDistance">The amount by which to offset. A value of 0 returns
        /// a Copy. Positive and negative values offset in opposite directions.</param>
        /// <param name="extendCircular">If true, arcs are extended with circular arcs.
        /// If false, arcs are extended with straight lines. If 
        /// this option is false, and an offset segment needs to be extended a null is returned.</param>
        /// <param name="planeNormal">The normal to the plane on which this offsetting should occur</param>
        /// <returns>Offsetted geometry.</returns>
        [AllowRankReduction]
        public Curve[] OffsetMany([Scaling(Scaling.ScalingDimensionEnum.Linear)]double signedDistance, bool extendCircular, [DefaultArgument("null")]Vector planeNormal)
        {
            // Only the signed distance is a length; extendCircular and planeNormal pass through as
            // given.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(signedDistance);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // Scaling keeps the sign, so the offset direction is the same in host units.
            signedDistance /= DesignScriptEntity.scaleFactor;

            // planeNormal may be null by default and is unwrapped as given; the host may return
            // several curves.
            return Curve.Wrap(PolyCurveEntity.OffsetMany(signedDistance, extendCircular, Vector.Unwrap(planeNormal)));
        }

        /// <summary>
        /// Returns a filleted Polycurve from a given polycurve. Currently does not work
        /// where three segments of the polycurve create a planar curve.
        /// By default, fillets are created at reflex corners. By setting 
        /// clockwise_corners to false, fillets may be created at non-reflex 
        /// corners or be created at the corners containing three segments 
        /// (lines or circular arcs) which create a planar curve. 
        /// </summary>
        /// <param name="radius">The radius of the fillet(s) in the resultant curve.</param>
        /// <param name="clockwise_corners">The value of this parameter is true by 
        /// default. If set to true, filleting is always created at reflex corners 
        /// (corners that don't enclose the consecutive segments in the plane of the 
        /// three segments that create it when together with the segment, but pass 
        /// through it). Setting the flag to false enables fillets at any corner. 
        /// A corner can be defined as where one segment ends and the the next begins 
        /// in the order of the given polycurve. These segments can be lines or 
        /// circular arcs. This flag also allows filleting of corners created by 
        /// three consecutive segments of which the first and third one create 
        /// a planar curve along their corners.</param>
        /// <returns>Filleted polycurve</returns>
        public PolyCurve Fillet([Scaling(Scaling.ScalingDimensionEnum.Linear)]double radius = 1.0, bool clockwise_corners = true)
        {
            // The fillet radius is checked and scaled; clockwise_corners is passed through
            // unchanged.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(radius);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // A radius of 1 with a scale factor of 10 reaches the host as 0.1.
            radius /= DesignScriptEntity.scaleFactor;

            return Wrap(PolyCurveEntity.Fillet(radius, clockwise_corners));
        }

        /// <summary>
        /// Returns a "healed" PolyCurve from a given PolyCurve. PolyCurves that 
        /// are created by joining curves can often have gaps between segments 
        /// in the resulting curve. These gaps are typically small and often the 
        /// end result of either a modeling operation or data transfer when working 
        /// between different base geometry libraries. Heal() connects the end of each 
        /// segment to the start of the next in a specific order. If the gap between 
        /// two segments is small enough, or the supplemental coincidentDistance input 
        /// is large enough, the segments will be trimmed or extended until they are 
        /// coincident. If the gap is sufficiently large and no coincidentDistance is 
        /// specified, we join the segments with a line.
        /// </summary>
        /// <param name="trimLength">The maximum amount that each segment may be 
        /// extended or trimmed in order to make two segments coincident when
        /// healing</param>
        /// <returns>Healed polycurve</returns>
        public PolyCurve Heal([Scaling(Scaling.ScalingDimensionEnum.Linear)]double trimLength = 0.0)
        {
            // The default trim length of 0 stays 0 after scaling.
            List<double> argsOfTypeDouble = new List<double>();
            argsOfTypeDouble.Add(trimLength);
            CheckArgsForAsmExtents(argsOfTypeDouble);

            // Scaled so the host compares it with gaps measured in host units.
            trimLength /= DesignScriptEntity.scaleFactor;

            return Wrap(PolyCurveEntity.Heal(trimLength));
        }

        #endregion
    }
}
