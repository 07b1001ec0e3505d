// Stand-in for the geometry kernel's curves (part of the solid modeler that the geometry library hosts its
// entities in): arcs and circles with real maths over the parameter range 0..1 (they run at even speed, so
// a parameter is a fraction of the length). What needs surfaces, solids or nurbs throws.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace GeometryKernel
{
    public abstract class CurveEntity : Entity, ICurveEntity
    {
        internal abstract VectorEntity At(double t);
        /// <summary>The unit tangent at t.</summary>
        internal abstract VectorEntity Direction(double t);
        /// <summary>The part between two parameters (t0 &lt; t1).</summary>
        internal abstract CurveEntity Part(double t0, double t1);
        /// <summary>The parameter change that moves a chord of the given length.</summary>
        internal abstract double ChordToParameter(double chord);
        internal abstract double ClosestParameter(VectorEntity p);
        /// <summary>The normal of the curve's plane.</summary>
        internal abstract VectorEntity PlaneNormal { get; }
        internal abstract CurveEntity Extended(double atStart, double atEnd);

        public abstract double Length { get; }
        public bool IsPlanar { get { return true; } }
        public virtual bool IsClosed { get { return false; } }
        public IPointEntity StartPoint { get { return new PointEntity(At(0)); } }
        public IPointEntity EndPoint { get { return new PointEntity(At(1)); } }

        public IVectorEntity Normal { get { return PlaneNormal; } }

        public IPointEntity PointAtParameter(double param) { return new PointEntity(At(param)); }
        public IVectorEntity TangentAtParameter(double param) { return Direction(param); }
        public IVectorEntity NormalAtParameter(double param) { return NormalAtParameter(param, false); }

        /// <summary>In the curve's plane, at right angles to the tangent (towards the centre of an arc); side turns it round.</summary>
        public IVectorEntity NormalAtParameter(double param, bool side)
        {
            VectorEntity n = ((VectorEntity)Normal).Cross(Direction(param));
            return side ? n.Times(-1) : n;
        }

        /// <summary>X along the tangent, Z the curve's normal.</summary>
        public ICoordinateSystemEntity CoordinateSystemAtParameter(double param)
        {
            VectorEntity x = Direction(param), z = PlaneNormal;
            return new CoordinateSystemEntity(new Affine(x, z.Cross(x), z, At(param)));
        }

        public ICoordinateSystemEntity HorizontalFrameAtParameter(double param)
        {
            VectorEntity t = Direction(param);
            var horizontal = new VectorEntity(t.X, t.Y, 0);
            VectorEntity x = horizontal.IsZero ? new VectorEntity(1, 0, 0) : horizontal.Normalized();
            var z = new VectorEntity(0, 0, 1);
            return new CoordinateSystemEntity(new Affine(x, z.Cross(x), z, At(param)));
        }

        public IPlaneEntity PlaneAtParameter(double param) { return new PlaneEntity(At(param), Direction(param)); }
        public IPointEntity PointAtSegmentLength(double segmentLength) { return PointAtParameter(ParameterAtSegmentLength(segmentLength)); }
        public IPointEntity PointAtDistance(double segmentLength) { return PointAtSegmentLength(segmentLength); }

        /// <summary>The points between divisions equal pieces (divisions - 1 points).</summary>
        public IPointEntity[] PointsAtEqualSegmentLength(int divisions)
        {
            if (divisions < 1) throw new ArgumentException("The number of divisions must be at least 1.", nameof(divisions));
            return Enumerable.Range(1, divisions - 1).Select(i => (IPointEntity)new PointEntity(At((double)i / divisions))).ToArray();
        }

        public IPointEntity[] PointsAtEqualChordLength(int divisions) { return PointsAtEqualSegmentLength(divisions); }

        public IPointEntity PointAtChordLength(double chordLength, double parameterLocation, bool forward)
        {
            return PointAtParameter(ParameterAtChordLength(chordLength, parameterLocation, forward));
        }

        public IPointEntity[] PointsAtSegmentLengthFromPoint(IPointEntity point, double segmentLength)
        {
            return StepsFrom(ClosestParameter(PointEntity.Of(point)), ParameterAtSegmentLength(segmentLength));
        }

        public IPointEntity[] PointsAtChordLengthFromPoint(IPointEntity point, double chordLength)
        {
            return StepsFrom(ClosestParameter(PointEntity.Of(point)), ChordToParameter(chordLength));
        }

        /// <summary>The points at whole steps before and after t0 that lie on the curve, in order along it.</summary>
        private IPointEntity[] StepsFrom(double t0, double step)
        {
            if (step <= 0) throw new ArgumentException("The step must be longer than zero.");
            var parameters = new List<double>();
            for (double t = t0 - step; t >= -1e-12; t -= step) parameters.Insert(0, t);
            for (double t = t0 + step; t <= 1 + 1e-12; t += step) parameters.Add(t);
            return parameters.Select(t => (IPointEntity)new PointEntity(At(t))).ToArray();
        }

        public ICoordinateSystemEntity CoordinateSystemAtSegmentLength(double segmentLength) { return CoordinateSystemAtParameter(ParameterAtSegmentLength(segmentLength)); }
        public ICoordinateSystemEntity CoordinateSystemAtDistance(double segmentLength) { return CoordinateSystemAtSegmentLength(segmentLength); }
        public IPlaneEntity PlaneAtSegmentLength(double segmentLength) { return PlaneAtParameter(ParameterAtSegmentLength(segmentLength)); }
        public IPlaneEntity PlaneAtDistance(double segmentLength) { return PlaneAtSegmentLength(segmentLength); }
        public double SegmentLengthAtParameter(double parameter) { return parameter * Length; }
        public double DistanceAtParameter(double param) { return SegmentLengthAtParameter(param); }
        public double ParameterAtSegmentLength(double segmentLength) { return segmentLength / Length; }
        public double ParameterAtDistance(double segmentLength) { return ParameterAtSegmentLength(segmentLength); }
        public double ParameterAtChordLength(double chordLength, double parameter, bool forward)
        {
            double dt = ChordToParameter(chordLength);
            return forward ? parameter + dt : parameter - dt;
        }
        public double StartParameter() { return 0; }
        public double EndParameter() { return 1; }
        public double SegmentLengthBetweenParameters(double startParam, double endParam) { return Math.Abs(endParam - startParam) * Length; }
        public double LengthBetweenParameters(double startParam, double endParam) { return SegmentLengthBetweenParameters(startParam, endParam); }
        public double ParameterAtPoint(IPointEntity point) { return ClosestParameter(PointEntity.Of(point)); }
        public abstract ICurveEntity Reverse();
        public abstract ICurveEntity Offset(double distance);
        /// <summary>
        /// Throws in this stub, while the geometry library's Curve.OffsetMany returns the curves
        /// offset by the signed distance in the plane with the given normal.
        /// </summary>
        public ICurveEntity[] OffsetMany(double signedDistance, IVectorEntity planeNormal) { throw NotModeled("Offsetting into several curves"); }
        /// <summary>
        /// Throws in this stub, while the geometry library returns the curve pulled onto the plane.
        /// </summary>
        public ICurveEntity PullOntoPlane(IPlaneEntity plane) { throw NotModeled("Pulling a curve onto a plane"); }
        /// <summary>
        /// Throws in this stub, while the geometry library returns the curve pulled onto the
        /// surface.
        /// </summary>
        public ICurveEntity PullOntoSurface(ISurfaceEntity surface) { throw NotModeled("Pulling a curve onto a surface"); }
        public ICurveEntity[] DivideEqually(int divisions)
        {
            if (divisions < 1) throw new ArgumentException("The number of divisions must be at least 1.", nameof(divisions));
            return SplitAt(Enumerable.Range(1, divisions - 1).Select(i => (double)i / divisions));
        }
        public ICurveEntity[] DivideByDistance(int divisions) { return DivideEqually(divisions); }
        public ICurveEntity[] DivideByLengthFromParameter(double length, double parameter) { return SplitAt(StepsFrom(parameter, ParameterAtSegmentLength(length)).Select(p => ClosestParameter(PointEntity.Of(p))).Concat(new[] { parameter })); }
        public ICurveEntity[] DivideByDistanceFromParameter(double distance, double parameter) { return SplitAt(StepsFrom(parameter, ChordToParameter(distance)).Select(p => ClosestParameter(PointEntity.Of(p))).Concat(new[] { parameter })); }
        public ICurveEntity TrimByStartParameter(double startParameter) { return Part(startParameter, 1); }
        public ICurveEntity ParameterTrimStart(double startParameter) { return TrimByStartParameter(startParameter); }
        public ICurveEntity TrimByEndParameter(double endParameter) { return Part(0, endParameter); }
        public ICurveEntity ParameterTrimEnd(double endParameter) { return TrimByEndParameter(endParameter); }
        public ICurveEntity TrimByParameter(double startParameter, double endParameter) { return Part(Math.Min(startParameter, endParameter), Math.Max(startParameter, endParameter)); }
        public ICurveEntity ParameterTrim(double startParameter, double endParameter) { return TrimByParameter(startParameter, endParameter); }
        public ICurveEntity[] TrimInteriorByParameter(double startParameter, double endParameter)
        {
            return new ICurveEntity[] { Part(0, Math.Min(startParameter, endParameter)), Part(Math.Max(startParameter, endParameter), 1) };
        }
        public ICurveEntity[] ParameterTrimInterior(double startParameter, double endParameter) { return TrimInteriorByParameter(startParameter, endParameter); }
        public ICurveEntity[] TrimSegmentsByParameter(double[] parameters) { return TrimSegmentsByParameter(parameters, true); }
        /// <summary>Splits at the parameters and drops every other piece: the first, third, ... when discardEvenSegments.</summary>
        public ICurveEntity[] TrimSegmentsByParameter(double[] parameters, bool discardEvenSegments)
        {
            ICurveEntity[] pieces = SplitAt(parameters);
            return pieces.Where((piece, i) => (i % 2 == 0) != discardEvenSegments).ToArray();
        }
        public ICurveEntity[] ParameterTrimSegments(double[] parameters) { return TrimSegmentsByParameter(parameters); }
        public ICurveEntity[] SplitByParameter(double parameter) { return SplitAt(new[] { parameter }); }
        public ICurveEntity[] SplitByParameter(double[] parameters) { return SplitAt(parameters); }
        public ICurveEntity[] ParameterSplit(double parameter) { return SplitByParameter(parameter); }
        public ICurveEntity[] ParameterSplit(double[] parameters) { return SplitByParameter(parameters); }
        public ICurveEntity[] SplitByPoints(IPointEntity[] points) { return SplitAt(points.Select(p => ClosestParameter(PointEntity.Of(p)))); }

        /// <summary>The pieces between the given parameters (sorted; the ends and repeats are skipped).</summary>
        private ICurveEntity[] SplitAt(IEnumerable<double> parameters)
        {
            var cuts = new List<double> { 0 };
            cuts.AddRange(parameters.Where(t => t > 1e-12 && t < 1 - 1e-12).OrderBy(t => t));
            cuts.Add(1);
            var pieces = new List<ICurveEntity>();
            for (int i = 0; i + 1 < cuts.Count; i++)
                if (cuts[i + 1] - cuts[i] > 1e-12) pieces.Add(Part(cuts[i], cuts[i + 1]));
            return pieces.ToArray();
        }

        /// <summary>
        /// Both Join overloads throw in this stub, whereas the geometry library joins the curves
        /// end to end into a polycurve.
        /// </summary>
        public IPolyCurveEntity Join(ICurveEntity[] curves) { throw NotModeled("Joining curves"); }
        public IPolyCurveEntity Join(ICurveEntity curve) { throw NotModeled("Joining curves"); }
        /// <summary>
        /// Every Extrude and ExtrudeAsSolid overload from here on throws in this stub, whereas the
        /// geometry library returns the extruded surface or solid.
        /// </summary>
        public ISurfaceEntity Extrude(double distance) { throw NotModeled("Extruding a curve"); }
        public ISurfaceEntity Extrude(IVectorEntity direction) { throw NotModeled("Extruding a curve"); }
        public ISurfaceEntity Extrude(IVectorEntity direction, double distance) { throw NotModeled("Extruding a curve"); }
        public ISolidEntity ExtrudeAsSolid(double distance) { throw NotModeled("Extruding a curve"); }
        public ISolidEntity ExtrudeAsSolid(IVectorEntity direction) { throw NotModeled("Extruding a curve"); }
        public ISolidEntity ExtrudeAsSolid(IVectorEntity direction, double distance) { throw NotModeled("Extruding a curve"); }

        /// <summary>Lengthens the end nearer the picked point.</summary>
        public ICurveEntity Extend(double distance, IPointEntity pickSide)
        {
            VectorEntity p = PointEntity.Of(pickSide);
            return p.Minus(At(0)).Length <= p.Minus(At(1)).Length ? ExtendStart(distance) : ExtendEnd(distance);
        }
        public ICurveEntity ExtendStart(double distance) { return Extended(distance, 0); }
        public ICurveEntity ExtendEnd(double distance) { return Extended(0, distance); }
        public ICurveEntity[] ApproximateWithArcAndLineSegments() { return new ICurveEntity[] { Part(0, 1) }; }
        /// <summary>
        /// Throws in this stub, while the geometry library converts the curve into an equivalent
        /// nurbs curve.
        /// </summary>
        public INurbsCurveEntity ToNurbsCurve() { throw NotModeled("A nurbs curve"); }
        /// <summary>
        /// Throws in this stub, while the geometry library fills a closed curve with a surface.
        /// </summary>
        public ISurfaceEntity Patch() { throw NotModeled("Patching a curve"); }
        /// <summary>
        /// Throws in this stub, while the geometry library projects the curve onto the base
        /// geometry along the given direction.
        /// </summary>
        public IGeometryEntity[] Project(IGeometryEntity baseGeometry, IVectorEntity projectionDirection) { throw NotModeled("Projecting a curve"); }
        /// <summary>
        /// All three sweep methods throw in this stub, whereas the geometry library sweeps the
        /// curve along the path into a surface or solid.
        /// </summary>
        public ISurfaceEntity SweepAsSurface(ICurveEntity path) { throw NotModeled("Sweeping a curve"); }
        public ISolidEntity SweepAsSolid(ICurveEntity path) { throw NotModeled("Sweeping a curve"); }
        public ISolidEntity SweepAsSolid(ICurveEntity path, bool cutEndOff) { throw NotModeled("Sweeping a curve"); }
        public ICurveEntity Simplify(double tolerance) { return Part(0, 1); }

        /// <summary>The box around the curve: the ends and, for arcs, the turning points along each axis.</summary>
        internal abstract IEnumerable<VectorEntity> ExtremePoints();
    }

    /// <summary>A piece of a circle: centre, radius, the plane's axes (U at angle 0, W at 90 degrees, N the
    /// normal), the start angle and the sweep in degrees (counter-clockwise about N).</summary>
    public abstract class RoundEntity : CurveEntity
    {
        internal RoundEntity(VectorEntity center, double radius, VectorEntity normal, VectorEntity reference, double startAngle, double sweepAngle)
        {
            if (radius <= 0) throw new ArgumentException("The radius must be larger than zero.");
            C = center;
            R = radius;
            N = normal.Normalized();
            U = reference == null ? N.AnyPerpendicular() : reference.Minus(N.Times(reference.Dot(N))).Normalized();
            Start = startAngle;
            Sweep = sweepAngle;
        }
        internal VectorEntity C { get; }
        internal double R { get; }
        internal VectorEntity N { get; }
        internal VectorEntity U { get; }
        internal VectorEntity W { get { return N.Cross(U); } }
        internal double Start { get; }
        internal double Sweep { get; }

        private double AngleAt(double t) { return (Start + Sweep * t) * Math.PI / 180; }
        internal override VectorEntity At(double t)
        {
            double a = AngleAt(t);
            return C.Plus(U.Times(R * Math.Cos(a))).Plus(W.Times(R * Math.Sin(a)));
        }
        internal override VectorEntity Direction(double t)
        {
            double a = AngleAt(t);
            return U.Times(-Math.Sin(a)).Plus(W.Times(Math.Cos(a)));
        }
        internal override CurveEntity Part(double t0, double t1) { return new ArcEntity(C, R, N, U, Start + Sweep * t0, Sweep * (t1 - t0)); }
        internal override double ChordToParameter(double chord)
        {
            if (chord > 2 * R) throw new ArgumentException("The chord is longer than the diameter.");
            return 2 * Math.Asin(chord / (2 * R)) * 180 / Math.PI / Sweep;
        }
        /// <summary>The angle of the point seen from the centre in the plane, as a parameter (the nearer end when outside the sweep).</summary>
        internal override double ClosestParameter(VectorEntity p)
        {
            VectorEntity d = p.Minus(C);
            double angle = Math.Atan2(d.Dot(W), d.Dot(U)) * 180 / Math.PI;
            double relative = ((angle - Start) % 360 + 360) % 360;
            if (relative <= Sweep + 1e-9) return Math.Min(1, relative / Sweep);
            return 360 - relative < relative - Sweep ? 0 : 1;
        }
        internal override VectorEntity PlaneNormal { get { return N; } }
        internal override CurveEntity Extended(double atStart, double atEnd)
        {
            double startDegrees = atStart / R * 180 / Math.PI, endDegrees = atEnd / R * 180 / Math.PI;
            return new ArcEntity(C, R, N, U, Start - startDegrees, Sweep + startDegrees + endDegrees);
        }
        public override double Length { get { return R * Sweep * Math.PI / 180; } }
        public override ICurveEntity Offset(double distance) { return Resized(R + distance); }
        internal abstract CurveEntity Resized(double radius);
        public override ICurveEntity Reverse() { return new ArcEntity(C, R, N.Times(-1), U, -(Start + Sweep), Sweep); }
        public IPointEntity CenterPoint { get { return new PointEntity(C); } }
        public double Radius { get { return R; } }

        internal override IEnumerable<VectorEntity> ExtremePoints()
        {
            yield return At(0);
            yield return At(1);
            for (int axis = 0; axis < 3; axis++)
            {
                double turn = Math.Atan2(W[axis], U[axis]) * 180 / Math.PI;
                foreach (double angle in new[] { turn, turn + 180 })
                {
                    double relative = ((angle - Start) % 360 + 360) % 360;
                    if (relative <= Sweep) yield return At(relative / Sweep);
                }
            }
        }
    }

    public sealed class ArcEntity : RoundEntity, IArcEntity
    {
        internal ArcEntity(VectorEntity center, double radius, VectorEntity normal, VectorEntity reference, double startAngle, double sweepAngle)
            : base(center, radius, normal, reference, startAngle, sweepAngle)
        {
            if (sweepAngle <= 0 || sweepAngle > 360) throw new ArgumentException("The sweep angle must be above 0 and at most 360 degrees.");
        }
        public double StartAngle { get { return Start; } }
        public double SweepAngle { get { return Sweep; } }
        public override bool IsClosed { get { return Math.Abs(Sweep - 360) < 1e-9; } }
        internal override CurveEntity Resized(double radius) { return new ArcEntity(C, radius, N, U, Start, Sweep); }
    }

    public sealed class CircleEntity : RoundEntity, ICircleEntity
    {
        internal CircleEntity(VectorEntity center, double radius, VectorEntity normal, VectorEntity reference = null)
            : base(center, radius, normal, reference, 0, 360) { }
        public override bool IsClosed { get { return true; } }
        internal override CurveEntity Resized(double radius) { return new CircleEntity(C, radius, N, U); }
        public override ICurveEntity Reverse() { return new CircleEntity(C, R, N.Times(-1), U); }
        internal override CurveEntity Extended(double atStart, double atEnd) { throw new InvalidOperationException("A circle is closed and cannot be extended."); }
    }
}
